// The shootingball scene: the bubble shooter. The field lies on the plane y = -6 (x across, z away
// from the shooter), seen from above by the camera. The controller object holds controllerB and
// DistrubuterB, which lays the grid of cells and coloured balls under ballsP when the hero starts.
// The ball prefabs (red, green, blue, yellow and the bird, tag k) are on layer 8; the grid cell
// has no collider. Contacts (preview and loaded ball, coins and collector, the field and the bottom
// collider, the eraser and colliderApplier) and the leaves' animation event endFall are the host's.
using UnityEngine;
using UnityEngine.UI;

[Scene("shootingball")]
static class ShootingBall
{
    static GameObject Ball(string name, string mesh, string tag, Vector3? pos = null)
    {
        GameObject go = Make.Model(name, null, pos, mesh);
        go.tag = tag;
        go.layer = 8;
        go.Add<SphereCollider>(c => { c.radius = 0.5f; c.isTrigger = true; });
        go.Add<Rigidbody>(r => { r.isKinematic = true; r.useGravity = false; });
        return go;
    }

    static GameObject Trigger(string name, Vector3 pos, Vector3 size)
    {
        GameObject go = Make.Obj(name, null, pos);
        go.Add<BoxCollider>(c => { c.size = size; c.isTrigger = true; });
        return go;
    }

    public static void Build()
    {
        Make.Obj("ChartboostExample").Add<ChartboostExample>();
        Make.Obj("interScene").Add<interSceneB>(i => i.scene = 1);
        GameObject cam = Make.Camera("Main Camera", new Vector3(5, 4, 2.2f), new Vector3(90, 0, 0));

        // balls: the four colours for the grid and the launcher, and the bird only in the grid
        GameObject red = Ball("red", "redP", "r").Prefab(), green = Ball("green", "greenP", "g").Prefab();
        GameObject blue = Ball("blue", "blueP", "b").Prefab(), yellow = Ball("yellow", "yellowP", "y").Prefab();
        GameObject bird = Ball("bird", "birdP", "k").Prefab();
        GameObject cell = Make.Obj("grid").Prefab();
        GameObject star = Make.Model("star").Prefab();
        Make.Obj("gridDef", null, new Vector3(-5, -6, 0));
        Make.Obj("ballsP").Add<ballsB>(b => b.enabled = false);
        Make.Obj("p1");
        Make.Sound("hitSameFall");
        Make.Sound("hitOtherFall");

        GameObject controller = Make.Obj("controller", null, new Vector3(5, -6, -1));
        controller.Add<AudioSource>();
        var c = controller.Add<controllerB>();
        controller.Add<DistrubuterB>(d =>
        {
            d.balls = new[] { red, green, blue, yellow, bird };
            d.ballsNew = new[] { red, green, blue, yellow };
            d.grid = cell; d.star = star; d.starStartPos = new Vector3(5, -5, 0);
        });
        c.titleBG = true;
        c.buttonSnd = Make.Sound("buttonSnd").Prefab();

        c.hero = Make.Obj("hero", null, new Vector3(5, -6, -1));
        c.hero.Add<heroB>();
        GameObject cannon = Make.Model("cannon", null, new Vector3(5, -6, -1));
        cannon.transform.rotation = Quaternion.Euler(270, 180, 0);
        cannon.Add<Animation>();
        cannon.Add<cannonB>();
        Make.Obj("initialBallPos", null, new Vector3(5, -6, -1));
        Make.Obj("beforeBallPos", null, new Vector3(4.2f, -6, -1.5f));
        GameObject loaded = Ball("initialBall", "redP", "r", new Vector3(5, -6, -1));
        loaded.GetComponent<SphereCollider>().radius = 0.4f;
        loaded.Add<initialBallB>();

        GameObject coins = Make.Model("coins", null, new Vector3(-5, -6, -5), "coin");
        coins.Add<Rigidbody>(r => r.useGravity = false);
        coins.Add<SphereCollider>(s => { s.isTrigger = true; s.enabled = false; });
        coins.Add<coinsB>(k => { k.enabled = false; k.coinSnd = Make.Sound("coinSnd").Prefab(); k.coin2poinstSnd = Make.Sound("coin2pointsSnd").Prefab(); });
        Trigger("coinsCollector", new Vector3(9.5f, -6, 5), Vector3.one);

        GameObject eraser = Trigger("eraser", new Vector3(5, -6, -3), new Vector3(12, 1, 1));
        eraser.Add<Rigidbody>(r => r.useGravity = false);
        eraser.Add<eraserB>(e => { e.spd = 20; e.mat = new Material { name = "eraser" }; e.eraserSnd = Make.Sound("eraserSnd").Prefab(); e.loseSnd = Make.Sound("loseSnd").Prefab(); });
        Trigger("colliderApplier", new Vector3(5, -6, 12), new Vector3(12, 1, 1)).Add<colliderApplierB>();
        Trigger("colliderApplierBtm", new Vector3(5, -6, 0), new Vector3(12, 1, 1)).Add<colliderApplierBtmB>();

        // the title: backgrounds (one shown at random), the play house with the level bird, the
        // clock bird, the big bird and the leaves that fall when Play is pressed
        c.bgRnd = new GameObject[3];
        for (int i = 0; i < 3; i++) c.bgRnd[i] = Make.Model("bg" + (i + 1), null, new Vector3(5, -8, 2)).Inactive();
        c.playHouse = Make.Model("playHouse", null, new Vector3(5, -5, 2));
        var marks = new GameObject[6];
        for (int i = 0; i < 6; i++) marks[i] = Make.Obj("sceneNPos" + i, c.playHouse, new Vector3(3 + i * 0.8f, -5, 1 + i * 0.5f));
        Make.Model("levelBird", c.playHouse, new Vector3(3, -5, 1)).Add<birdFly2SceneNoB>(b => { b.cam = cam; b.sceneNPos = marks; });
        c.clockBird = Make.Model("clockBird", null, new Vector3(1, -5, 3));
        c.clockBird.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        c.clockBird.Add<clockBirdB>(b => b.clockBirdSnd = Make.Sound("clockBirdSnd").Prefab());
        Make.Model("bigBird", null, new Vector3(9, -5, -0.5f)).Add<birdBigB>();
        string[] leaves = { "fallingLfsL_Trig", "fallingLfsR", "fallingLfsL_top", "fallingLfsR_top" };
        c.leafsFall = new GameObject[leaves.Length];
        for (int i = 0; i < leaves.Length; i++)
        {
            c.leafsFall[i] = Make.Model(leaves[i], null, new Vector3(i % 2 == 0 ? 1 : 9, -4, 4));
            c.leafsFall[i].Add<Animation>();
            c.leafsFall[i].Add<fallingLfsB>(l => l.iamtop = i >= 2);
        }

        GameObject gui = Make.Obj("gui");
        gui.Add<Canvas>();
        c.dimmer = Make.Obj("dimmer", gui);
        c.dimmer.Add<Image>();
        Make.Text("pointsNo", gui, "0").Add<points>();
        // the menu is held hidden; controllerB.Start shows Play on the first level
        (c.btnBg, c.playBtn, c.resBtn, c.retBtn, c.nxtBtn) = Make.Menu(gui, () => { c.playF(); c.BeginGameTrig(); }, c.resumeF, c.retryF, c.nextF);
        Make.Button("sndBtn", gui, c.sndF);
        GameObject win = Make.Picture("win100", gui, new Rect(300, 250, 200, 100));
        win.GetComponent<GUITexture>().enabled = false;
        win.Add<win100>(w => w.enabled = false);
    }
}
