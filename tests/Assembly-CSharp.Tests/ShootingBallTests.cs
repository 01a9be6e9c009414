// shootingball: each part of the game tried from the start program's commands.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShootingBallTests : World
{
    static controllerB Controller { get { return Get<controllerB>("controller"); } }
    static heroB Hero { get { return Get<heroB>("hero"); } }
    static string Points { get { return Get<Text>("pointsNo").text; } }

    /// <summary>Play, and the leaves' fall ends: the game runs.</summary>
    static void Begin()
    {
        Do("load shootingball");
        Do("click playBtn");
        Do("send fallingLfsL_Trig endFall");
    }

    /// <summary>
    /// Returns the first child of ballsP within 0.1 of x and 0.3 of z. The z window is the wider
    /// one, so a cell is still found after the grid has crept a little in z. First throws when
    /// nothing matches, which fails the test at the lookup.
    /// </summary>
    static GameObject Cell(float x, float z)
    {
        return Find("ballsP").transform.Cast<Transform>().Select(t => t.gameObject)
            .First(g => Mathf.Abs(g.transform.position.x - x) < 0.1f && Mathf.Abs(g.transform.position.z - z) < 0.3f);
    }

    /// <summary>
    /// Projects the target's world position to screen pixels with the main camera and truncates
    /// both to ints, so a ball at screen (412.7, 233.2) becomes the command "mouse 412 233".
    /// </summary>
    static void ClickAt(string how, GameObject target)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
        Do(how + " " + (int)p.x + " " + (int)p.y);
    }

    [Fact]
    public void TheDashboardLoadsTheGameByKeyAndIcon()
    {
        // The dashboard is loaded again before the icon route, so each route starts from the
        // dashboard and not from the level the first one opened.
        Do("load dashboard");
        Do("key 5");
        Assert.Equal("shootingball", Application.loadedLevelName);
        Do("load dashboard");
        Do("tapon icon5");
        Assert.Equal("shootingball", Application.loadedLevelName);
    }

    [Fact]
    public void TheFirstLevelWaitsForPlayALaterOneStartsAtOnce()
    {
        Do("load shootingball");
        Assert.True(Shown("playBtn"));
        // The first load sets the cannon's atk clip to speed 2 and the right leaves' fall clip to
        // 0.75, before anything is played.
        Assert.Equal((2f, 0.75f), (Get<Animation>("cannon")["atk"].speed, Get<Animation>("fallingLfsR")["fall"].speed));
        Assert.True(Controller.titleBG);
        // While the title is up, escape does not pause: timeScale stays 1.
        Do("key escape");
        Assert.Equal(1, Time.timeScale);
        Do("click playBtn");
        Assert.False(Shown("playBtn"));
        Assert.False(Controller.titleBG);
        Do("key escape");
        // In this game retry also raises the level (1 to 2). A level after the first skips the
        // play button, lets the hero shoot at once and keeps clockBird inactive.
        Do("click retBtn");
        Assert.Equal(2, Controller.scene);
        Assert.False(Shown("playBtn"));
        Assert.True(Hero.canPress);
        Assert.False(Find("clockBird").activeSelf);
    }

    [Fact]
    public void EscapePausesAndResumeContinuesButNotOverTheLoseMenu()
    {
        Begin();
        Do("key escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("resBtn") && Shown("retBtn") && Shown("btnBg"));
        Do("click resBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("resBtn") || Shown("retBtn") || Shown("btnBg"));
        // After loseF the lose menu is up, and escape must not add the resume button over it.
        Do("send controller loseF");
        Do("key escape");
        Assert.False(Shown("resBtn"));
    }

    [Fact]
    public void TheSoundButtonMutesAndUnmutes()
    {
        Do("load shootingball");
        // Each click flips AudioListener.volume, between 0 and 1.
        Do("click sndBtn");
        Assert.Equal(0, AudioListener.volume);
        Do("click sndBtn");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void NextAndRetryRaiseTheLevelAndCarryTheScore()
    {
        Begin();
        // Space and 60 steps reach the end-of-level menu, the same route the ad-menu test takes. A
        // won first level shows 1000 points.
        Do("key space");
        Step(60);
        Do("click nxtBtn");
        Assert.Equal(2, Controller.scene);
        Assert.Equal("1000", Points);
        Assert.Equal(1000, Get<points>("pointsNo").gz);
        // Adding 10 before the retry shows that the retry keeps the score (1000 + 10 = "1010") and
        // still raises the level, here to 3.
        Get<points>("pointsNo").plus10();
        Do("key escape");
        Do("click retBtn");
        Assert.Equal(3, Controller.scene);
        Assert.Equal("1010", Points);
    }

    [Fact]
    public void TheLeavesFallOnPlayAndTheirEndBeginsTheGame()
    {
        Do("load shootingball");
        Do("click playBtn");
        Step(10);
        Assert.All(Controller.leafsFall, l => Assert.Equal("fall", l.GetComponent<Animation>().playing));
        // A click while the leaves are still falling must not fire the loaded ball.
        Do("mouse 400 580");
        Assert.False(Hero.initialBall.GetComponent<initialBallB>().fired);
        Do("send fallingLfsR endFall");
        Assert.False(Hero.canPress);
        Do("send fallingLfsL_Trig endFall");
        Assert.True(Hero.canPress);
        Assert.False(Find("dimmer").activeSelf || Find("clockBird").activeSelf || Find("playHouse").activeSelf);
    }

    [Fact]
    public void TheGridIsLaidInStaggeredRowsAndCreepsTowardTheShooter()
    {
        Begin();
        Transform[] cells = Find("ballsP").transform.Cast<Transform>().ToArray();
        Assert.Equal(250, cells.Length);
        // Rows are grouped by z rounded to an int and sorted from nearest to farthest. The first
        // is full at 11, and none holds more.
        var rows = cells.GroupBy(c => Mathf.RoundToInt(c.position.z)).OrderBy(g => g.Key).ToArray();
        Assert.Equal(11, rows[0].Count());
        Assert.All(rows, r => Assert.True(r.Count() <= 11));
        // Rows alternate their start: row 2 starts at x 0.5 and row 3 at x 0, a half-cell stagger.
        Assert.Equal(0.5f, rows[2].Min(c => c.position.x), 2);
        Assert.Equal(0f, rows[3].Min(c => c.position.x), 2);
        // The two sides must match for each cell: balls above z 4.5 are coloured and on layer 8,
        // and those below are neither.
        Assert.All(cells, c => Assert.Equal(c.position.z > 4.5f, initialBallB.coloured(c.gameObject) && c.gameObject.layer == 8));
        float z = Find("ballsP").transform.position.z;
        Step(100);
        // Over 100 steps the whole ballsP parent moves more than 0.15 toward lower z.
        Assert.True(Find("ballsP").transform.position.z < z - 0.15f);
    }

    [Fact]
    public void AShotOnItsColourDropsTheGroupWithCoinsAndLoadsTheNext()
    {
        Begin();
        Do("contact beforeBall initialBall"); // the yellow preview is loaded
        GameObject loaded = Hero.initialBall, preview = Find("beforeBall");
        Assert.Equal("y", loaded.tag);
        // the yellow group around (3, 5); (5.5, 6) and (8, 5) are yellow but not joined to it
        GameObject[] group = { Cell(3, 5), Cell(2, 5), Cell(2.5f, 6), Cell(3.5f, 6), Cell(2, 7), Cell(4, 7) };
        GameObject[] apart = { Cell(5.5f, 6), Cell(8, 5) };
        Assert.All(group.Concat(apart), g => Assert.Equal("y", g.tag));
        ClickAt("mouse", group[0]);
        Step(30);
        // Only the six joined balls get fallB and are unparented. The two yellow balls outside the
        // group stay under ballsP.
        Assert.All(group, g => Assert.True(g.GetComponent<fallB>() && g.transform.parent == null));
        Assert.All(apart, g => Assert.Equal(Find("ballsP").transform, g.transform.parent));
        Assert.False(initialBallB.coloured(Cell(3, 5)));
        // The shot compares equal to null, which is Unity's test for a destroyed object.
        Assert.True(loaded == null);
        // One coinsCollector contact per dropped ball: six contacts give "60", 10 each, and no
        // "con" object is left.
        for (int i = 0; i < group.Length; i++) Do("contact con coinsCollector");
        Assert.Null(Find("con"));
        Assert.Equal("60", Points);
        Assert.True(Hero.canPress);
        Assert.Equal(Find("initialBall"), Hero.initialBall);
        // The preview becomes the loaded ball, the first letter of its tag matches the first
        // letter of its mesh's name, and a new untagged beforeBall takes its place.
        Do("contact beforeBall initialBall");
        Step();
        Assert.Equal(preview, Hero.initialBall);
        Assert.Equal(preview.GetComponent<MeshFilter>().sharedMesh.name[0], preview.tag[0]);
        Assert.NotEqual(preview, Find("beforeBall"));
        Assert.Equal("Untagged", Find("beforeBall").tag);
    }

    [Fact]
    public void AShotOnAnotherColourSticksAndHangingBallsDrop()
    {
        Begin();
        GameObject hanging = Cell(10, 5);
        Object.Destroy(Cell(9.5f, 6)); // its only upper neighbour
        GameObject shot = Hero.initialBall;
        Assert.NotEqual(shot.tag, Cell(5, 5).tag);
        Do("tap 400 580");
        Step(30);
        // A shot on a ball of another colour joins ballsP at x 4.5, on layer 8 like the coloured
        // grid balls, and stops moving under physics (kinematic).
        Assert.Equal(Find("ballsP").transform, shot.transform.parent);
        Assert.Equal(4.5f, shot.transform.position.x, 2);
        Assert.Equal(8, shot.layer);
        Assert.True(shot.GetComponent<Rigidbody>().isKinematic);
        // The ball that has lost its only upper neighbour leaves ballsP and drops at y -3 with a z
        // velocity of -12.
        Assert.Null(hanging.transform.parent);
        Assert.Equal(-3, hanging.transform.position.y, 2);
        Assert.Equal(-12, hanging.GetComponent<Rigidbody>().velocity.z, 2);
    }

    /// <summary>
    /// Checks for a won level. Every tagged ball still parented is falling, the level moves on to
    /// 2, 1000 points are shown and win100 is running; after 55 more steps the next button is up
    /// and the game is paused.
    /// </summary>
    static void AssertLevelEnded()
    {
        Assert.All(new[] { "r", "g", "b", "y" }.SelectMany(GameObject.FindGameObjectsWithTag).Where(g => g.transform.parent != null),
            g => Assert.NotNull(g.GetComponent<fallB>()));
        Assert.Equal(2, Get<interSceneB>("interScene").scene);
        Assert.Equal("1000", Points);
        Assert.True(Get<win100>("win100").enabled);
        Step(55);
        Assert.True(Shown("nxtBtn"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FreeingEveryBirdWins()
    {
        Begin();
        GameObject[] birds = GameObject.FindGameObjectsWithTag("k");
        // The hero's bird count is taken from the number of "k"-tagged objects at the start.
        Assert.Equal(birds.Length, Hero.birds);
        Do("tap 400 580");
        Step(15);
        // Once dd has been called on each bird, fallenBirds equals birds, and 82 steps later the
        // level counts as won.
        foreach (GameObject bird in birds) bird.GetComponent<check2removeExtraB>().dd();
        Assert.Equal(Hero.birds, Hero.fallenBirds);
        Step(82);
        AssertLevelEnded();
    }

    [Fact]
    public void TheFieldAtTheBottomStartsTheEraserThatEndsTheLevel()
    {
        Begin();
        Do("contact colliderApplierBtm red(Clone)");
        // A ball touching the bottom field removes ballsB from ballsP, and within 10 steps the
        // eraser has risen past z -3.
        Assert.Null(Find("ballsP").GetComponent<ballsB>());
        Step(10);
        Assert.True(Find("eraser").transform.position.z > -3);
        Do("contact eraser blue(Clone)");
        // Balls the eraser touches take the material named "eraser". The eraser reaching
        // colliderApplier ends the level as a loss: retry but no next, and a score of 0.
        Assert.Equal("eraser", Find("blue(Clone)").GetComponent<Renderer>().sharedMaterial.name);
        Do("contact eraser colliderApplier");
        Step(81);
        Assert.True(Shown("retBtn") && !Shown("nxtBtn"));
        Assert.Equal("0", Points);
    }

    [Fact]
    public void AShotThatMeetsNoBallSticksAtTheTopAndTheNextLoads()
    {
        Begin();
        GameObject shot = Hero.initialBall;
        // Aiming at the far left edge sends the shot past the grid. Contact with colliderApplier
        // sticks it under ballsP, and 20 steps later a new initialBall is loaded and shooting is
        // enabled.
        Do("mouse 0 300");
        Step(30);
        Do("contact initialBall colliderApplier");
        Assert.Equal(Find("ballsP").transform, shot.transform.parent);
        Step(20);
        Assert.True(Hero.canPress && Hero.initialBall != shot);
        Assert.Equal(Find("initialBall"), Hero.initialBall);
    }

    [Fact]
    public void AGameEndedWithoutServerShowsTheAdMenuOnce()
    {
        Begin();
        Do("key space");
        Step(60);
        // Without Serve the end menu shows next and its background but no retry.
        Assert.True(Shown("nxtBtn") && Shown("btnBg"));
        Assert.False(Shown("retBtn"));
        Step(60);
        // Exactly one ad request after 60 more steps, so the menu asks only once while it stays
        // up.
        Assert.Equal(1, Get<ChartboostExample>("ChartboostExample").requests);
    }

    static void EndWithServer()
    {
        // Callers run Serve first, so entering from the dashboard sets wegotDB. The same space
        // route then ends the game, and the login canvas comes up with the game paused.
        Do("load dashboard");
        Do("key 5");
        Assert.True(Controller.wegotDB);
        Do("click playBtn");
        Do("send fallingLfsL_Trig endFall");
        Do("key space");
        Step(60);
        Assert.True(Get<Canvas>("userInputs").enabled);
        Assert.Equal(0, Time.timeScale);
    }

    static void Login(string email, string password)
    {
        // Types into the email and password fields, then presses login. The tests then check the
        // board, or the invalid-id panel.
        Do("type useremail " + email);
        Do("type userPassword " + password);
        Do("click loginBtn");
    }

    [Fact]
    public void TheUserPanelLogsInAndAddsTheGamesPoints()
    {
        var users = Serve();
        EndWithServer();
        // A value with no "@" is refused with the invalid-id panel, and clicking the panel
        // dismisses it.
        Login("ann.mail", "x");
        Assert.True(Shown("invalidIDPASS"));
        Do("click invalidIDPASS");
        Login("ann@mail.example", "annpass");
        Assert.Equal("ann@mail.example", Get<Text>("userNameBoard").text);
        Assert.Equal("1700", Get<Text>("pointsBoard").text);
        // Update adds the game's 1000 to the user's 1700: the board and record "1" both read 2700,
        // and the game's own score drops to "0".
        Do("click updateBtn");
        Assert.Equal("2700", Get<Text>("pointsBoard").text);
        Assert.Equal(2700, users.Find("1").tickets);
        Assert.Equal("0", Points);
        // The panel stays up past 120 steps and is gone by 130, with next shown. Next does not add
        // the score again, so the record stays at 2700.
        Step(120);
        Assert.False(Shown("nxtBtn"));
        Step(10);
        Assert.False(Get<Canvas>("userInputs").enabled);
        Assert.True(Shown("nxtBtn"));
        Do("click nxtBtn");
        Assert.Equal(2700, users.Find("1").tickets);
    }

    [Fact]
    public void NotMeReturnsToTheInputsAndAnUnknownUserIsAdded()
    {
        var users = Serve();
        EndWithServer();
        // An unknown email adds record "25" with 10 tickets and the typed email and password.
        Login("new@mail.example", "newpass");
        Assert.Equal("10", Get<Text>("pointsBoard").text);
        Assert.Equal(10, users.Find("25").tickets);
        Assert.Equal("new@mail.examplenewpass", users.Find("25").email + users.Find("25").password);
        // Not me brings back the login inputs and hides the name board and update button.
        Do("click notMe");
        Assert.True(Shown("loginBtn") && Find("useremail").activeSelf);
        Assert.False(Find("userNameBoard").activeSelf || Find("updateBtn").activeSelf);
    }

    [Fact]
    public void TheClockBirdFliesAndComesBackAndTheBigBirdAnimates()
    {
        Do("load shootingball");
        Transform clock = Find("clockBird").transform;
        Do("key left");
        // Key left makes clockBird fly: moved past z 3 and scaled above 0.1. By 45 steps it is
        // back at z 3 with scale 0.1.
        Step(5);
        Assert.True(Get<clockBirdB>("clockBird").fly);
        Assert.True(clock.position.z > 3 && clock.localScale.x > 0.1f);
        Step(40);
        Assert.Equal(3, clock.position.z, 3);
        Assert.Equal(0.1f, clock.localScale.x, 3);
        var big = Get<birdBigB>("bigBird");
        Do("key right");
        Step();
        // Key right moves bigBird's texture offset to (0.25, 0.5) one step later. After 31 more
        // steps rowNumber plus colNumber is 0, and key up sets colNumber to 3.
        Assert.Equal(new Vector2(0.25f, 0.5f), Find("bigBird").GetComponent<Renderer>().material.mainTextureOffset);
        Step(31);
        Assert.Equal(0, big.rowNumber + big.colNumber);
        Do("key up");
        Assert.Equal(3, big.colNumber);
    }
}
