// Plays the engine's part: builds in code, as a scene would hold them, the platform level's objects
// that the scripts look up. The example and the tests both build their scenes with it.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Level
{
    // Layers: the ground and walls, and the enemies that a head hit on a stone or box kills.
    public const int Ground = 8, Enemies = 10;

    public static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, parent == null ? 1.2f : parent.position.z);
        return g;
    }

    public static BoxCollider Box(GameObject g, float sx, float sy, bool trigger = false)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(sx, sy, 1);
        box.isTrigger = trigger;
        return box;
    }

    public static Rigidbody Body(GameObject g, bool kinematic)
    {
        Rigidbody body = g.AddComponent<Rigidbody>();
        body.isKinematic = kinematic;
        return body;
    }

    public static GameObject Solid(string name, float x, float y, float sx, float sy, Transform parent = null)
    {
        GameObject g = Make(name, x, y, parent);
        g.layer = Ground;
        Box(g, sx, sy);
        return g;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, 0, 0, parent).AddComponent<Text>();
    }

    // The camera, and under it the canvas with Menuha, the interface, the HUD and the menus.
    public static Menuha Hud()
    {
        GameObject cam = Make("Main Camera", 0, 2, null, "MainCamera");
        cam.transform.position = new Vector3(0, 2, -8);
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        cam.AddComponent<perezapuskUrovna>().enabled = false;

        GameObject canvas = Make("Canvas", 0, 2, cam.transform);
        canvas.transform.localPosition = new Vector3(0, 0, 2);
        Menuha menu = canvas.AddComponent<Menuha>();
        Transform ui = Make("interface", 0, 2, canvas.transform).transform;
        Transform coins = Make("coins", 0, 2, ui).transform;
        Label("c1", coins);
        Label("c2", coins);
        Transform hearts = Make("Jizni", 0, 2, ui).transform;
        for (int i = 0; i < 3; i++) Make("heart" + i, 0, 2, hearts);
        Make("A", 0, 2, ui).AddComponent<EventTrigger>();
        GameObject b = Make("B", 0, 2, ui);
        b.AddComponent<Image>();
        b.AddComponent<EventTrigger>();
        // The touch arrows: ">" straight ahead of the camera (the screen centre), "<" one unit left.
        Transform arrows = Make("strelki", 0, 2, ui).transform;
        Box(Make(">", 0, 2, arrows), 0.5f, 0.5f, true);
        Box(Make("<", -1, 2, arrows), 0.5f, 0.5f, true);

        GameObject win = Make("viigrash", 0, 2, canvas.transform);
        Label("Vig1", win.transform);
        Label("Vig2", win.transform);
        menu.menuViigrash = win;
        menu.menuProigrish = Make("proigrish", 0, 2, canvas.transform);
        menu.menuPausi = Make("pauza", 0, 2, canvas.transform);
        menu.menuPausi.SetActive(false);
        menu.menuInterfeisa = ui.gameObject;
        return menu;
    }

    // The AngryBob player with its star, kept under the inactive parent of prefabs.
    public static GoGoBob Bob(Transform prefabs)
    {
        GameObject bob = Make("AngryBob", 0, 0.5f, prefabs, "Player");
        Body(bob, false).constraints = RigidbodyConstraints.FreezePositionZ;
        Box(bob, 0.8f, 1);
        bob.AddComponent<Animator>();
        GoGoBob script = bob.AddComponent<GoGoBob>();
        Make("luch", 0, 0.1f, bob.transform);
        // The model faces its local z, which the spawn rotation turns to +x.
        script.zvezdaPos = Make("zvezdaPos", 0, 0.5f, bob.transform).transform;
        script.zvezdaPos.localPosition = new Vector3(0, 0, 0.7f);
        script.vzriv = Make("vzriv", 0, 0.5f, bob.transform).transform;
        script.vzriv2 = Make("vzriv2", 0, 0.5f, bob.transform).transform;
        script.vzriv.gameObject.SetActive(false);
        script.vzriv2.gameObject.SetActive(false);
        script.effectPrijka = bob.AddComponent<ParticleSystem>();
        script.noBonus = script.maska_vpered_reverse = 1 << Ground;
        script.maska = 1 << Enemies;

        GameObject star = Make("zvezda", 0, 0, prefabs);
        Body(star, false).useGravity = false;
        Box(star, 0.3f, 0.3f).enabled = false;
        star.AddComponent<zvezda>();
        script.snarad_zvezda = star.transform;
        return script;
    }

    // Struktura with save_optimisations and a checkpoint at each x, each with its section (child 0)
    // and spawn point (child 1); the checkpoints are named by their numbers.
    public static save_optimisations Struktura(GoGoBob prefab, params float[] xs)
    {
        GameObject struktura = Make("Struktura", 0, 0);
        save_optimisations save = struktura.AddComponent<save_optimisations>();
        save.bob = prefab.transform;
        save.checkpointi = new Transform[xs.Length];
        for (int i = 0; i < xs.Length; i++)
        {
            GameObject point = Make(i.ToString(), xs[i], 0.5f, struktura.transform, "checkpoint");
            Box(point, 1, 1, true);
            Make("section", xs[i], 0, point.transform);
            Make("spawn", xs[i], 0.5f, point.transform);
            save.checkpointi[i] = point.transform;
        }
        return save;
    }

    // A box to break from below: its model, five pieces (four of them bodies), and the burger and
    // the other prize, hidden inside.
    public static korobka Korobka(float x, float y)
    {
        GameObject box = Make("korobka", x, y, null, "korobka");
        Box(box, 1, 1);
        korobka script = box.AddComponent<korobka>();
        script.enabled = false;
        Make("model", x, y, box.transform);
        GameObject pieces = Make("pieces", x, y, box.transform);
        for (int i = 0; i < 5; i++)
        {
            GameObject piece = Make("piece" + i, x, y, pieces.transform);
            if (i < 4) Body(piece, true);
        }
        Box(Make("burger", x, y, box.transform, "burger"), 0.4f, 0.4f, true).gameObject.SetActive(false);
        Make("prize", x, y, box.transform).SetActive(false);
        return script;
    }

    public static Transform Prefabs()
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        return prefabs.transform;
    }

    // A snail walking right on the ground: body, model, and the shell (0), spikes (1) and two parts.
    public static ulitka Snail(float x)
    {
        GameObject snail = Make("ulitka", x, 0.5f, null, "ulitka");
        Body(snail, false).constraints = RigidbodyConstraints.FreezeAll;
        Box(snail, 1, 1);
        ulitka script = snail.AddComponent<ulitka>();
        script.maskaa = 1 << Ground;
        GameObject model = Make("model", x, 0.5f, snail.transform);
        model.AddComponent<Animator>();
        Box(Make("pancer", x, 1.1f, model.transform, "ul_pancer"), 0.8f, 0.2f, true);
        Box(Make("shipi", x + 0.6f, 0.5f, model.transform, "ul_shipi"), 0.2f, 0.6f, true).gameObject.layer = Enemies;
        Make("glaza", x, 0.5f, model.transform);
        Make("rojki", x, 0.5f, model.transform);
        return script;
    }
}
