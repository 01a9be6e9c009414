// waratterror, the plane shooter: each part of the scene driven through the start's commands.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WarAtTerrorTests : World
{
    /// <summary>
    /// Loads the scene through the start program, then advances one frame so that every assertion
    /// sees the scene after its first update.
    /// </summary>
    static void Open() { Do("load waratterror"); Step(); }
    /// <summary>
    /// Tests that need a running level start here. Clicking play is what sets the time scale to 1,
    /// as the title test checks.
    /// </summary>
    static void Play() { Open(); Do("click playBtn"); }
    static string Score() { return Get<Text>("pointsNo").text; }
    /// <summary>
    /// Hides World.Shown with a looser test that checks only activeInHierarchy. The name must
    /// exist, because a null from Find throws here.
    /// </summary>
    new static bool Shown(string name) { return Find(name).activeInHierarchy; }
    static Vector3 Pos(string name) { return Find(name).transform.position; }
    /// <summary>
    /// Matches exact names across all host objects. Spawned copies must therefore be asked for with
    /// their "(Clone)" suffix.
    /// </summary>
    static GameObject[] All(string name) { return Host.Objects().Where(g => g.name == name).ToArray(); }

    [Fact]
    public void DashboardKeyTwoAndIconTwoLoadTheScene()
    {
        // Tests two routes into the scene, reloading the dashboard between them: the number key
        // and tapping the icon.
        Do("load dashboard");
        Do("key 2");
        Assert.Equal("waratterror", Application.loadedLevelName);
        Do("load dashboard");
        Do("tapon icon2");
        Assert.Equal("waratterror", Application.loadedLevelName);
    }

    [Fact]
    public void TitleWaitsForPlayOnLevelOneAndALaterLevelStartsAtOnce()
    {
        Open();
        Vector3 start = Pos("hero");
        // Runs 20 frames at time scale 0. The hero must not move, which shows that the title
        // screen freezes play until play is clicked.
        Step(20);
        Assert.True(Shown("playBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(start, Pos("hero"));
        Do("click playBtn");
        Assert.False(Shown("playBtn") || Shown("bg"));
        Assert.Equal(1, Time.timeScale);

        // Raising the shared level number to 2 and reloading stands in for a later level, which
        // must start at once without the play button.
        Get<interSceneW>("interScene").scene = 2;
        Load("waratterror");
        Step();
        Assert.False(Shown("playBtn"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapePausesAndResumeGoesOnButNotOverTheLoseMenu()
    {
        Play();
        Do("key escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("resBtn") && Shown("retBtn"));
        Vector3 paused = Pos("hero");
        // Ten frames while paused leave the hero exactly where it was.
        Step(10);
        Assert.Equal(paused, Pos("hero"));
        Do("click resBtn");
        Assert.False(Shown("resBtn") || Shown("retBtn"));
        Assert.True(Pos("hero").z < paused.z);
        // After a loss, escape must not bring the resume button back over the lose menu.
        Do("send controller loseF");
        Do("key escape");
        Assert.False(Shown("resBtn"));
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        Play();
        Do("click sndBtn");
        Assert.Equal(0, AudioListener.volume);
        Do("click sndBtn");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void RetryAndNextReloadAtTheRaisedLevelWithTheScore()
    {
        Play();
        // "key a" wins level one with its 100 bonus. Retrying then reloads at level 2 and keeps
        // the score.
        Do("key a");
        Do("key escape");
        Do("click retBtn");
        Step();
        Assert.Equal(2, Get<interSceneW>("interScene").scene);
        Assert.Equal("100", Score());
        Assert.False(Shown("playBtn"));

        // A second retry without a win keeps the level at 2.
        Do("key escape");
        Do("click retBtn");
        Step();
        Assert.Equal(2, Get<interSceneW>("interScene").scene);

        Do("key space");
        // The 60 frames cover the roughly 51 frames the win banner takes before the next button
        // appears.
        Step(60);
        Do("click nxtBtn");
        Step();
        Assert.Equal(3, Get<interSceneW>("interScene").scene);
        Assert.Equal("200", Score());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AnEnemyShotOnThePlaneLoses()
    {
        Play();
        Do("contact bltVil hero");
        Assert.True(Shown("retBtn") && !Shown("nxtBtn"));
    }

    [Fact]
    public void PlaneFliesAtItsSpeedFollowsThePointerAndTheCameraKeepsAboveIt()
    {
        Play();
        Vector3 hero = Pos("hero"), cam = Pos("camera");
        Step(50);
        // Both hero and camera move -2 on z over 50 frames, which is -0.04 per frame. The camera
        // stays 3.5 above the hero.
        Assert.Equal(-2f, Pos("hero").z - hero.z, 3);
        Assert.Equal(-2f, Pos("camera").z - cam.z, 3);
        Assert.Equal(Pos("hero").y + 3.5f, Pos("camera").y, 3);

        Do("mouse 600 300");
        Step(200);
        // After 200 frames at pointer x 600, the camera settles at x 1.5 and the hero sits under
        // the pointer. Pointer x 100 mirrors this to -1.5.
        Assert.Equal(1.5f, Pos("camera").x, 3);
        Assert.Equal(600, Camera.main.WorldToScreenPoint(Pos("hero")).x, 0);
        Do("mouse 100 300");
        Step(200);
        Assert.Equal(-1.5f, Pos("camera").x, 3);
        Assert.Equal(100, Camera.main.WorldToScreenPoint(Pos("hero")).x, 0);
    }

    [Fact]
    public void ShotsFlyAheadAndSixBombABase()
    {
        Play();
        Do("tap 400 300");
        Step(10);
        // Ten frames after a tap, the shot is ahead of the plane, which means lower z. By frame 55
        // it is gone.
        Assert.True(Pos("bltHero(Clone)").z < Pos("hero").z);
        Step(45);
        Assert.Empty(All("bltHero(Clone)"));

        for (int i = 0; i < 6; i++)
        {
            Assert.NotNull(Find("base1"));
            Do("mouse 400 300");
            Do("contact bltHero(Clone) base1");
        }
        // The sixth hit removes the base and leaves one explosion, a 6x scaled mark, five coins
        // and 20 points.
        Assert.Null(Find("base1"));
        Assert.Single(All("explosion(Clone)"));
        Assert.Equal(new Vector3(6, 6, 6), Find("mark(Clone)").transform.localScale);
        Assert.Equal(5, All("coin(Clone)").Length);
        Assert.Equal("20", Score());
        // The mark lasts past 690 frames and is gone by 705.
        Step(690);
        Assert.NotNull(Find("mark(Clone)"));
        Step(15);
        Assert.Null(Find("mark(Clone)"));

        Do("contact eraser base2");
        Assert.Null(Find("base2"));
    }

    [Fact]
    public void CoinsFlyToTheTargetAndAddTenEach()
    {
        Play();
        for (int i = 0; i < 6; i++) { Do("mouse 400 300"); Do("contact bltHero(Clone) base1"); }
        Step(60);
        Assert.All(All("coin(Clone)"), c => Assert.True(c.GetComponent<coinsW>().gotoTar));
        Step(150);
        foreach (GameObject c in All("coin(Clone)"))
        {
            Assert.True(Vector3.Distance(c.transform.position, Pos("dollarsTarget")) < 0.3f);
            Do("contact coin(Clone) dollarsTarget");
        }
        Assert.Empty(All("coin(Clone)"));
        // The 20 for the base plus 5 coins × 10 gives 70.
        Assert.Equal("70", Score());
    }

    [Theory]
    [InlineData("space")]
    [InlineData("a")]
    public void WinningAddsTheBonusThenShowsNext(string key)
    {
        Play();
        Do("key " + key);
        // The bonus is added by the key itself, before any frame runs.
        Assert.Equal("100", Score());
        Step();
        Assert.True(Get<GUITexture>("win100").enabled);
        Step(50);
        Assert.False(Get<GUITexture>("win100").enabled);
        Assert.True(Shown("nxtBtn"));
        Assert.Equal(0, Time.timeScale);
        // Fifty more frames after the next button appears are enough for exactly one ad request.
        Step(50);
        Assert.Equal(1, Get<ChartboostExample>("ChartboostExample").requests);
    }
}
