// The example: plays the engine's part for one platform level. It registers the level as a scene,
// builds it in code, holds the Horizontal axis right, presses jump and throw at a few places, advances
// frames, and prints what the game did, read from the game's own objects.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Build()
    {
        Level.Hud();
        Transform prefabs = Level.Prefabs();
        GoGoBob bob = Level.Bob(prefabs);
        Level.Solid("ground", 12, -0.5f, 40, 1);

        // Checkpoints 0 (where the player spawns) and 1, and the finish.
        save_optimisations save = Level.Struktura(bob, 0, 12);
        Level.Box(Level.Make("finish", 22, 1, save.transform, "checkpoint"), 1, 2, true);

        for (int i = 0; i < 3; i++) Level.Box(Level.Make("coin", 2 + i, 0.5f, null, "coin"), 0.4f, 0.4f, true);
        Level.Box(Level.Make("zvezda_podobr", 5, 0.5f, null, "zvezda"), 0.4f, 0.4f, true);

        // A box above the path, with a burger inside, and a snail further on.
        Level.Korobka(8, 2.7f);
        Level.Snail(14);
    }

    static void Main()
    {
        Engine.AddScene("Level1", Build);
        SceneManager.LoadScene(0);
        // The first frame loads the scene, the second starts its scripts.
        Engine.Frames(2);
        Application.isEditor = true;
        Input.SetAxis("Horizontal", 1);
        bool jumped = false, threw = false;
        Text coins = GameObject.Find("coins").transform.GetChild(0).GetComponent<Text>();
        GameObject win = GameObject.Find("viigrash");

        for (int frame = 1; frame <= 400; frame++)
        {
            Engine.Frame();
            GameObject bob = GameObject.Find("AngryBob(Clone)");
            if (bob == null || win.activeSelf) break;
            float x = bob.transform.position.x;
            // Jump under the box, then throw a star at the snail.
            if (!jumped && x > 7.6f) { Input.PressMouse(0); jumped = true; }
            if (!threw && x > 10) { Input.PressMouse(1); threw = true; }
            if (frame % 50 == 0)
                Console.WriteLine("t=" + Time.time.ToString("0.00") + "s player " + bob.transform.position
                    + " coins " + coins.text
                    + " stars " + GoGoBob.zvezdochki + " hearts " + GoGoBob.ostalosHP
                    + (GameObject.Find("burger") != null ? " box broken" : "")
                    + (GameObject.Find("ulitka") == null ? " snail gone" : ""));
        }

        Console.WriteLine("t=" + Time.time.ToString("0.00") + "s win menu shown: " + win.activeSelf
            + ", coins counted: " + win.transform.GetChild(0).GetComponent<Text>().text);
    }
}
