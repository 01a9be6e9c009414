// tankvelrodex: the tank rail shooter, each part tried from the start commands.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TankVelrodexTests : World
{
    /// <summary>
    /// Load, one step so the scene's objects start, then play.
    /// </summary>
    static void Play() { Do("load tankvelrodex"); Step(); Do("click playBtn"); }
    /// <summary>
    /// Only objects active in the hierarchy with exactly this name, so counts skip inactive ones.
    /// </summary>
    static List<GameObject> All(string name) { return Host.Objects().Where(g => g.name == name && g.activeInHierarchy).ToList(); }
    static float HeroZ { get { return Find("hero").transform.position.z; } }
    static int Level { get { return Get<interSceneT>("interScene").scene; } }
    /// <summary>
    /// Steps until the controller reports loaded, at most 3000 steps, so a level that never loads
    /// ends the loop and the count checks fail instead of the test hanging.
    /// </summary>
    static void Spawned() { for (int i = 0; i < 3000 && !Get<DistrubuterT>("controller").loaded; i++) Step(); }

    [Fact]
    public void Key4AndIcon4OnTheDashboardLoadTheScene()
    {
        // Each route starts from a freshly loaded dashboard.
        foreach (string pick in new[] { "key 4", "tapon icon4" })
        {
            Do("load dashboard");
            Do(pick);
            Step();
            Assert.Equal("tankvelrodex", Application.loadedLevelName);
            Assert.True(Shown("playBtn"));
        }
    }

    [Fact]
    public void Level1WaitsForPlayAndALaterLevelStartsAtOnce()
    {
        Do("load tankvelrodex");
        Step();
        float z = HeroZ;
        Step(10);
        Assert.True(Shown("playBtn"));
        Assert.Equal(0, Time.timeScale);
        // Before play, 10 steps leave the hero's z unchanged and the game paused. Play hides
        // playBtn and bg and sets timeScale to 1.
        Assert.Equal(z, HeroZ);
        Do("click playBtn");
        Assert.False(Shown("playBtn") || Shown("bg"));
        Assert.Equal(1, Time.timeScale);

        // Setting scene to 2 before the reload makes the level start running without the play
        // button.
        Get<interSceneT>("interScene").scene = 2;
        Do("load tankvelrodex");
        Step();
        Assert.False(Shown("playBtn"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapePausesWithResumeAndRetryAndResumeGoesOnButNotOverTheLoseMenu()
    {
        Play();
        Do("key escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("resBtn") && Shown("retBtn"));
        float z = HeroZ;
        Step(10);
        Assert.Equal(z, HeroZ);
        Do("click resBtn");
        Assert.False(Shown("resBtn") || Shown("retBtn"));
        Step(10);
        Assert.True(HeroZ > z);
        // After loseF, escape must not show the resume button over the lose menu.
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
    public void NextAndRetryReloadWithTheLevelRaisedAndTheScoreCarried()
    {
        Play();
        // The checkpoint wins level 1 with 20 points. Next reloads at level 2 showing "20".
        Do("send pointsNo plus20");
        Do("contact hero checkPostEnd");
        Do("click nxtBtn");
        Step();
        Assert.Equal(2, Level);
        Assert.Equal("20", Find("pointsNo").GetComponent<UnityEngine.UI.Text>().text);
        // Unlike shootingball, retry here keeps the level at 2 and carries the score: 20 + 10 =
        // 30.
        Do("send pointsNo plus10");
        Do("key escape");
        Do("click retBtn");
        Step();
        Assert.Equal(2, Level);
        Assert.Equal(30, Get<points>("pointsNo").gz);
        Assert.Equal("30", Find("pointsNo").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void HeroRollsOnFiresAtThePointerAndSpaceJumpsALevel()
    {
        Play();
        float z = HeroZ;
        Step(50);
        // The hero rolls exactly 4 units in z over 50 steps, within 0.01.
        Assert.Equal(z + 4, HeroZ, 2);
        Assert.Equal((0.5f, 0.5f), (Get<Animation>("hero")["walk"].speed, Get<Animation>("hero")["shoot"].speed));

        // A click at (400, 150) puts the target on the ground at y 0, where only the land collider
        // overlaps it. The missile flies at speed 65, within 1° of the target.
        Do("mouse 400 150");
        Vector3 aim = Find("target").transform.position;
        Assert.Equal(0, aim.y, 0);
        Assert.Equal(Get<Collider>("land"), Physics.OverlapSphere(aim, 0.1f).Single());
        Rigidbody shot = Get<Rigidbody>("heroMissile(Clone)");
        Assert.Equal(65, shot.velocity.magnitude, 2);
        Assert.True(Vector3.Angle(shot.velocity, aim - shot.position) < 1);

        Spawned();
        GameObject tank = Find("tank(Clone)");
        // Tapping a tank moves the target to within 2 of it and fires a second missile. Space then
        // skips to level 2.
        Do("tapon tank(Clone)");
        Assert.True(Vector3.Distance(Find("target").transform.position, tank.transform.position) < 2);
        Assert.Equal(2, All("heroMissile(Clone)").Count);

        Do("key space");
        Step();
        Assert.Equal(2, Level);
    }

    [Fact]
    public void TanksSpawnApartShowAndFireNearTheHeroAndShatterWhenHit()
    {
        Play();
        Spawned();
        var units = All("tank(Clone)").Concat(All("bofors(Clone)")).ToList();
        // Level 1 spawns 7 tanks and 7 bofors, each more than 5 from every other unit. end1 is
        // shown and the checkpoint sits at z 320.
        Assert.Equal(7, All("tank(Clone)").Count);
        Assert.Equal(7, All("bofors(Clone)").Count);
        foreach (var a in units)
            Assert.All(units.Where(b => b != a), b => Assert.True(Vector3.Distance(a.transform.position, b.transform.position) > 5));
        Assert.True(Find("end1").activeSelf && !Find("end2").activeSelf);
        Assert.Equal(320, Find("checkPostEnd").transform.position.z);

        // away with the spawned ones; then a single and a burst tank near, one at 36-38, one far
        foreach (var u in units) u.transform.position += new Vector3(-100, 0, 0);
        // The spawned units are moved 100 away in x and 110 steps pass, so they stay out of the
        // firing checks that follow.
        Step(110);
        var d = Get<DistrubuterT>("controller");
        float z = HeroZ + 10;
        // Instantiates the controller's tank prefab at height 20, 10 ahead of the hero in z, at
        // the given x, with multi set.
        GameObject Put(float x, bool multi)
        {
            var t = (GameObject)Object.Instantiate(d.tank, new Vector3(x, 20, z), Quaternion.identity);
            t.GetComponent<tankT>().multi = multi;
            return t;
        }
        GameObject single = Put(-5, false), burst = Put(-8, true), mid = Put(-24.5f, false), far = Put(-45, false);
        var shots = new HashSet<GameObject>();
        // Every enemy missile seen over 250 steps is gathered into a set, so each counts once
        // however many steps it lives.
        for (int i = 0; i < 250; i++) { Step(); shots.UnionWith(All("missileEnemy(Clone)")); }
        int singles = single.GetComponent<Animation>().played.Count(c => c == "shoot");
        // The single tank plays shoot once. The remaining missiles, at least 3, come from the
        // burst tank.
        Assert.Equal(1, singles);
        Assert.True(shots.Count - singles >= 3);
        Assert.Equal(0, mid.GetComponent<Animation>().played.Count(c => c == "shoot"));
        Assert.True(single.transform.Find("body").gameObject.activeSelf && mid.transform.Find("body").gameObject.activeSelf);
        // The tank at -24.5 shows its body but never shoots. The one at -45 is hidden.
        Assert.False(far.transform.Find("body").gameObject.activeSelf);

        // Key g first lowers health (the loss test presses it until zero), so the kill's gain of
        // fullH / 4 can be measured.
        Do("key g");
        var gui = Get<guiT>("gui");
        float health = gui.health;
        Do("mouse 400 300");
        // Host.Contact pairs the fired missile with the single tank directly, with no flight.
        Host.Contact(Find("heroMissile(Clone)"), single);
        Step();
        Assert.False(single.transform.Find("body").gameObject.activeSelf);
        Assert.True(single.transform.Find("shatter").Find("piece0").GetComponent<tankShatterT>());
        // The hit hides the body, shatters the pieces, drops 2 coins and restores a quarter of
        // full health. The tank is destroyed within 50 steps.
        Assert.Equal(2, All("coin(Clone)").Count);
        Assert.Equal(health + gui.fullH / 4, gui.health);
        Step(50);
        Assert.True(single == null);
    }

    [Theory]
    [InlineData(2, 14, 620)]
    [InlineData(3, 20, 920)]
    [InlineData(4, 25, 1220)]
    [InlineData(6, 25, 1220)]
    public void EachLevelSpawnsItsUnitsAndShowsItsEndAndCheckpoint(int level, int units, float post)
    {
        // The first load creates interSceneT so its scene can be set before the real load.
        Do("load tankvelrodex");
        Get<interSceneT>("interScene").scene = level;
        Do("load tankvelrodex");
        Step();
        Spawned();
        Assert.Equal(units, All("tank(Clone)").Count);
        Assert.Equal(units, All("bofors(Clone)").Count);
        Assert.Equal(post, All("checkPostEnd").Single().transform.position.z);
        // The units and checkpoint grow to level 4 and stay the same at 6. The active end child is
        // "end" + min(level, 4), so level 6 shows end4.
        Assert.Equal("end" + System.Math.Min(level, 4), All("ends").Single().transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).name);
    }

    [Fact]
    public void WaveMarkersLaunchPlanesThatFlyFireAndShatterIntoAChute()
    {
        Play();
        // The wave marker is removed and launches a jet. The jet closes on stoppoint, then after
        // touching it flies back toward startpoint, firing a bullet within 200 steps.
        Do("contact hero 100");
        Assert.Null(Find("100"));
        GameObject jet = Find("jet(Clone)");
        Transform stop = Find("stoppoint").transform, start = Find("startpoint").transform;
        float gap = Vector3.Distance(jet.transform.position, stop.position);
        Step(20);
        Assert.True(Vector3.Distance(jet.transform.position, stop.position) < gap);
        Do("contact jet(Clone) stoppoint");
        gap = Vector3.Distance(jet.transform.position, start.position);
        Step(20);
        Assert.True(Vector3.Distance(jet.transform.position, start.position) < gap);
        for (int i = 0; i < 200 && Find("bulletEnemy(Clone)") == null; i++) Step();
        Assert.NotNull(Find("bulletEnemy(Clone)"));

        // Later waves add jets. Every jet after the first in the list has multi set.
        foreach (string wave in new[] { "400", "500", "600" }) Do("contact hero " + wave);
        var jets = All("jet(Clone)").Skip(1).ToList();
        Assert.NotEmpty(jets);
        Assert.All(jets, j => Assert.True(j.GetComponent<jetNairbusT>().multi));
        Do("contact hero 700");
        Do("contact hero 1000");
        // After waves 700 and 1000 and 60 steps there is a jetPattern with three jet children, at
        // least one airbus, and an enemy missile marked byPlanes.
        Step(60);
        Assert.Equal(3, Find("jetPattern(Clone)").transform.Cast<Transform>().Count(t => t.GetComponent<jetNairbusT>()));
        Assert.True(All("airbus(Clone)").Count >= 1);
        Assert.Contains(All("missileEnemy(Clone)"), m => m.GetComponent<enamyMissileT>().byPlanes);

        Do("mouse 400 300");
        Do("contact heroMissile(Clone) jet(Clone)");
        // A hit jet leaves an unparented part0 with planesShatterT. Within 15 steps the jet is
        // destroyed and a chute appears.
        Assert.True(All("part0").Single(p => p.transform.parent == null).GetComponent<planesShatterT>());
        Step(15);
        Assert.True(jet == null);
        Assert.NotNull(Find("chute(Clone)"));
    }

    [Fact]
    public void APlaneSpraysThreeCoinsAndGoes()
    {
        Play();
        Do("contact hero 100");
        // spray drops exactly 3 coins and removes the jet.
        Do("send jet(Clone) spray");
        Assert.Equal(3, All("coin(Clone)").Count);
        Assert.Null(Find("jet(Clone)"));
    }

    [Fact]
    public void HitsLowerTheHealthShakeTheCameraAndAtZeroTheLevelIsLost()
    {
        Play();
        var gui = Get<guiT>("gui");
        float full = gui.health;
        Do("contact hero 1000");
        Step(55);
        Do("contact missileEnemy(Clone) hero");
        // A missile hit costs 2 × hPer and shakes the camera. A bullet then costs one more hPer, 3
        // × hPer in all.
        Assert.Equal(full - 2 * gui.hPer, gui.health, 3);
        Assert.True(Get<cameraT>("Camera").shake_intensity > 0);
        for (int i = 0; i < 300 && Find("bulletEnemy(Clone)") == null; i++) Step();
        Do("contact bulletEnemy(Clone) hero");
        Assert.Equal(full - 3 * gui.hPer, gui.health, 3);

        // Key g up to 40 times brings health to zero. The hero shatters, and retry (not next)
        // appears, paused, with one ad request.
        for (int i = 0; i < 40 && gui.health > 0; i++) Do("key g");
        Step();
        Transform hero = Find("hero").transform;
        Assert.True(hero.Find("shatter").gameObject.activeSelf && !hero.Find("body").gameObject.activeSelf);
        Assert.True(hero.Find("shatter").GetChild(0).GetComponent<heroShatterT>());
        Assert.True(Shown("retBtn") && !Shown("nxtBtn"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Get<ChartboostExample>("ChartboostExample").requests);
    }

    [Fact]
    public void ALossWithTheServerShowsTheUserPanel()
    {
        Serve();
        Do("load dashboard");
        Do("key 4");
        Do("click playBtn");
        for (int i = 0; i < 40 && Get<guiT>("gui").health > 0; i++) Do("key g");
        // With the server running, a loss shows the login panel in place of retry, and nothing is
        // logged to Host.Errors.
        Assert.True(Shown("loginBtn") && !Shown("retBtn"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void CheckpointWinsAndCoinsFlyToTheTargetFor10Each()
    {
        Play();
        Spawned();
        Do("mouse 400 300");
        // The treasure and a tank hit drop 5 coins between them.
        Do("contact heroMissile(Clone) treasure");
        Do("contact heroMissile(Clone) tank(Clone)");
        var coins = All("coin(Clone)");
        Assert.Equal(5, coins.Count);
        GameObject bank = Find("dollarsTarget");
        // A coin counts as arrived within 2 of dollarsTarget. The loop steps up to 500 times until
        // none is far.
        bool Far(GameObject c) { return Vector3.Distance(c.transform.position, bank.transform.position) > 2; }
        for (int i = 0; i < 500 && coins.Any(Far); i++) Step();
        Assert.DoesNotContain(coins, Far);
        // Each coin reaching the target adds 10 (5 coins give "50") and is removed.
        foreach (var c in coins) Host.Contact(c, bank);
        Step();
        Assert.Equal("50", Find("pointsNo").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Empty(All("coin(Clone)"));

        // The checkpoint wins the level: next but no retry, and the game paused.
        Do("contact hero checkPostEnd");
        Assert.True(Shown("nxtBtn") && !Shown("retBtn"));
        Assert.Equal(0, Time.timeScale);
    }
}
