using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty engine and the scripts' static state of a new game.
public abstract class Play
{
    protected Play()
    {
        Engine.Reset();
        GoGoBob.ostalosHP = 3;
        GoGoBob.zvezdochki = 0;
        GoGoBob.coins = 0;
        save_optimisations.nomerPoint = 0;
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static Text Label(string name, int child = -1)
    {
        Transform t = Find(name).transform;
        return (child < 0 ? t : t.GetChild(child)).GetComponent<Text>();
    }

    // The HUD and a player at x on a long ground, started as the level's first frame does.
    protected static GoGoBob Platform(float x = 0)
    {
        Level.Hud();
        GoGoBob prefab = Level.Bob(Level.Prefabs());
        Level.Solid("ground", 0, -0.5f, 60, 1);
        GoGoBob bob = Object.Instantiate(prefab, new Vector3(x, 0.5f, 1.2f), Quaternion.Euler(0, 90, 0));
        Engine.Frame();
        return bob;
    }

    protected static GameObject Pickup(string tag, float x, float y = 0.5f)
    {
        return Level.Box(Level.Make(tag, x, y, null, tag), 0.4f, 0.4f, true).gameObject;
    }

    protected static bool[] Hearts()
    {
        Transform h = Find("Jizni").transform;
        return new[] { h.GetChild(0).gameObject.activeSelf, h.GetChild(1).gameObject.activeSelf, h.GetChild(2).gameObject.activeSelf };
    }
}
