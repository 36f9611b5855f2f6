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

        // Struktura: checkpoints 0 (where the player spawns) and 1, each with its section and spawn
        // point, and the finish.
        GameObject struktura = Level.Make("Struktura", 0, 0);
        save_optimisations save = struktura.AddComponent<save_optimisations>();
        save.bob = bob.transform;
        save.checkpointi = new Transform[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject point = Level.Make(i.ToString(), i * 12, 0.5f, struktura.transform, "checkpoint");
            Level.Box(point, 1, 1, true);
            Level.Make("section", i * 12, 0, point.transform);
            Level.Make("spawn", i * 12, 0.5f, point.transform);
            save.checkpointi[i] = point.transform;
        }
        Level.Box(Level.Make("finish", 22, 1, struktura.transform, "checkpoint"), 1, 2, true);

        for (int i = 0; i < 3; i++) Level.Box(Level.Make("coin", 2 + i, 0.5f, null, "coin"), 0.4f, 0.4f, true);
        Level.Box(Level.Make("zvezda_podobr", 5, 0.5f, null, "zvezda"), 0.4f, 0.4f, true);

        // A box above the path, with its five pieces (four of them bodies) and a burger inside.
        GameObject box = Level.Make("korobka", 8, 2.7f, null, "korobka");
        Level.Box(box, 1, 1);
        box.AddComponent<korobka>().enabled = false;
        Level.Make("model", 8, 2.7f, box.transform);
        GameObject pieces = Level.Make("pieces", 8, 2.7f, box.transform);
        for (int i = 0; i < 5; i++)
        {
            GameObject piece = Level.Make("piece" + i, 8, 2.7f, pieces.transform);
            if (i < 4) Level.Body(piece, true);
        }
        Level.Box(Level.Make("burger", 8, 2.7f, box.transform, "burger"), 0.4f, 0.4f, true).gameObject.SetActive(false);
        Level.Make("prize", 8, 2.7f, box.transform).SetActive(false);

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
