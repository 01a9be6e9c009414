// The dashboard, played through the start program's commands.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DashboardTests : World
{
    /// <summary>
    /// Reads the text shown by the object of that name, so assertions compare strings exactly as
    /// the scene displays them, for example "0.10" rather than 0.1.
    /// </summary>
    static string TextOf(string name) { return Scenes.TextOf(Find(name)); }
    /// <summary>
    /// Tests read and write this component's fields directly to set up a user without going through
    /// the login form.
    /// </summary>
    static currentUserS User() { return Get<currentUserS>("currentUser"); }

    /// <summary>The dashboard with user 1 logged in, holding these tickets, deposits and money.</summary>
    void LoggedIn(int tickets = 0, int deposits = 0, int money = 0)
    {
        Serve();
        // The user fields are written after Load, so these values are the ones the dashboard holds
        // when the first command runs.
        Load("dashboard");
        currentUserS u = User();
        u.userid = "1"; u.ticketsStr = "0";
        u.totalTickets = tickets; u.totalDeposits = deposits; u.totalMoney = money;
    }

    [Fact]
    public void EachPageOpensAndBackReturns()
    {
        Load("dashboard");
        // Each tuple pairs a menu button with the page it opens; m4_how is covered by the next
        // test instead.
        foreach (var (button, page) in new[] { ("m1_bank", "bankPage"), ("m2_prize", "prizePage"), ("m3_free", "freeStuf"), ("m5_pos", "top100") })
        {
            Do("click " + button);
            Assert.True(Find(page).activeInHierarchy, page);
            // While a page is open the menu button m1_bank is hidden, and back must bring back
            // both it and the dashBoard object.
            Assert.False(Shown("m1_bank"));
            Do("click back");
            Assert.False(Find(page).activeInHierarchy, page);
            Assert.True(Shown("m1_bank") && Find("dashBoard").activeSelf);
        }
        Do("click guestLogin");
        Assert.True(Shown("loginAsGuestTxrBtn"));
        // The guest panel closes with a tap on back, not a click.
        Do("tapon back");
        Assert.False(Shown("loginAsGuestTxrBtn"));
    }

    [Fact]
    public void HowItWorksCyclesItsPagesAndShowsRulesAndRegister()
    {
        Load("dashboard");
        Do("tapon m4_how");
        Assert.True(Shown("register") && Shown("howitworks") && Shown("contestRules"));
        Do("click howitworks");
        Assert.True(Shown("how1"));
        foreach (string page in new[] { "how2", "how3", "how4", "how1" })
        {
            Do("click nextBtn");
            Assert.True(Shown(page), page);
            // Exactly one of how1 to how4 is visible after every press, and after how4 nextBtn
            // wraps round to how1.
            Assert.Equal(1, Enumerable.Range(1, 4).Count(i => Shown("how" + i)));
        }
        Do("click back");
        Do("click contestRules");
        Assert.True(Shown("contestRulesText"));
        Do("click back");
        // The first back leaves the rules text and the second leaves the how-it-works menu for the
        // dashboard.
        Do("click back");
        Assert.True(Shown("m1_bank"));
        Do("click m4_how");
        Do("click register");
        Assert.True(Shown("loginBtn") && Shown("useremail"));
        // The reload lets the dashboard start again with loggedIn already true, so register then
        // shows alreadyLoggedIn instead of the login form.
        User().loggedIn = true;
        Load("dashboard");
        Do("click m4_how");
        Do("click register");
        Assert.False(Shown("loginBtn"));
        Assert.True(Shown("alreadyLoggedIn"));
        Do("click alreadyLoggedIn");
        Do("click back");
        Assert.True(Shown("m1_bank"));
    }

    [Fact]
    public void TheWheelTurnsHalfWayAndItsIconsStillFaceThePlayer()
    {
        Load("dashboard");
        // A 450-pixel sideways drag turns the wheel to 180 degrees on y, checked to one decimal
        // place after 5 frames.
        Do("drag 100 400 550 400");
        Step(5);
        Assert.Equal(180, Find("dashBoard").transform.eulerAngles.y, 1);
        for (int i = 1; i <= 5; i++)
            Assert.True(Quaternion.Angle(Find("icon" + i).transform.rotation, Quaternion.identity) < 1, "icon" + i);
    }

    [Fact]
    public void GuestLoginNamesTheGuestAndHidesTheNoNetworkNotice()
    {
        Load("dashboard");
        // The no-network notice shows at start here because no server was started.
        Assert.True(Shown("checkNet"));
        Do("click guestLogin");
        Do("tapon loginAsGuestTxrBtn");
        Step(150);
        Assert.Equal("Guest", TextOf("userName"));
        Assert.True(User().user4mGames);
        Assert.False(Shown("checkNet"));
    }

    [Fact]
    public void LoginOnTheFirstDashboardBringsTheUsersTicketsAndDepositToTheBank()
    {
        // The expected 2270 tickets and 20000 deposit are the served values for the user with id
        // 7, who owns the login used below.
        Serve();
        Load("dashboard");
        Do("click m4_how");
        Do("click register");
        Do("type useremail gina@mail.example");
        Do("type userPassword ginapass");
        Do("click loginBtn");
        Step(100);
        Assert.Equal("2270", TextOf("userTickets"));
        Do("load dashboard");
        Do("click m1_bank");
        Step(100);
        Assert.Equal("20000", TextOf("depositedInBank"));
        // min100 moves 100 tickets into the deposit on the server: 2270 becomes 2170 and 20000
        // becomes 20100.
        Do("click min100");
        Assert.Equal(2170, server.Find("7").tickets);
        Assert.Equal(20100, server.Find("7").deposit);
    }

    [Fact]
    public void NotMeThenANewUsersLoginStartsWithAnEmptyBank()
    {
        Serve();
        Load("dashboard");
        Do("click m4_how");
        Do("click register");
        foreach (var (email, pass) in new[] { ("gina@mail.example", "ginapass"), ("newbie@mail.example", "pw") })
        {
            Do("type useremail " + email);
            Do("type userPassword " + pass);
            Do("click loginBtn");
            Step(100);
            // notMe after the first login clears that user, so the second login is a new account
            // whose bank shows "0".
            if (email.StartsWith("gina")) Do("click notMe");
        }
        Do("load dashboard");
        Do("click m1_bank");
        Step(100);
        Assert.Equal("0", TextOf("depositedInBank"));
    }

    [Fact]
    public void BankMovesTicketsToTheDepositAndBack()
    {
        // 10600 is exactly 100 + 500 + 10000, so the three minus clicks empty the tickets into the
        // deposit; the further min100 with 0 tickets changes nothing.
        LoggedIn(tickets: 10600);
        Do("click m1_bank");
        Do("click min100");
        Do("click min500");
        Do("click min10000");
        Assert.Equal(0, User().totalTickets);
        Assert.Equal(10600, User().totalDeposits);
        Do("click min100");
        Assert.Equal(10600, User().totalDeposits);
        // plus500 takes 500 back out: the deposit goes from 10600 to 10100, and the steps let the
        // server catch up.
        Do("click plus500");
        Step(150);
        Assert.Equal("500", TextOf("userTickets"));
        Assert.Equal("10100", TextOf("depositedInBank"));
        Assert.Equal(500, server.Find("1").tickets);
        Assert.Equal(10100, server.Find("1").deposit);
        // plus10000 takes 10000 of the 10100, plus100 takes the last 100, and the second plus10000
        // finds nothing, leaving 10600 tickets and a deposit of 0.
        Do("click plus10000");
        Do("click plus100");
        Do("click plus10000");
        Assert.Equal(10600, User().totalTickets);
        Assert.Equal(0, server.Find("1").deposit);
    }

    [Fact]
    public void DepositTurnsIntoMoneyOnlyByTheTenThousand()
    {
        // From 15000, convert100 takes 10000 and adds 0.10 of money; the remaining 5000 is below
        // 10000, so the second try shows notEnoughTickets and the balance stays the same.
        LoggedIn(deposits: 15000);
        Do("click m1_bank");
        Do("click toMoney");
        Do("click convert100");
        Assert.Equal("0.10", TextOf("balanceN"));
        Assert.Equal(5000, server.Find("1").deposit);
        Assert.Equal("0.1", server.Find("1").money);
        Assert.False(Shown("notEnoughTickets"));
        Do("click toMoney");
        Do("click convert100");
        Assert.True(Shown("notEnoughTickets"));
        Assert.Equal("0.10", TextOf("balanceN"));
    }

    [Fact]
    public void WireNeedsTheBalanceAndNeverGoesBelowTen()
    {
        LoggedIn(money: 25);
        Do("click m1_bank");
        // dec from the start leaves the amount at 10, the floor; 20 inc clicks push it past the 25
        // balance, so the wire is refused.
        Do("click dec");
        Assert.Equal("10", TextOf("wiringAmount"));
        for (int i = 0; i < 20; i++) Do("click inc");
        Do("click wireT");
        Assert.True(Shown("notEnough"));
        Assert.Equal("25.00", TextOf("balanceN"));
        // Ten dec clicks bring the amount to 20, which fits, so the wire moves 20 from the balance
        // (25 to 5.00) into processing (20.00).
        for (int i = 0; i < 10; i++) Do("click dec");
        Do("click wireT");
        Assert.True(Shown("wireSuccess"));
        Assert.Equal("5.00", TextOf("balanceN"));
        Assert.Equal("20.00", TextOf("processN"));
        Do("click back");
        // Leaving the bank and coming back checks that the scene still shows the new values, and
        // the server stores them as "5" and "20".
        Do("click guestLogin");
        Do("tapon back");
        Do("click m1_bank");
        Assert.Equal("5.00", TextOf("balanceN"));
        Assert.Equal("20.00", TextOf("processN"));
        Assert.Equal(("5", "20"), (server.Find("1").money, server.Find("1").process));
    }

    [Fact]
    public void FreeAdsGiveTicketsTenSecondsApart()
    {
        LoggedIn();
        Do("click m3_free");
        int ads = int.Parse(TextOf("availableNo"));
        // The test does not fix the number of free ads, only that it lies between 3 and 5.
        Assert.InRange(ads, 3, 5);
        Do("click cbAdd");
        // The second click comes too soon after the first, so it gives nothing: 200 tickets in
        // all, one ad request, and the count down by one.
        Do("click cbAdd");
        Assert.Equal(200, User().totalTickets);
        Assert.Equal(200, server.Find("1").tickets);
        Assert.Equal((ads - 1).ToString(), TextOf("availableNo"));
        Assert.Equal(1, Get<ChartboostExample>("ChartboostExample").requests);
        Step(500);
        // With ads - 1 ads left and 500 frames between clicks, ads - 1 of these clicks pay, for
        // ads * 200 tickets in all; the last click finds none left.
        for (int i = 0; i < ads; i++) { Do("click cbAdd"); Step(500); }
        Assert.Equal(ads * 200, User().totalTickets);
        Assert.Equal("0", TextOf("availableNo"));
    }

    [Fact]
    public void TopPlayersListsTheTwentyWithMostTickets()
    {
        Serve();
        Load("dashboard");
        Do("click m5_pos");
        Step(2);
        // The expected list is the twenty users with the most tickets, compared line by line
        // against the first twenty lines of the names and scores texts.
        var top = server.Users.OrderByDescending(u => u.tickets).Take(20).ToList();
        string[] names = TextOf("names").Split('\n'), scores = TextOf("scores").Split('\n');
        Assert.Equal(top.Select(u => u.email), names.Take(20));
        Assert.Equal(top.Select(u => u.tickets.ToString()), scores.Take(20));
    }

    [Fact]
    public void WinnersShowAndTheZoomComesOncePerDeviceUntil888()
    {
        Serve("999");
        Load("dashboard");
        Do("click m2_prize");
        Step(100);
        // All nine winner images get a texture, and on this first visit the zoom script is enabled
        // and the photo shows.
        Assert.All(Enumerable.Range(1, 9), i => Assert.NotNull(Get<RawImage>("winner" + i).texture));
        Assert.True(Get<showWinnerZoom>("winner").enabled);
        Assert.True(Shown("winnerPhoto"));
        Step(100);
        // After 100 more frames the zoom has come back to scale one.
        Assert.Equal(Vector3.one, Find("winnerPhoto").transform.localScale);
        // Each round sets the server's flag and reloads: a second 999 gets no zoom, 888 gets none
        // either, and a 999 after 888 zooms again.
        foreach (var (flag, zoom) in new[] { ("999", false), ("888", false), ("999", true) })
        {
            server.WinnerFlag = flag;
            Load("dashboard");
            Step(100);
            Assert.Equal(zoom, Get<showWinnerZoom>("winner").enabled);
        }
    }

    [Fact]
    public void WithoutAServerEveryPageOpensAndNothingFails()
    {
        // With no server, every page opens and closes, the lists and textures stay empty, the zoom
        // stays off, and the host records no errors.
        Load("dashboard");
        foreach (string button in new[] { "m1_bank", "m2_prize", "m3_free", "m5_pos" })
        {
            Do("click " + button);
            Step(100);
            Do("click back");
        }
        Assert.Equal("", TextOf("names"));
        Assert.Empty(((Texture2D)Get<RawImage>("winner1").texture).data);
        Assert.False(Get<showWinnerZoom>("winner").enabled);
        Assert.Empty(Host.Errors);
    }
}
