// The squaremaze scene: the hero walks a maze of square rooms; doors open at a touch (or by the
// healer), lightning, mud and the fan make it fall, and `winer` is the goal. The start room runs
// along z with a wall `frame` 5 units ahead either way; its side walls (x = ±4) hold the doors, the
// goal room lies east, the mud west. distributeS scatters maze pieces on the `pos` markers.
using UnityEngine;
using UnityEngine.UI;

[Scene("squaremaze")]
static class SquareMaze
{
    static GameObject Trigger(string name, Vector3 pos, Vector3 size, string tag = null)
    {
        GameObject go = Make.Model(name, null, pos);
        if (tag != null) go.tag = tag;
        go.Add<BoxCollider>(c => { c.size = size; c.isTrigger = true; });
        return go;
    }

    static GameObject Frame(Vector3 pos, Vector3 size, GameObject parent = null)
    {
        GameObject go = Make.Model("frame", parent, pos);
        go.Add<BoxCollider>(c => c.size = size);
        return go;
    }

    /// <summary>A door in a wall along z, with its frame posts on either side.</summary>
    static void Door(Vector3 pos)
    {
        GameObject door = Trigger("door", pos, new Vector3(0.2f, 2, 1.6f), "door");
        door.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
        door.Add<Rigidbody>(r => r.isKinematic = true);
        door.Add<doorS>();
        Frame(pos + new Vector3(0, 1.3f, 1.2f), new Vector3(0.3f, 2.6f, 0.3f));
        Frame(pos + new Vector3(0, 1.3f, -1.2f), new Vector3(0.3f, 2.6f, 0.3f));
    }

    public static void Build()
    {
        Make.Obj("interScene").Add<interSceneS>(i => { i.scene = 1; i.sceneName = "squaremaze"; });
        Make.Obj("ChartboostExample").Add<ChartboostExample>();

        // the hero, with its camera aim and ragdoll bones
        GameObject hero = Make.Model("hero", null, Vector3.zero);
        hero.Add<CapsuleCollider>(c => { c.radius = 0.4f; c.height = 1.8f; c.center = new Vector3(0, 0.9f, 0); });
        hero.Add<Rigidbody>(r => { r.useGravity = false; r.angularDrag = 10; });
        hero.Add<Animation>();
        hero.Add<AudioSource>(a => a.loop = true);
        GameObject camAim = Make.Obj("camAim", hero, new Vector3(0, 1.5f, 0.5f));
        string[] bones = { "hips", "spine", "head" };
        for (int i = 0; i < bones.Length; i++)
        {
            int iam = i;
            Make.Obj(bones[i], hero, new Vector3(0, 0.9f + 0.4f * i, 0)).Add<raggDollS>(r => { r.iam = iam; r.hero = hero; });
        }

        GameObject cam1 = Make.Camera("cam1", new Vector3(0, 2, -3), new Vector3(25, 0, 0));
        cam1.Add<SmoothFollowS>();
        cam1.Add<lookAtS>(l => { l.target = hero.transform; l.aim = camAim; l.enabled = false; });

        // UI: the menus, the sound button and the score
        GameObject canvas = Make.Obj("Canvas");
        canvas.Add<Canvas>();
        canvas.Add<gotoBank>();
        GameObject controller = Make.Obj("controller");
        controller.Add<AudioSource>(a => a.loop = true);
        var c = controller.Add<controllerS>();
        c.titleBG = true;
        c.bgTitle = Make.Blank();
        c.sndOn = new GUIStyle { name = "sndOn" };
        c.sndOff = new GUIStyle { name = "sndOff" };
        c.button = Make.Sound("button").Prefab();
        // the menus start hidden; controllerS.Start shows the title on level 1
        c.bg = Make.Obj("bg", canvas).Inactive();
        c.bg.Add<Image>();
        (c.btnBg, c.playBtn, c.resBtn, c.retBtn, c.nxtBtn) = Make.Menu(canvas, c.playF, c.resumeF, c.retryF, c.nextF);
        Make.Button("sndBtn", canvas, c.sndF);
        GameObject pointsNo = Make.Text("pointsNo", canvas, "0");
        pointsNo.Add<points>();
        Make.Picture("win100", null, new Rect(300, 250, 200, 100)).Add<win100>(w => w.enabled = false)
            .GetComponent<GUITexture>().enabled = false;

        var h = hero.Add<heroS>();
        h.ro = new int[6];
        h.points = pointsNo;
        h.winSnd = Make.Sound("winSnd").Prefab();
        h.loseSnd = Make.Sound("loseSnd").Prefab();
        h.doorOpenSnd = Make.Sound("doorOpenSnd").Prefab();
        h.healingSnd = Make.Sound("healingSnd").Prefab();
        h.mudSnd = Make.Sound("mudSnd").Prefab();
        h.shockSnd = Make.Sound("shockSnd").Prefab();
        h.doorOpenMany = Make.Sound("doorOpenMany").Prefab();
        h.coinsSnd = Make.Sound("coinSnd").Prefab();

        // the start room: walls ahead and behind, doors in the side walls, one more door further on
        Frame(new Vector3(0, 1.3f, 5), new Vector3(2.6f, 2.6f, 0.2f));
        Frame(new Vector3(0, 1.3f, -5), new Vector3(2.6f, 2.6f, 0.2f));
        Door(new Vector3(4, 0, 0));
        Door(new Vector3(-4, 0, 0));
        Door(new Vector3(4, 0, 10));

        GameObject healer = Make.Model("healer", null, new Vector3(1.5f, 0.5f, 1));
        healer.tag = "healing";
        healer.Add<SphereCollider>(s => { s.radius = 0.5f; s.isTrigger = true; });
        healer.Add<openNearbydoorS>(o =>
        {
            o.waypoints = new GameObject[0];
            o.p1 = Make.Obj("sparkle1", healer).Add<ParticleEmitter>();
            o.p2 = Make.Obj("sparkle2", healer).Add<ParticleEmitter>();
        });

        for (int i = 0; i < 3; i++) Trigger("coin", new Vector3(5.5f + i, 0.5f, 0), new Vector3(0.4f, 0.4f, 0.1f));
        Trigger("winer", new Vector3(9, 0, 0), new Vector3(1, 2, 1));
        Trigger("mudFloor", new Vector3(-7, 0, 0), new Vector3(3, 0.1f, 3));
        Trigger("lightning", new Vector3(-2, 1.5f, -3), new Vector3(0.3f, 3, 0.3f), "lightning");
        GameObject fan = Make.Model("fan", null, new Vector3(-8, 1, 8));
        fan.Add<SphereCollider>(s => { s.radius = 1.5f; s.isTrigger = true; });
        GameObject wing = Make.Model("wing", fan, new Vector3(-8, 1, 8.2f));
        fan.Add<fanS>(f => { f.wing = wing; f.spd = 400; });

        // maze pieces on the pos markers (walls carry a frame), made and hidden by distributeS
        Vector3[] spots = { new Vector3(8, 0, 8), new Vector3(-8, 0, -8), new Vector3(8, 0, -8), new Vector3(0, 0, 14), new Vector3(0, 0, -14), new Vector3(-12, 0, 0) };
        foreach (Vector3 p in spots) Make.Obj("pos", null, p, "pos");
        Make.Obj("collect");
        var pieces = new GameObject[5];
        string[] names = { "wallA", "wallB", "floorTile", "roofLamp", "pillar" };
        for (int i = 0; i < 5; i++)
        {
            pieces[i] = Make.Model(names[i]);
            if (i < 2) Frame(Vector3.zero, new Vector3(2.6f, 2.6f, 0.2f), pieces[i]);
            pieces[i].Prefab();
        }
        Make.Obj("distribute").Add<distributeS>(d => d.prefab = pieces);
    }
}
