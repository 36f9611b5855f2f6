/*
 * Tests build small Unity scenes with the Level helpers, advance simulated frames with
 * Engine.Frames and then assert on transforms, active flags, rigidbody state, audio pitch,
 * materials and PlayerPrefs. Carriage puts the outcome, carriage, clock and menu components on one
 * "iScripts" object, so a test can reach each of them from the carriage with GetComponent.
 * DropInto relies on a level the carriage has already placed. The assertions are tied to exact
 * frame counts, so changing timings in the components under test shifts these numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BallTests : Play
{
    /// <summary>
    /// Level.Make builds the object first and only then sets its active flag, so inactive objects
    /// still get the requested position and parent.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, bool active = true)
    {
        GameObject g = Level.Make(name, x, y, parent);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each trigger is named after its own tag and placed at height 0.5 with a 0.4-by-1 box.
    /// Components under test find these objects by that tag or name.
    /// </summary>
    static GameObject Trigger(string tag, float x, Transform parent = null)
    {
        GameObject g = Level.Make(tag, x, 0.5f, parent, tag);
        Level.Box(g, 0.4f, 1, true);
        return g;
    }

    /// <summary>
    /// The AudioSource and MeshRenderer are added because the tests later read the ball's pitch and
    /// its renderer material.
    /// </summary>
    static Sphera Ball(string name, float x, float speed)
    {
        GameObject b = Make(name, x, 0.5f);
        Level.Body(b, false).velocity = new Vector3(speed, 0, 0);
        Level.Box(b, 0.6f, 0.6f);
        b.AddComponent<AudioSource>();
        b.AddComponent<MeshRenderer>();
        return b.AddComponent<Sphera>();
    }

    // "iScripts" with the ball level's outcome: a failure shows the lose menu and hides the interface.
    static bonusLVLosn Outcome()
    {
        // The lose menu starts inactive, so a failure shows up as it turning active, while the
        // interface starts active and is expected to be hidden.
        bonusLVLosn outcome = Make("iScripts").AddComponent<bonusLVLosn>();
        outcome.menuProigrish = Make("lose", 0, 0, null, false);
        outcome.menuInterfeisa = Make("ui");
        return outcome;
    }

    // The level carriage beside the outcome on "iScripts", with the given number of levels; each
    // level's first child holds two red finishes named "fin", at x -2 and 2 once the level is in
    // place, and a spawn.
    static SmenaUrovna Carriage(int count)
    {
        Transform prefabs = Level.Prefabs();
        var levels = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            levels[i] = Make("lvl" + i, 0, 0, prefabs).transform;
            Transform inner = Make("inner", 0, 0, levels[i]).transform;
            // f = 0 gives local z -2 and f = 1 gives z 2, so the two finishes sit on the inner
            // object's local z axis, not on x.
            for (int f = 0; f < 2; f++) Trigger("finish_red", 0, inner).transform.localPosition = new Vector3(0, 0, f * 4 - 2);
            // Trigger names both finishes "finish_red", so both are renamed here in one chained
            // assignment. Child indices 0 and 1 are the finishes and child 2 is the spawn.
            inner.GetChild(0).name = inner.GetChild(1).name = "fin";
            // The spawn starts inactive; the carriage test expects RestartUrovna to switch it on.
            Make("spawn", 0, 0, inner, false).tag = "spawn";
        }
        // The clock and the menu go onto the same object as the outcome and the carriage. This
        // lets later tests reach ControlStates and Menuska through carriage.GetComponent.
        GameObject scripts = Outcome().gameObject;
        SmenaUrovna carriage = scripts.AddComponent<SmenaUrovna>();
        scripts.AddComponent<ControlStates>();
        scripts.AddComponent<Menuska>().finishMenu = Make("finish", 0, 0, null, false);
        carriage.richag = Make("richag").transform;
        carriage.richag.gameObject.AddComponent<Animator>();
        carriage.richagKonec = Make("richagKonec").transform;
        carriage.kolesoPr = Make("kolesoPr").transform;
        carriage.kolesoLv = Make("kolesoLv").transform;
        carriage.levelParent = Make("levelParent").transform;
        // The level templates live under Level.Prefabs(); the carriage test later finds
        // "lvl1(Clone)", so these templates are instantiated rather than moved.
        carriage.prefabiUrovney = levels;
        carriage.povozka = Make("povozka", 0, 0, prefabs).transform;
        // The carriage test reads this renderer's material texture offset to see the chain scroll.
        carriage.chain = Make("chain").AddComponent<MeshRenderer>().transform;
        return carriage;
    }

    // A red ball dropped into the placed level's finish.
    static void DropInto(Transform fin)
    {
        // The ball has no speed and starts one unit above the finish, so it has 15 frames to fall
        // into it.
        Sphera ball = Ball("Sphere_re", 0, 0);
        ball.re_shar = true;
        ball.transform.position = fin.position + Vector3.up;
        Engine.Frames(15);
    }

    [Fact]
    public void Tilt_FromTheAccelerometerAfterTwoSeconds_OrFromTheKeysOnceAllowed()
    {
        rotation board = Make("board").AddComponent<rotation>();
        board.spawnObj = Make("spawn", 0, 0, null, false);
        // The acceleration is already tilted, but after 90 frames the board must still be level
        // with its spawn object shown, so the accelerometer is ignored for a while at first.
        Input.acceleration = new Vector3(1, -1, 0);
        Engine.Frames(90);
        Assert.True(board.spawnObj.activeSelf);
        Assert.Equal(Vector3.zero, board.transform.eulerAngles);
        Engine.Frames(40);
        // After 40 more frames the acceleration (1, -1, 0) has given x 6 and z 354. Unity reports
        // Euler angles in the range 0 to 360, so 354 is a tilt of -6.
        Assert.Equal(6, board.transform.eulerAngles.x, 2);
        Assert.Equal(354, board.transform.eulerAngles.z, 2);
        // Razreshenie(false) followed by zero acceleration leaves x at 6, so the tilt is held
        // rather than eased back.
        board.Razreshenie(false);
        Input.acceleration = Vector3.zero;
        Engine.Frames(20);
        Assert.Equal(6, board.transform.eulerAngles.x, 2);

        rotation keys = Make("keys").AddComponent<rotation>();
        keys.spawnObj = board.spawnObj;
        // PC_Control together with Razreshenie(true) switches this board to the axes. Vertical 1
        // ends near z 6 and Horizontal -1 ends near x 354 (-6), so the keys map onto the axes
        // crosswise compared with the acceleration.
        keys.PC_Control = true;
        keys.Razreshenie(true);
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", -1);
        Engine.Frames(50);
        Assert.InRange(keys.transform.eulerAngles.z, 5.5f, 6);
        Assert.InRange(keys.transform.eulerAngles.x, 354, 354.5f);
    }

    /// <summary>
    /// The children are made in a fixed order: 0 "boom" (inactive), 1 "polet" at x from, 2 "sphera"
    /// with a body. The test reads them by GetChild index, so this order must not change.
    /// </summary>
    static Transform Spawner<T>(float from) where T : MonoBehaviour, new()
    {
        GameObject s = Make(typeof(T).Name, 0, 5);
        Make("boom", 0, 5, s.transform, false);
        Make("polet", from, 5, s.transform);
        Level.Body(Make("sphera", 0, 5, s.transform), true);
        s.AddComponent<T>();
        return s.transform;
    }

    [Fact]
    public void Spawns_FlyInGrowAndReleaseTheBall_TheRedOneAlsoRestartsTheClock()
    {
        GameObject scripts = Make("iScripts");
        ControlStates clock = scripts.AddComponent<ControlStates>();
        // The red spawner works with this clock, and the setup gives the rotation's spawn object,
        // so both are placed on "iScripts".
        scripts.AddComponent<rotation>().spawnObj = Make("spawnObj");
        // Each spawner's "polet" starts at a different x (9, 5 and 0), so the three fly in over
        // different distances.
        Transform red = Spawner<SpawnSphare_red>(9), green = Spawner<SpawnSphera_green>(5), blue = Spawner<SpawnSphera_blue>(0);
        Engine.Frames(170);
        foreach (Transform s in new[] { red, green, blue })
        {
            // After 170 frames every sphera has grown to 0.68, "polet" is hidden and "boom" is
            // shown. Only the blue sphera's body is already non-kinematic.
            Assert.Equal(0.68f, s.GetChild(2).localScale.x, 3);
            Assert.False(s.GetChild(1).gameObject.activeSelf);
            Assert.True(s.GetChild(0).gameObject.activeSelf);
            Assert.Equal(s != blue, s.GetChild(2).GetComponent<Rigidbody>().isKinematic);
        }
        // Green is released by frame 200, while red is still held with the clock near 4.
        Engine.Frames(30);
        Assert.False(green.GetChild(2).GetComponent<Rigidbody>().isKinematic);
        Assert.True(red.GetChild(2).GetComponent<Rigidbody>().isKinematic);
        Assert.InRange(clock.timeLevel, 3.9f, 4.1f);
        // Red is released by frame 230, and at that moment the clock restarts from near 0.
        Engine.Frames(30);
        Assert.False(red.GetChild(2).GetComponent<Rigidbody>().isKinematic);
        Assert.InRange(clock.timeLevel, 0, 0.2f);
        // Over the next 100 frames the clock reaches about 2, and the red spawner has disabled
        // itself and hidden its "boom".
        Engine.Frames(100);
        Assert.False(red.GetComponent<SpawnSphare_red>().enabled);
        Assert.False(red.GetChild(0).gameObject.activeSelf);
        Assert.InRange(clock.timeLevel, 1.9f, 2.2f);
    }

    [Fact]
    public void Ball_PressesPlatesCountsTilesOnceAndCountsOnlyInItsOwnFinish()
    {
        // Carriage(1) supplies the outcome, clock and finish menu the ball needs; only the finish
        // menu is kept for the asserts.
        GameObject finish = Carriage(1).GetComponent<Menuska>().finishMenu;
        Level.Solid("floor", 10, -0.5f, 40, 1);
        // The plate at x 1 hides its gate while the ball rolling at speed 4 is on it (frame 12)
        // and shows the gate again after the ball leaves (frame 25).
        plita_scr plate = Trigger("plita", 1).AddComponent<plita_scr>();
        plate.vorota = Make("vorota");
        plita_cvetnaya tiles = Make("tiles").AddComponent<plita_cvetnaya>();
        GameObject red1 = Trigger("red", 2.5f, tiles.transform);
        Trigger("red", 3.5f, tiles.transform);
        // The red tile at x 30 lies beyond finish_red at x 8, where the red ball stops, so only
        // the two tiles at 2.5 and 3.5 are counted.
        Trigger("red", 30, tiles.transform);
        GameObject blue1 = Trigger("blue", 4.5f, tiles.transform);
        Trigger("finish_blue", 6);
        Trigger("finish_red", 8);
        Sphera red = Ball("Sphere_re", 0, 4);
        red.re_shar = true;
        Engine.Frames(12);
        Assert.False(plate.vorota.activeSelf);
        Engine.Frames(13);
        Assert.True(plate.vorota.activeSelf);
        Engine.Frames(50);
        Assert.Equal(2, tiles.red);
        // A counted tile is renamed "est" and stays under the tiles object. After the red ball
        // passes, no object named "blue" remains.
        Assert.Equal("est", red1.name);
        Assert.NotNull(red1.transform.parent);
        Assert.Null(Find("blue"));
        // The red ball passes finish_blue at 6 and stops in finish_red at 8. It is disabled there
        // without showing the finish menu, and it is destroyed 20 frames later.
        Engine.Frames(40);
        Assert.False(red.enabled);
        Assert.False(finish.activeSelf);
        Engine.Frames(20);
        Assert.True(red == null);

        Sphera blue = Ball("Sphere_bl", 0, 4);
        blue.bl_shar = true;
        // The blue ball rolls over the tiles already counted without raising the count. The finish
        // menu appears only once this ball has finished as well.
        Engine.Frames(80);
        Assert.Equal(2, tiles.red);
        Assert.True(finish.activeSelf);

        plita_scr plate2 = Trigger("plita", 12).AddComponent<plita_scr>();
        plate2.vorota = Make("vorota2");
        // The stone "kamen" drops onto the second plate at x 12 and hides its gate, with the pitch
        // set to 0.9. Moving the stone away to x 15 brings the gate back within one frame.
        GameObject stone = Make("kamen", 12, 1.5f);
        Level.Body(stone, false);
        Level.Box(stone, 0.8f, 0.8f);
        stone.AddComponent<SharDlyaPlit>().AudioSo = stone.AddComponent<AudioSource>();
        Engine.Frames(30);
        Assert.False(plate2.vorota.activeSelf);
        Assert.Equal(0.9f, stone.GetComponent<AudioSource>().pitch);
        stone.transform.position = new Vector3(15, 0.4f, 1.2f);
        Engine.Frame();
        Assert.True(plate2.vorota.activeSelf);
    }

    [Fact]
    public void Ball_FailsOnAHazardOrAFall_AndDropsAFallingCube()
    {
        bonusLVLosn outcome = Outcome();
        Level.Solid("steni", 0, -0.5f, 20, 1);
        // The ball spawns a clone of "iskri_red" when it fails, which the assert checks by the
        // "(Clone)" name.
        Make("iskri_red");
        Level.Solid("konec", 3, 0.5f, 1, 1).tag = "konec";
        // The falling cube at x 1.5 lies on the ball's path before the "konec" block at x 3. Once
        // the ball passes, the cube's body must no longer be kinematic.
        GameObject cube = Trigger("padaet", 1.5f);
        Level.Body(cube, true);
        cube.AddComponent<Padauschiy_kub>();
        Sphera ball = Ball("Sphere_re", 0, 4);
        ball.osnMaterial = new Material();
        Engine.Frames(15);
        // While the ball rolls at speed 4, its pitch must lie between 0.8 and 0.99.
        Assert.InRange(ball.GetComponent<AudioSource>().pitch, 0.8f, 0.99f);
        Assert.False(cube.GetComponent<Rigidbody>().isKinematic);
        // By frame 30 the ball has hit "konec". It is then disabled, the lose menu is shown, the
        // interface is hidden and its material is osnMaterial again.
        Engine.Frames(15);
        Assert.False(ball.enabled);
        Assert.True(outcome.menuProigrish.activeSelf);
        Assert.False(outcome.menuInterfeisa.activeSelf);
        Assert.Same(ball.osnMaterial, ball.GetComponent<MeshRenderer>().material);
        Assert.NotNull(Find("iskri_red(Clone)"));
        Engine.Frames(150);
        Assert.Null(Find("padaet"));

        // The lose menu is hidden again so that the second failure can be seen.
        outcome.menuProigrish.SetActive(false);
        Sphera falling = Ball("Sphere_gr", 0, 0);
        // A ball placed at y -11 fails and is destroyed within two frames. The == null check uses
        // Unity's equality for destroyed objects.
        falling.transform.position = new Vector3(0, -11, 1.2f);
        Engine.Frames(2);
        Assert.True(outcome.menuProigrish.activeSelf);
        Assert.True(falling == null);
    }

    [Fact]
    public void Carriage_OpensTheLastLevelSlidesRestartsAndUnlocksTheNext_AndTheLeverTurnsTheGears()
    {
        // With LastOpend 2 and three levels, the carriage opens level index 1 (2 - 1). It shifts
        // levelParent to -40 so that the lvl1 clone stands at x 0.
        PlayerPrefs.SetInt("LastOpend", 2);
        SmenaUrovna carriage = Carriage(3);
        ControlStates clock = carriage.GetComponent<ControlStates>();
        MeshRenderer chain = carriage.chain.GetComponent<MeshRenderer>();
        Engine.Frames(50);
        Assert.Equal(1, carriage.nomLevela);
        Assert.Equal(-40, carriage.levelParent.position.x);
        Assert.Equal(0, Find("lvl1(Clone)").transform.position.x, 3);
        // While the carriage moves, the chain's texture offset has scrolled past 4.
        Assert.True(chain.material.GetTextureOffset("_MainTex").x > 4);
        // SmenaNomera(2) starts a move that isChangePos reports after one frame. Fifty frames
        // later levelParent is at -80 (another -40) and the lvl1 clone is gone.
        carriage.SmenaNomera(2);
        Engine.Frame();
        Assert.True(carriage.isChangePos());
        Engine.Frames(50);
        Assert.Equal(-80, carriage.levelParent.position.x);
        Assert.Null(Find("lvl1(Clone)"));

        carriage.RestartUrovna();
        Assert.Equal(0, clock.timeLevel);
        // The placed level is the first child of richagKonec, and its first child is the inner
        // object built in Carriage. Child 2 of that inner object is the spawn, which RestartUrovna
        // switches on.
        Transform level = carriage.richagKonec.GetChild(0);
        Assert.True(level.GetChild(0).GetChild(2).gameObject.activeSelf);
        carriage.Zatemnenie();
        // Zatemnenie moves the first finish to layer 5.
        Assert.Equal(5, level.GetChild(0).GetChild(0).gameObject.layer);
        GameObject finish = carriage.GetComponent<Menuska>().finishMenu;
        // One red ball in a single finish does not show the finish menu. A second ball in the
        // other finish does, and LastOpend rises from 2 to 3.
        DropInto(level.GetChild(0).GetChild(0));
        Assert.False(finish.activeSelf);
        DropInto(level.GetChild(0).GetChild(1));
        Assert.True(finish.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("LastOpend"));

        // A lever angle of 10 on x turns both wheels to y 350 (-10) within one frame.
        carriage.richag.localEulerAngles = new Vector3(10, 0, 0);
        Engine.Frame();
        Assert.Equal(350, carriage.kolesoPr.localEulerAngles.y, 2);
        Assert.Equal(350, carriage.kolesoLv.localEulerAngles.y, 2);
    }

    [Fact]
    public void Tester_LoadsALevelSpawnsBallsWhereClickedAppliesTheDragsAndCountsTheFinish()
    {
        GameObject cam = Make("Main Camera", 0, 10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        // A rotation of 90 about x points the camera straight down from height 10, so screen
        // clicks land on the flat level below.
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        Transform prefabs = Level.Prefabs();
        bonusLVLosn outcome = Outcome();
        TestiruemUrovni tester = outcome.gameObject.AddComponent<TestiruemUrovni>();
        tester.lvls = new[] { Make("lvl1", 0, 0, prefabs).transform, Make("lvl2", 0, 0, prefabs).transform };
        // Only lvl1 gets a flat 10 × 0.2 × 10 box, which the clicks hit.
        Level.Box(tester.lvls[0].gameObject, 10, 0.2f).size = new Vector3(10, 0.2f, 10);
        // Golvl turns the level a quarter about y, which brings this finish under the screen's centre.
        Trigger("finish_red", -1.2f, tester.lvls[0]).name = "fin";
        // The ball template lives under the prefabs. Counter counts its instances, and the asserts
        // expect 2 after the second click.
        Sphera ball = Ball("shar", 0, 0);
        ball.transform.parent = prefabs;
        ball.re_shar = true;
        ball.osnMaterial = new Material();
        Material skin = ball.GetComponent<MeshRenderer>().material;
        ball.gameObject.AddComponent<Counter>();
        tester.sphare = ball.transform;
        tester.dr = Make("dr").AddComponent<Text>();
        tester.Angdr = Make("angdr").AddComponent<Text>();
        tester.PC_Control = true;
        // The "konec" block sits just above the level, at y 4.99. A spawned ball that reaches it
        // is expected to write "konec" to the log.
        Level.Solid("konec", 2, 4.99f, 1, 1).tag = "konec";
        Engine.Frame();
        // Golvl(1) places the lvl1 clone at y 4.39.
        tester.Golvl(1);
        Transform level = Find("lvl1(Clone)").transform;
        Assert.Equal(new Vector3(0, 4.39f, 0), level.position);
        Input.mousePosition = new Vector3(630, 300, 0);
        Input.PressMouse(0);
        Engine.Frames(15);
        // The level's child 0 is the finish. Child 1 is the ball from the first click, which
        // fails, shows the lose menu and wears osnMaterial.
        Sphera failed = level.GetChild(1).GetComponent<Sphera>();
        Assert.False(failed.enabled);
        Assert.True(outcome.menuProigrish.activeSelf);
        Assert.Same(ball.osnMaterial, failed.GetComponent<MeshRenderer>().material);

        Input.mousePosition = new Vector3(400, 300, 0);
        Input.PressMouse(0);
        Engine.Frames(2);
        Assert.Equal(2, Counter.made);
        // The second click's ball becomes child 2 and starts at y 5.89, which is 1.5 above the
        // level's 4.39.
        Transform shar = level.GetChild(2);
        Assert.Equal(5.89f, shar.position.y, 1);
        tester.dr.text = "2";
        tester.Angdr.text = "3.5";
        // Drags reads the two text fields: "2" gives drag 2 and "3.5" gives angularDrag 3.5.
        tester.Drags();
        Assert.Equal(2, shar.GetComponent<Rigidbody>().drag);
        Assert.Equal(3.5f, shar.GetComponent<Rigidbody>().angularDrag);
        Assert.DoesNotContain("konec", log.ToString());
        // "konec" appears in the log only within the next 12 frames, after the drags are applied.
        Engine.Frames(12);
        Assert.Contains("konec", log.ToString());
        // Unlike the failed ball, both this ball and the template keep their original material.
        Assert.Same(skin, shar.GetComponent<MeshRenderer>().material);
        Assert.Same(skin, ball.GetComponent<MeshRenderer>().material);

        // The object tagged "knopki" sits at y 8, between the camera and the level. A click
        // through it spawns no third ball, while Vertical 1 tilts the level to about z 6.
        Level.Box(Make("knopka", 0, 8), 1, 1, true).tag = "knopki";
        Input.PressMouse(0);
        Input.SetAxis("Vertical", 1);
        Engine.Frames(100);
        Assert.Equal(2, Counter.made);
        Assert.InRange(level.eulerAngles.z, 5.9f, 6);
        // Golvl(2) replaces the lvl1 clone with a lvl2 clone within one frame.
        tester.Golvl(2);
        Engine.Frame();
        Assert.Null(Find("lvl1(Clone)"));
        Assert.NotNull(Find("lvl2(Clone)"));
    }
}
