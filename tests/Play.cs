using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty engine and the scripts' static state of a new game, and keeps in
// log what the game writes to the console while it runs.
public abstract class Play : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(log);
        Engine.Reset();
        GoGoBob.ostalosHP = 3;
        GoGoBob.zvezdochki = 0;
        GoGoBob.coins = 0;
        save_optimisations.nomerPoint = 0;
        Counter.made = 0;
    }

    public void Dispose() { Console.SetOut(console); }

    // Counts the copies made of a prefab that carries it.
    public class Counter : MonoBehaviour
    {
        public static int made;
        void Awake() { made++; }
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static Text Label(string name, int child = -1)
    {
        Transform t = Find(name).transform;
        return (child < 0 ? t : t.GetChild(child)).GetComponent<Text>();
    }

    // Loads a platform level: the HUD, a long ground, the checkpoints at xs, and what extra adds;
    // the player spawns at checkpoint nomerPoint. Returns the player once the scripts have started.
    protected static GoGoBob Load(float[] xs, Action extra = null)
    {
        Engine.AddScene("Level", () =>
        {
            Level.Hud();
            Level.Struktura(Level.Bob(Level.Prefabs()), xs);
            Level.Solid("ground", 0, -0.5f, 400, 1);
            extra?.Invoke();
        });
        SceneManager.LoadScene(0);
        Engine.Frames(2);
        return Find("AngryBob(Clone)").GetComponent<GoGoBob>();
    }

    protected static GoGoBob Platform(float x = 0) { return Load(new[] { x, x + 30 }); }

    protected static GameObject Pickup(string tag, float x, float y = 0.5f)
    {
        return Level.Box(Level.Make(tag, x, y, null, tag), 0.4f, 0.4f, true).gameObject;
    }

    protected static bool[] Hearts()
    {
        Transform h = Find("Canvas").GetComponent<Menuha>().menuInterfeisa.transform.GetChild(1);
        return new[] { h.GetChild(0).gameObject.activeSelf, h.GetChild(1).gameObject.activeSelf, h.GetChild(2).gameObject.activeSelf };
    }
}
