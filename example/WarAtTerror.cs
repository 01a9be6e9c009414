// The waratterror scene: the plane shooter. The plane (hero) flies low over the ground (the x-z
// plane, y 0) toward -z; the camera looks straight down from 3.5 above it, its up along +z, so that
// moving along its own -up (cammW) it advances with the plane. Bases lie on the plane's path;
// dollarsTarget (where the coins fly, by the score) and the eraser (past the top edge of the view,
// behind the plane) ride with the camera. The menu is a UI canvas wired to controllerW.
using UnityEngine;
using UnityEngine.UI;

[Scene("waratterror")]
static class WarAtTerror
{
    public static void Build()
    {
        Make.Obj("ChartboostExample").Add<ChartboostExample>();
        Make.Obj("interScene").Add<interSceneW>(s => s.scene = 1);

        // prefabs
        GameObject bullet = Make.Model("bltHero").Prefab();
        bullet.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.1f; });
        bullet.Add<Rigidbody>(r => r.isKinematic = true);
        bullet.Add<bltHeroW>();
        GameObject explosion = Make.Obj("explosion").Prefab();
        explosion.Add<ParticleEmitter>();
        explosion.Add<AudioSource>();
        GameObject mark = Make.Model("mark").Prefab();
        GameObject plus = Make.Model("coin2points").Prefab();
        GameObject coin = Make.Model("coin").Prefab();
        coin.Add<Rigidbody>(r => r.useGravity = false);
        coin.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.1f; c.enabled = false; });
        coin.Add<coinsW>(c => c.coin2points = plus);

        GameObject hero = Make.Model("hero", null, new Vector3(0, 1, 0));
        hero.transform.rotation = Quaternion.Euler(0, 180, 0);
        hero.Add<SphereCollider>(c => c.radius = 0.3f);
        hero.Add<heroW>(h => { h.spd = 2; h.bltHero = bullet; });

        GameObject cam = Make.Camera("camera", new Vector3(0, 4.5f, -1.5f), new Vector3(90, 0, 0));
        cam.Add<Rigidbody>(r => { r.isKinematic = true; r.useGravity = false; });
        cam.Add<cammW>();
        GameObject target = Make.Obj("dollarsTarget", cam, cam.transform.position + new Vector3(-3.5f, -4.5f, 2.5f));
        target.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.2f; });
        GameObject eraser = Make.Obj("eraser", cam, cam.transform.position + new Vector3(0, -4.5f, 4));
        eraser.Add<BoxCollider>(c => { c.isTrigger = true; c.size = new Vector3(10, 1, 1); });

        for (int i = 1; i <= 6; i++)
        {
            GameObject b = Make.Model("base" + i, null, new Vector3(i % 2 == 0 ? 1.2f : -1.2f, 0, -2 - 4 * i));
            b.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.5f; });
            b.Add<AudioSource>();
            b.Add<baseW>(w => { w.explode = explosion; w.mark = mark; w.coins = coin; });
        }
        // a villain's shot from the first base toward the plane's path
        GameObject vil = Make.Model("bltVil", null, new Vector3(-1.2f, 0.5f, -6));
        vil.Add<SphereCollider>(c => { c.isTrigger = true; c.radius = 0.1f; });
        vil.Add<Rigidbody>(r => r.useGravity = false);
        vil.Add<bltVilW>(v => v.spd = 3);

        GameObject win = Make.Picture("win100", null, new Rect(250, 200, 300, 200));
        win.GetComponent<GUITexture>().enabled = false;
        win.Add<win100>(w => w.enabled = false);

        GameObject gui = Make.Obj("gui");
        gui.Add<Canvas>();
        GameObject controller = Make.Obj("controller");
        controller.Add<AudioSource>();
        var ctl = controller.Add<controllerW>(c =>
        {
            c.titleBG = true;
            c.bgTitle = Make.Blank();
            c.sndOn = new GUIStyle { name = "sndOn" };
            c.sndOff = new GUIStyle { name = "sndOff" };
            c.button = Make.Sound("button").Prefab();
        });
        // the menu waits hidden until controllerW.Start shows what it needs
        ctl.bg = Make.Obj("bg", gui).Inactive();
        ctl.bg.Add<Image>();
        (ctl.btnBg, ctl.playBtn, ctl.resBtn, ctl.retBtn, ctl.nxtBtn) = Make.Menu(gui, ctl.playF, ctl.resumeF, ctl.retryF, ctl.nextF);
        Make.Button("sndBtn", gui, ctl.sndF);
        Make.Text("pointsNo", gui, "0").Add<points>();
    }
}
