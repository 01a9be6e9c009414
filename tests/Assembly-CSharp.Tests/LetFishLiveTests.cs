/*
 * Drives the letfishlive scene through command strings: loading it, pressing keys, clicking or
 * tapping named objects, moving the mouse, sending messages and faking contacts between two named
 * objects, then stepping frames and reading components. Play loads the scene and presses playBtn,
 * which lifts the level-1 freeze on Time.timeScale. Tank goes on from Play to pick a tank from the
 * strip, which loads that level with its own background, fish and shark settings. The number of
 * frames in each Step call sets where in a timed sequence an assertion lands, so changing a timer
 * in the game means changing these counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LetFishLiveTests : World
{
    /// <summary>
    /// Only active objects whose name matches exactly are counted, so spawned coins are counted
    /// under "coin(Clone)".
    /// </summary>
    static int Count(string name) { return Host.Objects().Count(g => g.name == name && g.activeInHierarchy); }
    static guiF Gui { get { return Get<guiF>("gui"); } }

    /// <summary>
    /// One frame passes after the load before playBtn is clicked.
    /// </summary>
    static void Play() { Do("load letfishlive"); Step(); Do("click playBtn"); }
    /// <summary>
    /// The 30 frames give the chosen tank's level time to load.
    /// </summary>
    static void Tank(int n) { Play(); Do("click tankBtn"); Do("tapon tank" + n); Step(30); }

    [Fact]
    public void DashboardKey3AndIcon3LoadTheScene()
    {
        Do("load dashboard");
        Do("key 3");
        Assert.Equal("letfishlive", Application.loadedLevelName);
        Do("load dashboard");
        Do("tapon icon3");
        Assert.Equal("letfishlive", Application.loadedLevelName);
        Assert.NotNull(Find("shark"));
    }

    [Fact]
    public void Level1WaitsForPlayALaterLevelStartsAtOnce()
    {
        Do("load letfishlive");
        Step(10);
        // Level 1 holds time at 0 until playBtn is clicked, while a level chosen from the tank
        // strip starts at timeScale 1 without the button.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("playBtn"));
        Do("click playBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("playBtn"));
        Assert.True(Get<gotoBank>("Canvas").titleBG);
        Do("click tankBtn");
        Do("tapon tank2");
        Step(30);
        Assert.Equal(2, Get<controllerF>("controller").scene);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("playBtn"));
    }

    [Fact]
    public void EscapePausesAndResumeContinues()
    {
        Play();
        Do("key escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("resBtn") && Shown("retBtn"));
        Do("click resBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("resBtn") || Shown("retBtn"));
    }

    [Fact]
    public void EscapeOverTheLoseOrWinMenuOffersNoResume()
    {
        foreach (string end in new[] { "loseF", "winFF" })
        {
            Play();
            // After the lose or win message the pause key brings up no resume button.
            Do("send controller " + end);
            Do("key escape");
            Assert.False(Shown("resBtn"));
        }
    }

    [Fact]
    public void RewardOverTheFrozenLoseMenuRestartsTime()
    {
        Play();
        Do("send controller loseF");
        // Within 10 frames the reward message sets time back to 1 over the frozen lose menu.
        Do("send controller rewardPass");
        Step(10);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        Play();
        // A press at 770,570 hits the sound button, which flips AudioListener.volume between 0 and
        // 1.
        Do("mouse 770 570");
        Assert.Equal(0, AudioListener.volume);
        Do("mouse 770 570");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void NextAndRetryRaiseTheLevelAndCarryTheScore()
    {
        Play();
        // The 10 points gained before retry survive it, and retry raises interScene to level 2
        // with background 1.
        Do("send pointsNo plus10");
        Do("key escape");
        Do("click retBtn");
        Step();
        var inter = Get<interSceneF>("interScene");
        Assert.Equal((2, 1), (inter.scene, inter.bgNo));
        Assert.Equal("10", Find("pointsNo").GetComponent<UnityEngine.UI.Text>().text);
        Do("send controller winFF");
        // After a win, next raises it again to level 3 with background 2, keeps the 10 points, and
        // shows bg2 and hR6.
        Do("click nxtBtn");
        Step();
        Assert.Equal((3, 2), (inter.scene, inter.bgNo));
        Assert.Equal(10, Get<points>("pointsNo").gz);
        Assert.True(Find("bg2").activeSelf && Find("hR6").activeSelf);
    }

    [Fact]
    public void TankPickerSetsLevelBackgroundAndDifficulty()
    {
        Play();
        Do("click tankBtn");
        Do("drag 100 300 700 300"); // the strip slides left and tank 7 shows at 450-570 x 171-291
        Do("tap 510 230");
        Step(30);
        Assert.Equal("letfishlive", Application.loadedLevelName);
        // Tank 7 sets level and background to 7, shows bg7, hR19 and hR21, hides bg1 and hR22, and
        // brings fish5 to fish8, shark speed 25, a nose height of 3.75, brk of 0.1 and
        // rodIntervels of 4.
        Assert.Equal((7, 7), (Get<controllerF>("controller").scene, Get<controllerF>("controller").bgNo));
        Assert.True(Find("bg7").activeSelf && Find("hR19").activeSelf && Find("hR21").activeSelf);
        Assert.False(Find("bg1").activeSelf || Find("hR22").activeSelf);
        Assert.Equal(new[] { "fish5", "fish6", "fish7", "fish8" }, GameObject.FindGameObjectsWithTag("allFishes").Select(f => f.name));
        Assert.Equal(25, Get<sharkF>("shark").spd);
        Assert.Equal(3.75f, Get<CapsuleCollider>("sharkNose").height);
        Assert.Equal(0.1f, Get<sharkNoseF>("sharkNose").brk);
        Assert.Equal(4, Get<distributerF>("controller").rodIntervels);
    }

    [Fact]
    public void SharkJumpsScattersThenPatrolsTurnsAndLunges()
    {
        Play();
        var shark = Get<sharkF>("shark");
        // The shark's jump starts between frame 48 and frame 50, scattering the fish; 100 frames
        // later it patrols.
        Step(48);
        Assert.False(shark.sharkJump);
        Step(2);
        Assert.True(shark.sharkJump);
        Assert.True(Get<fishesMoveF>("fish0").canBounce);
        Assert.NotEqual(Vector3.zero, Get<Rigidbody>("fish2").velocity);
        Step(100);
        Assert.True(shark.sharkSwim);
        Do("contact shark wallL");
        // A wallL contact sets turnL, which clears itself within 50 frames.
        Assert.True(shark.turnL);
        Step(50);
        Assert.False(shark.turnL);
        while (shark.incre <= 400) Step();
        // The angle between where the shark faces and the direction to jumbling.
        float Angle() => Vector3.Angle(Find("shark").transform.forward, Find("jumbling").transform.position - Find("shark").transform.position);
        float least = 180;
        // While incre is above 400 the smallest angle is tracked, and it must fall under 10
        // degrees, so the shark turns to face jumbling.
        for (; shark.incre > 400; Step()) least = System.Math.Min(least, Angle());
        Assert.True(least < 10);
    }

    [Fact]
    public void SharkAndFishClipsPlayAtTheirSpeeds()
    {
        Do("load letfishlive");
        // The clip speeds are checked right after the load, before play.
        Assert.Equal((0.3f, 0.2f, 0.1f), (Get<Animation>("shark")["swim"].speed, Get<Animation>("shark")["food"].speed, Get<Animation>("shark")["jump"].speed));
        Assert.Equal(0.3f, Get<Animation>("fish0")["swim"].speed);
    }

    [Fact]
    public void AFishTurnedAtAWallKeepsItsTilt()
    {
        Play();
        Do("contact fish1 wallL");
        // rdmFun is sent again until its random pick is 1; the fish must then face within 1 to 45
        // degrees of backwards, turned by the wall but still tilted.
        do Do("send fish1 rdmFun"); while (Get<fishesMoveF>("fish1").rdm != 1);
        Step(10);
        Assert.InRange(Vector3.Angle(Find("fish1").transform.forward, Vector3.back), 1, 45);
    }

    [Fact]
    public void NetChasesPointerAndCarriesAFishToItsRoom()
    {
        Play();
        Do("mouse 200 450");
        Step(100);
        // After 100 frames following the pointer the net rests 1.5 to 2 units away.
        Assert.InRange(Get<netF>("fishnet").dist, 1.5f, 2f);
        Do("contact fish1 strive");
        // strive then fishSurrender puts fish1 in the net, which carries it.
        Do("contact fish1 fishSurrender");
        Step(20);
        Assert.Equal(Find("fishnet").transform.position, Find("fish1").transform.position);
        Do("contact fish1 hh1Room");
        // Reaching its room drops 3 coins, leaves health at 250, and within 100 frames adds
        // fishSavedF and parks the fish within 1.5 units of the room.
        Assert.Equal(3, Count("coin(Clone)"));
        Assert.Equal(250, Gui.health);
        Step(100);
        Assert.NotNull(Get<fishSavedF>("fish1"));
        Assert.InRange(Vector3.Distance(Find("fish1").transform.position, Find("hh1Room").transform.position), 0, 1.5f);
    }

    [Fact]
    public void HealthAboveTheFullBarWins()
    {
        Play();
        // With health set above the full bar, one saved fish gives 100 points and starts the win
        // bonus, and 52 frames later next shows and time stops.
        Gui.health = 400;
        Do("contact fish0 strive");
        Do("contact fish0 fishSurrender");
        Do("contact fish0 hh1Room");
        Assert.Equal(100, Get<points>("pointsNo").gz);
        Assert.True(Get<win100>("win100").enabled);
        Step(52);
        Assert.True(Shown("nxtBtn"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HookAndBiteTakeFishAndHealthZeroLoses()
    {
        Play();
        Step(300);
        Do("contact fish0 hook");
        // The hook takes fish0 as a child and health drops to 150; within 100 frames the fish is
        // gone.
        Assert.Equal(Find("hook").transform, Find("fish0").transform.parent);
        Assert.Equal(150, Gui.health);
        Step(100);
        Assert.Null(Find("fish0"));
        // A shark bite removes fish1 at once, and health drops to 100 within 113 frames.
        Do("contact fish1 sharkNose");
        Assert.Null(Find("fish1"));
        Step(113);
        Assert.Equal(100, Gui.health);
        // From 50, a further bite takes health to 0, which opens the lose menu and stops time.
        Gui.health = 50;
        Do("contact fish2 sharkNose");
        Step(113);
        Assert.Equal(0, Gui.health);
        Assert.True(Shown("retBtn"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CoinsAndTreasureFallAndPayWhenTouched()
    {
        Play();
        Step(300);
        float y = Find("coin(Clone)").transform.position.y, t = Find("treasure(Clone)").transform.position.y;
        Step();
        // After 300 frames a coin and a treasure exist, and both fall with each frame.
        Assert.True(Find("coin(Clone)").transform.position.y < y && Find("treasure(Clone)").transform.position.y < t);
        Do("contact coin(Clone) follow");
        Assert.True(Get<coinsF>("coin(Clone)").gotoTar);
        Do("contact coin(Clone) dollarsTarget");
        // A coin reaching dollarsTarget shows 10 points, and a treasure touching follow breaks
        // into 5 more coins.
        Assert.Equal("10", Find("pointsNo").GetComponent<UnityEngine.UI.Text>().text);
        int coins = Count("coin(Clone)");
        Do("contact treasure(Clone) follow");
        Assert.Equal(coins + 5, Count("coin(Clone)"));
    }

    [Fact]
    public void FishPickerStopsPlayAddsTheFishAndCloses()
    {
        Play();
        Step(200);
        Do("click fishBtn");
        Step(5);
        // The fish picker stops the follow script and the shark's swim, so moving the mouse leaves
        // follow where it was.
        Assert.False(Get<followF>("follow").enabled || Get<sharkF>("shark").sharkSwim);
        Vector3 at = Find("follow").transform.position;
        Do("mouse 100 100");
        Assert.Equal(at, Find("follow").transform.position);
        Do("tapon pickFish3");
        // pickFish3 adds a fish3 clone whose fishNum is 3, and closing the picker restarts follow
        // and the shark.
        Assert.Equal(3, Get<fishesMoveF>("fish3(Clone)").fishNum);
        Do("click closeScroller");
        Assert.True(Get<followF>("follow").enabled && Get<sharkF>("shark").sharkSwim);
        Assert.False(Shown("pickFish1"));
    }

    [Fact]
    public void ToolButtonSwapsNetAndSpongeAndFungusGrowsFasterLater()
    {
        Play();
        // A press at 650,-250 swaps net and sponge, and the camera then follows the sponge.
        Do("mouse 650 -250");
        Assert.True(Find("sponge").activeSelf && !Find("fishnet").activeSelf);
        Assert.Equal(Find("sponge"), Get<camF>("cam").tar);
        Do("mouse 650 -250");
        Assert.True(Find("fishnet").activeSelf && !Find("sponge").activeSelf);
        Step(500);
        int slow = Count("fungus(Clone)");
        Assert.True(slow > 0);
        // Tank reloads the scene at level 4, where 500 frames grow more than twice the fungus that
        // level 1 grew in the same time.
        Tank(4);
        Step(500);
        Assert.True(Count("fungus(Clone)") > 2 * slow);
    }

    [Fact]
    public void HintShowsOnLevel2FiveSecondsAfterStartForFourSeconds()
    {
        Play();
        Step(300);
        // Level 1 shows no hint even after 300 frames.
        Assert.False(Shown("msg1") || Shown("msg2"));
        Do("click tankBtn");
        Do("tapon tank2");
        Step(270);
        Assert.False(Shown("msg1"));
        // On level 2 msg1 appears between frame 270 and frame 280 and is gone again by frame 480.
        Step(10);
        Assert.True(Shown("msg1"));
        Step(200);
        Assert.False(Shown("msg1"));
    }
}
