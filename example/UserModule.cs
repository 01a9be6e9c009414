// The user module, made with the dashboard and kept across scene loads (its scripts mark their
// objects DontDestroyOnLoad): currentUser (currentUserS, updateTickets) holding the userInputs panel,
// and the user object (getUserS, getUser4mNet, dataInserter). The panel's Canvas starts off; the
// controllers switch it on when a game ends.
using UnityEngine;
using UnityEngine.UI;

static class UserModule
{
    public static void Build()
    {
        GameObject currentUser = Make.Obj("currentUser");
        var cu = currentUser.Add<currentUserS>();
        currentUser.Add<updateTickets>();

        GameObject user = Make.Obj("user");
        var getUser = user.Add<getUserS>();
        user.Add<getUser4mNet>();
        var inserter = user.Add<dataInserter>();

        GameObject panel = Make.Obj("userInputs", currentUser);
        panel.Add<Canvas>(c => c.enabled = false);
        Make.Obj("useremail", panel).Add<InputField>();
        Make.Obj("userPassword", panel).Add<InputField>();
        Make.Button("loginBtn", panel, inserter.loginBtnF);
        Make.Button("updateBtn", panel, cu.updateBtnF);
        Make.Button("notMe", panel, cu.loginOtherF);
        Make.Button("skip", panel, getUser.skipUserInput);
        Make.Text("usernameTag", panel, "Name");
        Make.Text("userNameBoard", panel);
        Make.Text("pointsTag", panel, "Tickets");
        Make.Text("pointsBoard", panel);
        GameObject invalid = Make.Button("invalidIDPASS", panel, getUser.hideInvalidIDPASS);
        invalid.GetComponent<Image>().enabled = false;
        invalid.GetComponent<Button>().enabled = false;
    }
}
