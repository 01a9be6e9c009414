// The tankvelrodex scene: the tank rail shooter. The hero tank rolls along +z at x 7 (heroMoveT pins
// it there); the camera rig `Camera` follows it from the side, its eye looking down at the field so
// that a click reaches the ground. The controller spawns the level's tanks and bofors over the field
// (at y 20, where they stay: the stand-in has no gravity) and launches planes when the hero passes
// the wave markers 100..1200; each level ends at its checkpoint, checkPostEnd.
// Layers as the scripts' raycasts read them: 9 ground, 10 hero, 11 enemies.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the tank scene in code: shared prefabs first, then the hero tank and the points that
/// travel with it, the camera rig, the health bar, the field and the controller. The static fields
/// hold the shared effect, sound and shot prefabs, which Tank and Plane read when they are called,
/// so Build must set them before calling either helper. The controller's DistrubuterT receives the
/// tank, bofors, jet, airbus and jet-pattern prefabs along with the end objects and the sweep.
/// </summary>
[Scene("tankvelrodex")]
static class TankVelrodex
{
    /// <summary>
    /// Shared by the helpers below; each stays null until Build sets it, so the order of steps
    /// inside Build is what lets Tank and Plane copy real references.
    /// </summary>
    static GameObject snd, fx, mark, muzzle, coin, enemyMissile, bullet, chute;
    static AudioClip clip;

    /// <summary>
    /// Makes an empty holder with three models, each 0.3 higher than the last and at z offsets -1,
    /// 0 and 1; with at = (7, 1.35, 0) they land at (7, 1.35, -1), (7, 1.65, 0) and (7, 1.95, 1).
    /// </summary>
    static GameObject Pieces(string name, GameObject parent, Vector3 at)
    {
        GameObject s = Make.Obj(name, parent, at);
        for (int i = 0; i < 3; i++) Make.Model("piece" + i, s, at + new Vector3(0, 0.3f * i, i - 1f));
        return s;
    }

    /// <summary>
    /// Builds one enemy tank and returns it as a prefab; Build calls it twice, for tank and bofors,
    /// so both get the same colliders, parts and wiring and differ only by name.
    /// </summary>
    static GameObject Tank(string name)
    {
        GameObject t = Make.Obj(name, null, null, null, 11);
        t.Add<Rigidbody>();
        t.Add<SphereCollider>(c => c.radius = 1.5f);
        t.Add<BoxCollider>(c => c.size = new Vector3(2, 1.5f, 3));
        t.Add<Animation>();
        GameObject body = Make.Model("body", t), shatter = Pieces("shatter", t, Vector3.zero);
        GameObject fire = Make.Obj("fire", shatter);
        fire.Add<ParticleEmitter>(p => { p.minEmission = 1; p.maxEmission = 2; });
        fire.Add<fire4DebriesT>();
        GameObject point = Make.Obj("missilePoint", t, new Vector3(0, 0.8f, 1.5f));
        t.Add<tankT>(k =>
        {
            k.body = body; k.shatter = shatter; k.missile = enemyMissile; k.missilePoint = point; k.mussle = muzzle;
            // The chained assignment gives fireSnd and deadSnd the same sound object; co receives
            // the coin prefab.
            k.markBybullet = mark; k.fireSnd = k.deadSnd = snd; k.co = coin;
        });
        return t.Prefab();
    }

    static GameObject Plane(string name, GameObject parent, Vector3 at, bool airbus)
    {
        GameObject p = Make.Obj(name, parent, at, null, 11);
        // The airbus capsule is twice as long as the jet's, height 6 against 3, with radius 1 for
        // both.
        p.Add<CapsuleCollider>(c => { c.isTrigger = true; c.radius = 1; c.height = airbus ? 6 : 3; });
        for (int i = 0; i < 3; i++) Make.Model("part" + i, p, at + new Vector3(0, 0, i - 1f)).Add<bedriesSndT>(b => b.debriesSnd = clip);
        GameObject point = Make.Obj("missilePoint", p, at + new Vector3(0, -0.5f, 1.5f));
        p.Add<jetNairbusT>(j =>
        {
            // iamJet is always the negation of iamAirbus, so each plane is flagged as exactly one
            // kind.
            j.iamAirbus = airbus; j.iamJet = !airbus; j.missilePoint = point; j.missile = enemyMissile; j.bullets = bullet;
            j.chute = chute; j.co = coin; j.debriesSNDobj = j.firJetSnd = j.firAirSnd = j.deadSnd = snd;
        });
        // Returns the object without making a prefab: the jet pattern keeps its planes as
        // children, while Build turns the lone jet and airbus into prefabs itself.
        return p;
    }

    static GameObject Trigger(string name, GameObject parent, Vector3 at, float size)
    {
        GameObject go = Make.Obj(name, parent, at);
        go.Add<BoxCollider>(c => { c.isTrigger = true; c.size = Vector3.one * size; });
        return go;
    }

    public static void Build()
    {
        // prefabs: effects, sounds, shots, coins and the enemies
        clip = new AudioClip { name = "sfx" };
        snd = Make.Sound("sfx").Prefab();
        fx = Make.Model("explosion");
        fx.Add<spriteExpT>();
        fx.Prefab();
        mark = Make.Model("markBybullet").Prefab();
        muzzle = Make.Model("muzzle").Prefab();
        chute = Make.Model("chute").Prefab();
        coin = Make.Model("coin");
        coin.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.3f; });
        coin.Add<coinsT>(c => c.coin2points = snd);
        coin.Prefab();
        enemyMissile = Make.Model("missileEnemy");
        enemyMissile.Add<Rigidbody>();
        enemyMissile.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.3f; });
        // The tank and grass explosions share one effect, and the explode and drop sounds share
        // one clip.
        enemyMissile.Add<enamyMissileT>(m => { m.markBybullet = mark; m.explosionTank = m.explosionGrass = fx; m.explodeSND = m.missDrop = clip; });
        enemyMissile.Prefab();
        bullet = Make.Model("bulletEnemy");
        bullet.Add<Rigidbody>();
        bullet.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.2f; });
        bullet.Add<bulletEnemyT>();
        bullet.Prefab();
        GameObject missile = Make.Model("heroMissile");
        missile.Add<Rigidbody>();
        missile.Add<CapsuleCollider>(c => { c.isTrigger = true; c.radius = 0.2f; c.height = 1; });
        missile.Add<missileT>(m => { m.explosion = m.explosionGrs = fx; m.markBybullet = mark; m.explodeSND = m.hitLand = snd; });
        missile.Prefab();
        GameObject jetPattern = Make.Obj("jetPattern");
        jetPattern.Add<planePattenT>();
        // i runs -1, 0, 1, giving jets at (-4, 0, -3), (0, 0, 0) and (4, 0, -3): a V with the
        // middle jet furthest along +z.
        for (int i = -1; i <= 1; i++) Plane("jet", jetPattern, new Vector3(4 * i, 0, -3 * Math.Abs(i)), false);
        jetPattern.Prefab();

        Make.Obj("ChartboostExample").Add<ChartboostExample>();
        Make.Obj("interScene").Add<interSceneT>(i => i.scene = 1);
        Make.Obj("container");
        Make.Text("pointsNo", null, "0").Add<points>();

        // the hero tank and the points that travel with it
        Vector3 h = new Vector3(7, 1.35f, 0);
        GameObject hero = Make.Obj("hero", null, h, null, 10);
        hero.Add<Rigidbody>(r => r.isKinematic = true);
        hero.Add<BoxCollider>(c => c.size = new Vector3(2, 1.5f, 3));
        hero.Add<Animation>();
        GameObject body = Make.Model("body", hero, h), shatter = Pieces("shatter", hero, h);
        GameObject barrel = Make.Model("barrel", hero, h + new Vector3(0, 0.6f, 0.5f));
        GameObject launcher = Make.Obj("launcher", barrel, h + new Vector3(0, 0.6f, 2));
        Make.Obj("hBulPoint", hero, h + new Vector3(0, 0.5f, 0));
        Make.Obj("enemyMissileTar", hero, h);
        Trigger("heroTail", hero, h + new Vector3(0, 0, -12), 1);
        // The camera rig starts here, 12 to the side at x 19, 5 up and 3 ahead, and cameraT keeps
        // easing it toward this point.
        GameObject camTarget = Make.Obj("camTarget", hero, h + new Vector3(12, 5, 3));
        GameObject start = Trigger("startpoint", hero, h + new Vector3(3, 3.5f, 40), 2);
        Trigger("stoppoint", hero, h + new Vector3(3, 3.5f, -10), 2);
        GameObject barrelTarget = Make.Obj("barrelTarget");
        barrelTarget.Add<followT>(f => f.depth = 20);
        GameObject stopper = Make.Obj("stopper", null, h);
        stopper.Add<stopperT>(s => s.tar = hero);
        Make.Obj("target");
        hero.Add<heroMoveT>();
        hero.Add<heroT>(t =>
        {
            t.missile = missile.GetComponent<Rigidbody>(); t.muzzle = muzzle; t.launcherPlace = launcher; t.barrel = barrel;
            t.barrelTarget = barrelTarget.transform; t.body = body; t.shatter = shatter; t.stopper = stopper;
            t.missileSND = snd; t.bulletHit = t.missileHit = fx;
        });

        // the camera rig: cameraT eases it after camTarget and shakes it; heroMoveT keeps it level,
        // so the eye under it carries the downward look
        GameObject cam = Make.Obj("Camera", null, camTarget.transform.position);
        // Yaw -90 turns the rig's forward to -x, looking from x 19 back toward the hero's line at
        // x 7.
        cam.transform.rotation = Quaternion.Euler(0, -90, 0);
        cam.Add<cameraT>(c => { c.target = camTarget.transform; c.stopper = stopper; });
        // The eye keeps that yaw and adds a 20 degree pitch down; setting parent afterwards keeps
        // the world pose it was made with.
        Transform eye = Make.Camera("eye", cam.transform.position, new Vector3(20, -90, 0)).transform;
        eye.parent = cam.transform;
        // Placed from the eye's own axes, 3 forward, 3.5 right and 2.5 up, and parented to the rig
        // so it travels with the camera.
        Trigger("dollarsTarget", cam, eye.position + eye.forward * 3 + eye.right * 3.5f + eye.up * 2.5f, 1);

        // the health bar
        GameObject gui = Make.Obj("gui");
        GameObject barOut = Make.Picture("healthOut", gui, new Rect(0, 570, 0, 0));
        GameObject barIn = Make.Picture("healthIn", gui, new Rect(0, 570, 0, 0));
        gui.Add<guiT>(g => { g.healthIn = barIn.GetComponent<GUITexture>(); g.healthOut = barOut.GetComponent<GUITexture>(); });

        // the field: the ground (the stand-in's colliders are spheres: a very large one, its top the
        // field at y 0), the spawn sweep, wave markers, the treasure, the end objects and checkpoints
        GameObject land = Make.Model("land", null, new Vector3(-4, 0, 150));
        // Layer 9 is the ground layer the click raycasts hit.
        land.layer = 9;
        // A sphere of radius 1e5 centred 1e5 below the land object puts its top at the land's
        // height; 300 units sideways the surface drops only about 300²/(2·1e5) ≈ 0.45.
        land.Add<SphereCollider>(c => { c.radius = 1e5f; c.center = new Vector3(0, -1e5f, 0); });
        land.Add<landT>();
        GameObject sweep = Make.Obj("particleObj", null, new Vector3(-6, 20, 300));
        // Turned 180 about y so the sweep faces -z, back toward the hero, from z 300 at height 20.
        sweep.transform.rotation = Quaternion.Euler(0, 180, 0);
        sweep.Add<Rigidbody>();
        sweep.Add<particleObjT>();
        // Twelve wave triggers named 100 to 1200, one every 100 units on the hero's line, each a
        // cube of side 3.
        for (int z = 100; z <= 1200; z += 100) Trigger(z.ToString(), null, new Vector3(7, 1.35f, z), 3);
        GameObject treasure = Make.Model("treasure", null, new Vector3(2, 1, 40));
        treasure.layer = 11;
        treasure.Add<SphereCollider>();
        treasure.Add<treasureT>(t => t.co = coin);
        GameObject endsObj = Make.Obj("ends"), posts = Make.Obj("checkPosts");
        var ends = new GameObject[4];
        var cp = new GameObject[21];
        for (int i = 0; i < 4; i++)
        {
            ends[i] = Make.Model("end" + (i + 1), endsObj, new Vector3(-2, 0, 300 * i + 330)).Inactive();
            // Each checkpoint lies 10 units before its end object: for i = 1 the checkpoint is at
            // z 620 and end2 at z 630.
            cp[i + 1] = Trigger("checkPostEnd", posts, new Vector3(7, 1.35f, 300 * i + 320), 3).Inactive();
        }
        // Index 0 stays null and indexes 1 to 4 hold the four checkpoints; every index from 5 to
        // 20 points at the fourth checkpoint object.
        for (int l = 5; l < cp.Length; l++) cp[l] = cp[4];
        posts.Add<checkPostT>(c => c.cp = cp);

        // the controller with the spawner, and its menus
        GameObject ctrl = Make.Obj("controller");
        ctrl.Add<AudioSource>();
        var k = ctrl.Add<controllerT>(c =>
        {
            c.titleBG = true; c.bgTitle = Make.Blank(); c.sndOn = new GUIStyle { name = "sndOn" }; c.sndOff = new GUIStyle { name = "sndOff" };
            c.button = c.dieSnd = snd; c.end = endsObj;
        });
        (k.bg = Make.Obj("bg")).Add<Image>();
        (k.btnBg, k.playBtn, k.resBtn, k.retBtn, k.nxtBtn) = Make.Menu(null, k.playF, k.resumeF, k.retryF, k.nextF);
        Make.Button("sndBtn", null, k.sndF);
        ctrl.Add<DistrubuterT>(d =>
        {
            d.jetStartPos = start; d.tank = Tank("tank"); d.bofors = Tank("bofors"); d.jetPattern = jetPattern;
            d.jet = Plane("jet", null, Vector3.zero, false).Prefab(); d.airBus = Plane("airbus", null, Vector3.zero, true).Prefab();
            d.endObjs = ends; d.particleObj = sweep;
        });
    }
}
