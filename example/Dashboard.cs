// The dashboard scene: the hub where players bank tickets and win prizes, and the game icons that
// selectGame loads. The page buttons are screen pictures (guiMain hit-tests them on a tap) that are
// also UI buttons wired to guiMain's methods, as the inspector would; the icons are world objects
// with colliders in front of the camera (selectGame raycasts a tap).
using System;
using UnityEngine;
using UnityEngine.UI;

[Scene("dashboard")]
static class Dashboard
{
    /// <summary>
    /// Both bank scripts on the bank page, updateDeposit and tickets2money, receive this same
    /// address as their url field.
    /// </summary>
    const string tickets = "https://www.gamehost.example/unitytickets.php";

    /// <summary>A page button: a screen picture for a tap and a UI button for a click.</summary>
    static GameObject PicButton(string name, GameObject parent, Rect inset, Action onClick)
    {
        GameObject go = Make.Button(name, parent, onClick);
        go.Add<GUITexture>(g => { g.pixelInset = inset; g.texture = Make.Blank(); });
        return go;
    }

    /// <summary>
    /// Builds the whole dashboard in one pass; many objects are created inactive, and the order
    /// matters wherever an object is looked up by name or attached to one made earlier.
    /// </summary>
    public static void Build()
    {
        // Runs first because the currentUser lookup on the next line and the userInputs lookup
        // further down use GameObject.Find, which only returns active objects that already exist;
        // if none has that name, the field gets null.
        UserModule.Build();
        GameObject currentUser = GameObject.Find("currentUser");
        Make.Obj("ChartboostExample").Add<ChartboostExample>();

        GameObject cam = Make.Camera("Main Camera", new Vector3(0, 0, -10), Vector3.zero);
        cam.Add<selectGame>();
        GameObject dashBoard = Make.Obj("dashBoard");
        dashBoard.Add<dashBoardRot>();
        for (int i = 1; i <= 5; i++)
        {
            // Icons sit at x = (i - 3) * 1.5, so i = 1..5 give -3, -1.5, 0, 1.5 and 3; with
            // collider radius 0.6, neighbouring spheres do not overlap (1.5 - 2 * 0.6 leaves a 0.3
            // gap).
            GameObject icon = Make.Model("icon" + i, dashBoard, new Vector3((i - 3) * 1.5f, 0, 0));
            icon.Add<SphereCollider>(c => c.radius = 0.6f);
            icon.Add<gamesIcon>(g => { g.tar = cam; g.d = 10; });
        }

        GameObject gui = Make.Obj("gui");
        // The guiMain component receives, through the fields set below, the pages, buttons and
        // texts it works with, and the page buttons' clicks go to its methods.
        var g = gui.Add<guiMain>();
        g.mainBG = Make.Obj("mainBG");
        Make.Text("playFreeGames", g.mainBG).Add<textPlayFreeGames>();
        g.dashBoard = dashBoard;
        g.mainBtns = Make.Obj("mainBtns");
        // The five page buttons are 140 pixels wide at x = 20 + 150n for n = 0..4 (20, 170, 320,
        // 470, 620), one row at y 20 with 10-pixel gaps between them.
        g.m1_bank = PicButton("m1_bank", g.mainBtns, new Rect(20, 20, 140, 60), g.kk);
        g.m2_prize = PicButton("m2_prize", g.mainBtns, new Rect(170, 20, 140, 60), g.pp);
        g.m3_free = PicButton("m3_free", g.mainBtns, new Rect(320, 20, 140, 60), g.ff);
        g.m4_how = PicButton("m4_how", g.mainBtns, new Rect(470, 20, 140, 60), g.hh);
        g.m5_pos = PicButton("m5_pos", g.mainBtns, new Rect(620, 20, 140, 60), g.oo);
        Make.Button("guestLogin", g.mainBtns, g.guestF);
        g.dimmer = Make.Obj("dimmer").Inactive();
        g.dimmer.Add<Image>();
        // The overlay buttons and texts from here on have no parent and start inactive, so they
        // stay hidden until a script activates them.
        g.back = PicButton("back", null, new Rect(20, 530, 100, 50), g.bk).Inactive();
        g.register = PicButton("register", null, new Rect(20, 440, 200, 60), g.rr).Inactive();
        g.howitworks = PicButton("howitworks", null, new Rect(300, 440, 200, 60), g.ww).Inactive();
        g.contestRules = PicButton("contestRules", null, new Rect(580, 440, 200, 60), g.cc).Inactive();
        g.contestRulesText = Make.Text("contestRulesText", null, "Contest rules").Inactive();
        g.howitworks_grp_p = Make.Obj("howitworks_grp_p").Inactive();
        g.howitworks_grp = new GameObject[4];
        for (int i = 0; i < 4; i++)
            g.howitworks_grp[i] = Make.Text("how" + (i + 1), g.howitworks_grp_p, "How it works, page " + (i + 1));
        // Only page 1 stays active; pages 2 to 4 are switched off here, so when the group is shown
        // it opens on the first page.
        for (int i = 1; i < 4; i++) g.howitworks_grp[i].SetActive(false);
        g.howitworks_grp[3].Add<textHow>();
        // The next button is a child of the group rather than of a page, so it stays visible on
        // every page while the group is active.
        g.nextBtn = PicButton("nextBtn", g.howitworks_grp_p, new Rect(650, 100, 120, 50), g.nn);
        g.alreadyLoggedIn = PicButton("alreadyLoggedIn", null, new Rect(200, 100, 400, 80), g.yy).Inactive();
        g.loginAsGuestBG = Make.Text("loginAsGuestBG").Inactive();
        g.loginAsGuestBG.Add<textGuestLogin>();
        g.loginAsGuestTxrBtn = PicButton("loginAsGuestTxrBtn", null, new Rect(250, 120, 300, 60), g.gg).Inactive();
        g.InvalidIDPASS = PicButton("InvalidIDPASS", null, new Rect(250, 200, 300, 60), g.ii).Inactive();
        g.usernew = PicButton("usernew", null, new Rect(0, 0, 0, 0), g.welcomeNotesHide).Inactive();
        g.userold = PicButton("userold", null, new Rect(0, 0, 0, 0), g.welcomeNotesHide).Inactive();
        g.checkNet = Make.Text("checkNet", null, "Offline? Log in as guest to play");
        g.checkNet.Add<noNetMsg>();
        g.userInputs = GameObject.Find("userInputs");
        g.currentUser = currentUser;

        g.headBar = Make.Obj("headBar");
        Make.Obj("userTickets", g.headBar).Add<GUIText>().gameObject.Add<userTicketsS>();
        g.displayCurrentUser = Make.Obj("userName", g.headBar);
        g.displayCurrentUser.Add<GUIText>();
        g.displayCurrentUser.Add<userNameS>();

        // The loading bar's picture starts with zero width at y 290 and height 20; its loading
        // script reads this GUITexture and the child text set up on the next lines.
        GameObject loadingBar = Make.Picture("loading", null, new Rect(0, 290, 0, 20));
        GameObject loadingText = Make.Obj("loadingText", loadingBar);
        // The GUIText is added to loadingText inside the lambda, so ia holds the child's text
        // component, not one on the bar itself.
        loadingBar.Add<loading>(l => { l.loadingF = loadingBar.GetComponent<GUITexture>(); l.ia = loadingText.Add<GUIText>(t => t.text = "Loading"); l.spd = 200; });

        BankPage(g, currentUser);
        PrizePage(g);

        g.top100 = Make.Obj("top100").Inactive();
        Make.Text("top100Title", g.top100).Add<textTop100players>();
        GameObject names = Make.Text("names", g.top100), scores = Make.Text("scores", g.top100);
        g.top100.Add<getTopPlayers>(t => { t.names = names; t.scores = scores; });
        g.top100.Add<topPlayers>();

        g.freeStuf = Make.Obj("freeStuf").Inactive();
        var free = g.freeStuf.Add<freeStuff>();
        Make.Text("availableNo", g.freeStuf).Add<availableAdd>();
        Make.Button("cbAdd", g.freeStuf, free.cbAdd);
    }

    /// <summary>
    /// Builds the bank page, hidden at first; each button is bound to a method of a script instance
    /// created here, so every script is added before its buttons.
    /// </summary>
    static void BankPage(guiMain g, GameObject currentUser)
    {
        g.bankPage = Make.Obj("bankPage").Inactive();
        GameObject deposited = Make.Text("depositedInBank", g.bankPage);
        deposited.Add<depositedInbankS>();
        GameObject balance = Make.Text("balanceN", g.bankPage, "0.00"), process = Make.Text("processN", g.bankPage, "0.00");
        balance.Add<balanceNS>();
        process.Add<balanceNS>();
        var bank = g.bankPage.Add<updateDeposit>(u => { u.url = tickets; u.depositedInBank = deposited; });
        GameObject notEnoughTickets = Make.Text("notEnoughTickets", g.bankPage, "Not enough tickets: 10000 make $0.10").Inactive();
        GameObject toMoneyBG = Make.Obj("ticket2moneyBG", g.bankPage).Inactive();
        var money = g.bankPage.Add<tickets2money>(t =>
        {
            t.url = tickets; t.balanceN = balance; t.processN = process;
            // Both the notEnoughTickets and notEnoughtickets fields get the same message object.
            t.notEnoughTickets = t.notEnoughtickets = notEnoughTickets; t.ticket2moneyBG = toMoneyBG;
        });
        // The OK button is a child of the hidden message, so the click command finds it visible
        // only while the message is shown.
        Make.Button("notEnoughOk", notEnoughTickets, money.notenoughTicketsHIDE);
        Make.Button("toMoney", g.bankPage, money.ticket2moneyBGf);
        Make.Button("convert100", toMoneyBG, money.convert100);
        Make.Button("cancelConvert", toMoneyBG, money.ticket2moneybgHIDE);
        Make.Button("min100", g.bankPage, bank.min100);
        Make.Button("min500", g.bankPage, bank.min500);
        Make.Button("min10000", g.bankPage, bank.min10000);
        Make.Button("plus100", g.bankPage, bank.plus100);
        Make.Button("plus500", g.bankPage, bank.plus500);
        Make.Button("plus10000", g.bankPage, bank.plus10000);

        GameObject wiring = Make.Obj("wiring", g.bankPage);
        GameObject amount = Make.Text("wiringAmount", wiring);
        GameObject success = Make.Text("wireSuccess", wiring, "Money in process").Inactive();
        GameObject notEnough = Make.Text("notEnough", wiring, "Not enough money").Inactive();
        var wire = wiring.Add<wiringAmountS>(w =>
        {
            w.process = process; w.wireSuccess = success; w.notEnough = notEnough; w.wiringAmountOBJ = amount;
            w.bank = g.bankPage; w.currentUser = currentUser;
        });
        Make.Button("inc", wiring, wire.wiringAmtInc);
        Make.Button("dec", wiring, wire.wiringAmtDec);
        Make.Button("wireT", wiring, wire.wireT);
        Make.Button("wireOk", success, wire.hideTransferSuccess);
    }

    /// <summary>
    /// Builds the prize page, hidden at first, and a separate winner object that stays active at
    /// top level.
    /// </summary>
    static void PrizePage(guiMain g)
    {
        g.prizePage = Make.Obj("prizePage").Inactive();
        g.prizePage.Add<LoadWinners>();
        var shown = new GameObject[10];
        shown[0] = Make.Text("prizeTitle", g.prizePage, "This week's winners");
        // shown[0] is the title text and shown[1..9] are nine winner slots, each with a RawImage,
        // so loadedWinners gets a ten-entry array with the title first.
        for (int i = 1; i <= 9; i++) (shown[i] = Make.Obj("winner" + i, g.prizePage)).Add<RawImage>();
        g.prizePage.Add<loadedWinners>(l => l.obj = shown);

        // The winner object is created active with no parent, outside the prize page, while its
        // photo child starts hidden.
        GameObject winner = Make.Obj("winner");
        GameObject photo = Make.Obj("winnerPhoto", winner).Inactive();
        photo.Add<RawImage>();
        winner.Add<showWinner>(s => s.photoObj = photo);
        winner.Add<showWinnerZoom>(z => z.enabled = false);
        winner.Add<showWinnerPhoto>();
    }
}
