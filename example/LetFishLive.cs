// The letfishlive scene: save the fish from the shark. The tank is seen from the side: the camera
// (cam, x -10) looks along +x at the fish plane (x -4, y -14..2, z -30..4); the shark swims at
// x -5 and the fungus grows on the glass at x -5.5. The net chases the pointer (follow); a fish in
// the net at the surface (fishSurrender) leaves the tank with it and is saved in the room of the
// background (hhNRoom, under bgN). Contacts are the host's; effects and sounds are blank prefabs.
// guiF lays its tool button out at GUI y 800, below this 800 x 600 screen: `mouse 650 -250` hits it.
using UnityEngine;
using UnityEngine.UI;

[Scene("letfishlive")]
static class LetFishLive
{
    /// <summary>
    /// Each call makes a new sound object and marks it a prefab, so every field gets its own one.
    /// </summary>
    static GameObject Fx(string name) { return Make.Sound(name).Prefab(); }

    static GameObject Box(string name, GameObject parent, Vector3 pos, Vector3 size, string tag = null)
    {
        GameObject go = Make.Obj(name, parent, pos, tag);
        go.Add<BoxCollider>(b => { b.size = size; b.isTrigger = true; });
        return go;
    }

    static GUITexture Pic(string name, GameObject parent) { return Make.Picture(name, parent, new Rect()).GetComponent<GUITexture>(); }

    /// <summary>
    /// Fish i starts at z = -2 - 3i, so the nine fish run from z -2 (i = 0) to z -26 (i = 8), all
    /// at x -4 and y -6.
    /// </summary>
    static GameObject Fish(int i, bool onScene, GameObject coin)
    {
        GameObject f = Make.Model("fish" + i, null, new Vector3(-4, -6, -2 - 3 * i));
        f.tag = "allFishes";
        f.Add<Rigidbody>(r => { r.mass = 10; r.drag = 5; r.useGravity = false; });
        f.Add<CapsuleCollider>(c => c.isTrigger = true);
        f.Add<SphereCollider>(c => c.isTrigger = true);
        f.Add<Animation>();
        f.Add<fishesMoveF>(m => { m.onScene = onScene; m.fishNum = i; m.coins = coin; });
        return f;
    }

    public static void Build()
    {
        Make.Obj("interScene").Add<interSceneF>(i => { i.scene = 1; i.bgNo = 1; });
        Make.Obj("ChartboostExample").Add<ChartboostExample>();
        GameObject container = Make.Obj("container");

        // prefabs
        GameObject coin = Make.Model("coin");
        coin.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.3f; });
        coin.Add<coinsF>(c => c.coin2points = Fx("coin2points"));
        // The coin is made a prefab before the treasure is built, and the treasure's script is
        // given the coin.
        coin.Prefab();
        GameObject treasure = Make.Model("treasure");
        treasure.Add<SphereCollider>(c => c.isTrigger = true);
        treasure.Add<treasureF>(t => t.co = coin);
        treasure.Prefab();
        GameObject rod = Make.Model("rod");
        rod.Add<Rigidbody>(r => r.isKinematic = true);
        rod.Add<fishingRodF>();
        // Rope and hook hang 7 and 14 units below the rod; as its children they go into the prefab
        // with it when rod.Prefab runs.
        GameObject rope = Make.Model("rope", rod, new Vector3(0, -7, 0));
        rope.Add<CharacterJoint>();
        rope.Add<ropeF>();
        GameObject hook = Make.Model("hook", rod, new Vector3(0, -14, 0));
        hook.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.3f; });
        GameObject hookSplash = Make.Obj("hookSplash", hook);
        hookSplash.Add<ParticleEmitter>();
        hook.Add<fishRodNailF>(n => { n.parnt = rod; n.parti = hookSplash; });
        rod.Prefab();
        GameObject fungus = Make.Model("fungus");
        fungus.Add<fungusF>();
        fungus.Prefab();
        var fishes = new GameObject[9];
        // These nine prefab copies go to distributerF as its fishes array; nine live fish are made
        // again at the same positions further down.
        for (int i = 0; i < 9; i++) fishes[i] = Fish(i, false, coin).Prefab();

        // the tank
        var bg = new GameObject[9];
        var hR = new GameObject[25];
        // Backgrounds 1 to 8 start inactive; each holds its own room box, and background i owns
        // the hR entries 3i - 2 to 3i.
        for (int i = 1; i <= 8; i++)
        {
            bg[i] = Make.Model("bg" + i, null, Vector3.zero).Inactive();
            // As a child of an inactive background, a room box is active only while its background
            // is.
            Box("hh" + i + "Room", bg[i], new Vector3(-4, 0.5f, 2), new Vector3(1, 2, 2), "hhRooms");
            // z = 8 - 12 * (k - 3i + 2) gives the same three slots for every background: for i =
            // 1, k = 1, 2 and 3 land at z 8, -4 and -16.
            for (int k = 3 * i - 2; k <= 3 * i; k++) hR[k] = Make.Model("hR" + k, null, new Vector3(-6, -12, 8 - 12 * (k - 3 * i + 2))).Inactive();
        }
        // The walls close the fish plane: top at y 3, bottom at y -14, sides at z 3.5 and -29; the
        // 36-long boxes centred on z -13 span z -31 to 5.
        Box("wallU", null, new Vector3(-4, 3, -13), new Vector3(2, 1, 36));
        Box("wallD", null, new Vector3(-4, -14, -13), new Vector3(2, 1, 36));
        Box("wallL", null, new Vector3(-4, -6, 3.5f), new Vector3(2, 18, 1));
        Box("wallR", null, new Vector3(-4, -6, -29), new Vector3(2, 18, 1));
        // backNet sits at x -6.5, between the camera at x -10 and the fish plane at x -4.
        Box("backNet", null, new Vector3(-6.5f, -6, -13), new Vector3(1, 18, 36));
        // The surrender zone is a thin layer at y 0.5, at the top of the tank, covering z -28 to
        // 2.
        Box("fishSurrender", null, new Vector3(-4, 0.5f, -13), new Vector3(2, 1, 30));
        // The fourth argument of Make.Model names the placeholder mesh, so fungusOld gets the
        // fungus mesh name but no tag.
        Make.Model("fungusOld", container, new Vector3(-5.4f, -12, -10), "fungus").Add<fungusVanishF>();
        Make.Obj("fungusCreator").Add<fungusCreatorF>(f => { f.fungus = fungus; f.startW = -28; f.endW = 2; });
        Make.Obj("bubbles", null, new Vector3(-1.5f, -9, -18)).Add<ParticleEmitter>().gameObject.Add<bubblesF>();
        Make.Obj("wave4light", null, new Vector3(-3, 2, -13)).Add<Light>().gameObject.Add<wave4lighF>();
        for (int i = 0; i < 9; i++) Fish(i, true, coin);

        GameObject jumbling = Make.Obj("jumbling", null, new Vector3(-3, -5, -12));
        jumbling.Add<jumblingF>(j => j.newTar = Make.Obj("newTar", null, new Vector3(-3, -5, -20)));

        GameObject shark = Make.Model("shark", null, new Vector3(-5, -6, -14));
        shark.Add<Rigidbody>(r => r.isKinematic = true);
        shark.Add<CapsuleCollider>(k => k.isTrigger = true);
        shark.Add<Animation>();
        // The nose is a child placed at world z -12.5, 1.5 units ahead of the shark's body at z
        // -14.
        GameObject nose = Make.Obj("sharkNose", shark, new Vector3(-5, -6, -12.5f));
        nose.Add<CapsuleCollider>(k => k.isTrigger = true);
        nose.Add<sharkNoseF>(n => { n.blood4mfishes = Fx("blood"); n.gulpSnd = Fx("gulpSnd"); n.netTear = Fx("netTear"); n.bub = Fx("bub"); });
        // The ParticleEmitter is added to the shark itself inside the lambda, and that component
        // becomes bubblesSahark.
        shark.Add<sharkF>(s => { s.sharkNose = nose; s.sndSharkJump = Fx("sndSharkJump"); s.bubblesSahark = shark.Add<ParticleEmitter>(); });

        GameObject net = Make.Model("fishnet");
        net.Add<Rigidbody>(r => r.isKinematic = true);
        net.Add<Animation>();
        net.Add<netF>(n => { n.xx = -4; n.bubbles = Fx("netBubbles"); });
        // strive is a trigger sphere of radius 0.8 that the net carries as its child.
        Make.Obj("strive", net).Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.8f; });
        GameObject follow = Make.Obj("follow", null, new Vector3(-4, -5, -10));
        follow.Add<SphereCollider>(c => c.isTrigger = true);
        follow.Add<Rigidbody>(r => r.isKinematic = true);
        follow.Add<followF>(f => { f.coinHit = Fx("coinHit"); f.tresHit = Fx("tresHit"); f.bub = Fx("followBub"); });
        Make.Model("sponge", null, new Vector3(-5.5f, -5, -10)).Add<spongeF>();

        // Euler (0, 90, 0) turns the camera's forward from +z to +x, so from x -10 it faces the
        // tank.
        GameObject cam = Make.Camera("cam", new Vector3(-10, -5, -10), new Vector3(0, 90, 0));
        // camF is given the net as its target, not the follow object, with smooth set to 3.
        cam.Add<camF>(c => { c.tar = net; c.smooth = 3; });
        GameObject dollars = Make.Obj("dollarsTarget", cam);
        // Set after parenting as a local position, so the dollars target moves with the camera,
        // 3.5 right, 2.5 up and 5.5 ahead of it.
        dollars.transform.localPosition = new Vector3(3.5f, 2.5f, 5.5f);
        dollars.Add<SphereCollider>(c => c.isTrigger = true);

        GameObject ctr = Make.Obj("controller");
        ctr.Add<AudioSource>();
        var c = ctr.Add<controllerF>(x => { x.titleBG = true; x.bg = bg; x.hR = hR; x.button = Fx("btnClick"); });
        ctr.Add<distributerF>(d => { d.rodIntervels = 4; d.fishes = fishes; d.rod = rod; d.coins = coin; d.tres = treasure; });

        // the screen: score, menus, hints, the health bar, the pickers
        GameObject canvas = Make.Obj("Canvas");
        canvas.Add<Canvas>();
        canvas.Add<gotoBank>();
        Make.Text("pointsNo", canvas, "0").Add<points>();
        c.bgB = Make.Obj("bgB", canvas).Inactive();
        c.bgB.Add<Image>();
        (c.btnBg, c.playBtn, c.resBtn, c.retBtn, c.nxtBtn) = Make.Menu(canvas, c.playF, c.resumeF, c.retryF, c.nextF);
        Make.Text("msg1", canvas, "Catch a fish with the net and lift it out of the water");
        Make.Text("msg2", canvas, "Wipe the fungus off the glass with the sponge");
        Make.Obj("lifeNo").Add<GUIText>().gameObject.Add<currentNoF>();
        GameObject win = Make.Picture("win100", null, new Rect(300, 250, 200, 100));
        // Both the picture and its win100 script start disabled, so the win picture is hidden
        // while its object stays active.
        win.GetComponent<GUITexture>().enabled = false;
        win.Add<win100>(w => w.enabled = false);

        GameObject gui = Make.Obj("gui");
        // guiF gets its health pictures as children of gui, four named styles and two sound
        // prefabs.
        var g = gui.Add<guiF>(x =>
        {
            x.healthOut = Pic("healthOut", gui);
            x.healthIn = Pic("healthIn", gui);
            x.sndOn = new GUIStyle { name = "sndOn" };
            x.sndOff = new GUIStyle { name = "sndOff" };
            x.withSponge = new GUIStyle { name = "withSponge" };
            x.withoutSponge = new GUIStyle { name = "withoutSponge" };
            x.r = 8;
            x.savedFishSnd = Fx("savedFishSnd");
            x.btnSnd = Fx("btnSnd");
        });
        // Inside the lambda t.gameObject is scrollerTank, so the strip and the eight tank pictures
        // become its children and are hidden with it.
        g.scrollerTank = Make.Obj("scrollerTank").Inactive();
        g.scrollerTank.Add<scrolltankF>(t =>
        {
            t.bg = Pic("tankStrip", t.gameObject);
            t.t1 = Pic("tank1", t.gameObject); t.t2 = Pic("tank2", t.gameObject); t.t3 = Pic("tank3", t.gameObject); t.t4 = Pic("tank4", t.gameObject);
            t.t5 = Pic("tank5", t.gameObject); t.t6 = Pic("tank6", t.gameObject); t.t7 = Pic("tank7", t.gameObject); t.t8 = Pic("tank8", t.gameObject);
            t.newTank = Fx("newTankSnd");
        });
        g.scrollerFishes = Make.Obj("scrollerFishes").Inactive();
        // The fish picker is built the same way, with seven pictures, and also starts inactive.
        g.scrollerFishes.Add<scrollfishF>(f =>
        {
            f.bg = Pic("fishStrip", f.gameObject);
            f.a1 = Pic("pickFish1", f.gameObject); f.a2 = Pic("pickFish2", f.gameObject); f.a3 = Pic("pickFish3", f.gameObject);
            f.a4 = Pic("pickFish4", f.gameObject); f.a5 = Pic("pickFish5", f.gameObject); f.a6 = Pic("pickFish6", f.gameObject);
            f.a7 = Pic("pickFish7", f.gameObject);
            f.newFishSnd = Fx("newFishSnd");
        });
        Make.Button("fishBtn", canvas, g.guiFishF);
        Make.Button("tankBtn", canvas, g.newTankF);
        Make.Button("closeScroller", canvas, g.closeScroller);
    }
}
