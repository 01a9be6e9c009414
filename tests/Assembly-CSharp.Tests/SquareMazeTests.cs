/*
 * Drives the squaremaze scene through World's command strings (load, click, key, hold, drag,
 * contact, send), then checks objects by name after stepping. Begin loads the scene, steps once so
 * its objects run Start, and clicks play unless told not to. The doors test calls Begin twice to
 * get a fresh level. Tests reach a later level by setting interSceneS.scene before a reload. The
 * end of a level is checked through the menus, timeScale, the points text, the ad component's
 * request count and an empty Host.Errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SquareMazeTests : World
{
    /// <summary>
    /// Read again on every use, so it follows the hero of whichever scene load is current.
    /// </summary>
    static Transform Hero { get { return Find("hero").transform; } }

    /// <summary>The scene loaded and started (its objects Start the frame after the load).</summary>
    static void Begin(bool play = true)
    {
        Do("load squaremaze");
        Step();
        if (play) Do("click playBtn");
    }

    [Theory]
    [InlineData("key 1")]
    [InlineData("tapon icon1")]
    public void DashboardLoadsTheMaze(string command)
    {
        Do("load dashboard");
        Do(command);
        Step();
        // Both dashboard routes open squaremaze, and after one step its play button is up.
        Assert.Equal("squaremaze", Application.loadedLevelName);
        Assert.True(Shown("playBtn"));
    }

    [Fact]
    public void TitleWaitsForPlayOnLevelOneOnly()
    {
        Begin(false);
        Vector3 start = Hero.position;
        // Without play, 20 steps leave the game paused (timeScale 0) and the hero where it
        // started.
        Step(20);
        Assert.True(Shown("playBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(start, Hero.position);
        Do("click playBtn");
        Step(10);
        Assert.False(Shown("playBtn"));
        Assert.Equal("walk", Get<Animation>("hero").playing);
        Assert.True(Vector3.Distance(start, Hero.position) > 1);

        // With scene set to 2 before the reload, the level starts running with the walk clip and
        // no play button.
        Get<interSceneS>("interScene").scene = 2;
        Do("load squaremaze");
        Step();
        Assert.False(Shown("playBtn"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("walk", Get<Animation>("hero").playing);
    }

    [Fact]
    public void EscapePausesAndResumeContinuesButNotOverTheLoseMenu()
    {
        Begin();
        Do("key escape");
        Vector3 paused = Hero.position;
        Step(20);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("resBtn") && Shown("retBtn") && Shown("bg"));
        // The hero does not move over 20 paused steps, and after resume it has moved more than 1
        // within 10 steps.
        Assert.Equal(paused, Hero.position);
        Do("click resBtn");
        Step(10);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("resBtn") || Shown("retBtn") || Shown("bg"));
        Assert.True(Vector3.Distance(paused, Hero.position) > 1);
        // After loseF, escape must not show the resume button over the lose menu.
        Do("send controller loseF");
        Do("key escape");
        Assert.False(Shown("resBtn"));
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        Begin();
        Do("click sndBtn");
        Assert.Equal(0, AudioListener.volume);
        Do("click sndBtn");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void NextRaisesTheLevelRetryReplaysItBothCarryTheScore()
    {
        Begin();
        // Touching winer and 90 steps bring up next. Next raises the level to 2 and carries "100",
        // with the game running.
        Do("contact hero winer");
        Step(90);
        Do("click nxtBtn");
        Step();
        Assert.Equal(2, Get<interSceneS>("interScene").scene);
        Assert.Equal("100", Get<UnityEngine.UI.Text>("pointsNo").text);
        Assert.Equal(1, Time.timeScale);

        // A lightning loss and 110 steps bring up retry. Retry replays level 2 and keeps 100, and
        // only one interSceneS exists after two reloads.
        Do("contact hero lightning");
        Step(110);
        Do("click retBtn");
        Step();
        Assert.Equal(2, Get<interSceneS>("interScene").scene);
        Assert.Equal(100, Get<points>("pointsNo").gz);
        Assert.Equal("100", Get<UnityEngine.UI.Text>("pointsNo").text);
        Assert.Single(Object.FindObjectsOfType(typeof(interSceneS)));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void LevelStartHeadsTheHeroAtOneOfItsAnglesAndSetsItsClipSpeeds()
    {
        Begin();
        Assert.Contains(Mathf.RoundToInt(Hero.eulerAngles.y), Get<heroS>("hero").ro);
        // Level start sets the hero's clip speeds: walk 0.7, stand and win 0.1.
        Assert.Equal((0.7f, 0.1f, 0.1f), (Get<Animation>("hero")["walk"].speed, Get<Animation>("hero")["stand"].speed, Get<Animation>("hero")["win"].speed));
    }

    /// <summary>
    /// The y part of cross(old forward, new forward) is the sine of the turn, positive to the right
    /// seen from above: from (0,0,1) to (1,0,0) it is 1·1 − 0·0 = 1, and a left turn gives −1.
    /// </summary>
    static float Turn(Vector3 before) { return Vector3.Cross(before, Hero.forward).y; }

    [Fact]
    public void HeroWalksTurnsAndIsFollowed()
    {
        Begin();
        Vector3 start = Hero.position, fwd = Hero.forward;
        Step(10);
        // The hero walks on by itself: more than 1 unit along its starting direction in 10 steps.
        Assert.True(Vector3.Dot(Hero.position - start, fwd) > 1);

        fwd = Hero.forward;
        Do("hold right 10");
        Step(20);
        Assert.True(Turn(fwd) > 0.3f);
        fwd = Hero.forward;
        Do("hold left 10");
        Step(20);
        Assert.True(Turn(fwd) < -0.3f);
        fwd = Hero.forward;
        // A 200-pixel drag to the right turns the hero right, as holding the right key does.
        Do("drag 400 300 600 300");
        Step(10);
        Assert.True(Turn(fwd) > 0.2f);

        Step(50);
        Vector3 cam = Find("cam1").transform.position - Hero.position;
        // After 50 more steps cam1 follows from behind (more than 1 against the hero's forward)
        // and more than 1 above it.
        Assert.True(Vector3.Dot(cam, Hero.forward) < -1 && cam.y > 1);
    }

    [Fact]
    public void AFrameAheadStopsTheHeroUntilATurnKnocksItBack()
    {
        Begin();
        // Steps until frameHit or 60 steps. The ray hit must be the collider named frame.
        Hero.rotation = Quaternion.identity; // along the room, toward the wall ahead
        var hero = Get<heroS>("hero");
        for (int i = 0; i < 60 && !hero.frameHit; i++) Step();
        Assert.Equal("frame", hero.hit.collider.name);
        Step(60);
        Vector3 fwd = Hero.forward, at = Hero.position;
        Step(20);
        // Stopped at the frame, the hero stays put for 20 steps. One key right moves it back more
        // than 0.5 against the old forward.
        Assert.Equal(at, Hero.position);
        Do("key right");
        Step();
        Assert.True(Vector3.Dot(Hero.position - at, fwd) < -0.5f);
    }

    /// <summary>
    /// Index i follows FindGameObjectsWithTag's order, the same order the doors test compares.
    /// </summary>
    static float DoorY(int i) { return GameObject.FindGameObjectsWithTag("door")[i].transform.localPosition.y; }

    [Fact]
    public void DoorsOpenAtATouchOrByTheHealerAndCloseBehindTheHero()
    {
        Begin();
        Hero.rotation = Quaternion.Euler(0, -90, 0); // toward the west door, away from the walls
        Do("contact hero door");
        // Touching a door spawns the open sound. After 40 steps door 0 is up at local y 0.8, and
        // once the hero is more than 9 away it is back at 0.
        Assert.NotNull(GameObject.Find("doorOpenSnd(Clone)"));
        Step(40);
        Assert.Equal(0.8f, DoorY(0));
        Step(100);
        Assert.True(Vector3.Distance(Hero.position, Find("door").transform.position) > 9);
        Assert.Equal(0f, DoorY(0));

        Begin();
        // The healer holds the hero still for 20 steps. By 60 steps doors 0 and 1 are open and
        // door 2 is closed, the healer is gone and the hero moves again.
        Do("contact hero healer");
        Vector3 frozen = Hero.position;
        Step(20);
        Assert.Equal(frozen, Hero.position);
        Step(40);
        Assert.Equal(new[] { 0.8f, 0.8f, 0f }, new[] { DoorY(0), DoorY(1), DoorY(2) });
        Assert.Null(GameObject.Find("healer"));
        Assert.NotEqual(frozen, Hero.position);
    }

    [Theory]
    [InlineData("lightning", 0)]
    [InlineData("mudFloor", 25)]
    [InlineData("fan", 125)]
    public void HazardsMakeTheHeroFallAndLoseTheLevel(string hazard, int delay)
    {
        Begin();
        // delay is the number of steps before the fall: lightning acts at once, mudFloor after 25,
        // fan after 125. The fan also pulls the hero to under half its starting distance.
        float toFan = Vector3.Distance(Hero.position, Find("fan").transform.position);
        Do("contact hero " + hazard);
        Step(delay);
        if (hazard == "fan") Assert.True(Vector3.Distance(Hero.position, Find("fan").transform.position) < toFan / 2);
        Step(5);
        // Five steps later the hero is a ragdoll without a Rigidbody. Retry appears only after 100
        // more steps, paused and with one ad request.
        Assert.True(Get<heroS>("hero").ragdoll);
        Assert.Null(Find("hero").GetComponent<Rigidbody>());
        Assert.False(Shown("retBtn"));
        Step(100);
        Assert.True(Shown("retBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Get<ChartboostExample>("ChartboostExample").requests);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ReachingTheGoalCirclesTheCameraThenBonusAndNext()
    {
        Begin();
        Do("contact hero coin");
        // The coin spawns its sound object, which is gone within 80 steps.
        Assert.NotNull(GameObject.Find("coinSnd(Clone)"));
        Step(80);
        Assert.Null(GameObject.Find("coinSnd(Clone)"));

        Do("contact hero winer");
        Step(15);
        // After winer the hero is completed. The camera is reparented to camAim and circles it at
        // a distance between 3 and 3.2.
        Assert.True(Get<heroS>("hero").completed);
        Transform cam = Find("cam1").transform;
        Vector3 a = cam.position;
        Step(10);
        Assert.Equal(Find("camAim").transform, cam.parent);
        Assert.True(Vector3.Distance(a, cam.position) > 0.1f);
        Assert.InRange(Vector3.Distance(cam.position, Find("camAim").transform.position), 3, 3.2f);
        Step(15);
        // The bonus comes first: 100 points and win100 with next hidden. After 60 steps win100
        // gives way to next, paused, with one ad request.
        Assert.Equal("100", Get<UnityEngine.UI.Text>("pointsNo").text);
        Assert.True(Shown("win100"));
        Assert.False(Shown("nxtBtn"));
        Step(60);
        Assert.False(Shown("win100"));
        Assert.True(Shown("nxtBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Get<ChartboostExample>("ChartboostExample").requests);
        Assert.Empty(Host.Errors);
    }
}
