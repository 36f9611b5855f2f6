/*
 * Drives the player script through whole levels built by Load or Platform, feeding scripted Input
 * and stepping frames, then checks positions, velocities, static counters and HUD objects. Each
 * test adds its own enemies, pickups and props with Level helpers after the player has started, so
 * they meet scripts that are already running. The expected numbers assume 0.025 seconds a frame,
 * so 40 frames make one second of play.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Play
{
    /// <summary>
    /// Invokes the button's EventTrigger pointer-down entries directly, with no event data, so the
    /// handler runs at once and the test can assert without stepping a frame.
    /// </summary>
    static void Press(string button) { Find(button).GetComponent<EventTrigger>().OnPointerDown(null); }

    [Fact]
    public void RunAndJump_MovesFourUnitsASecondJumpsAndStopsAtAWall()
    {
        GoGoBob bob = Platform();
        // Full right axis for 40 frames, one second, must carry the player 4 units from the spawn
        // at 0.
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(40);
        Assert.Equal(4, bob.transform.position.x, 2);
        Input.PressMouse(0);
        Engine.Frames(10);
        Assert.True(bob.transform.position.y > 1.5f);
        // A wall one unit wide is added at x 7 mid-run; with the player still pushing right, it
        // must stop short of it, between 5.8 and 6.1.
        Level.Solid("wall", 7, 1, 1, 4);
        Engine.Frames(100);
        Assert.InRange(bob.transform.position.x, 5.8f, 6.1f);
    }

    [Fact]
    public void Jumps_AtMostTwoUntilTheGroundRayResetsThem()
    {
        GoGoBob bob = Platform();
        Rigidbody body = bob.GetComponent<Rigidbody>();
        // Starting 5 units up keeps the player airborne through every press but the last, so the
        // ground check cannot reset the jump count early.
        bob.transform.position = new Vector3(0, 5, 1.2f);
        Input.PressMouse(0);
        Engine.Frames(3);
        // The second press, in mid-air, must still give an upward velocity near the 9.5 jump
        // speed.
        Input.PressMouse(0);
        Engine.Frame();
        Assert.True(body.velocity.y > 9.5f);
        Engine.Frames(5);
        float before = body.velocity.y;
        Input.PressMouse(0);
        Engine.Frame();
        // A third press must leave velocity falling by exactly one frame of gravity, 19.81 times
        // 0.025, so a third jump is refused.
        Assert.Equal(before - 19.81f * 0.025f, body.velocity.y, 3);
        // 150 frames let the player land; on the ground the next press jumps again at exactly 9.5.
        Engine.Frames(150);
        Input.PressMouse(0);
        Engine.Frame();
        Assert.Equal(9.5f, body.velocity.y, 3);
    }

    [Fact]
    public void TouchControl_ArrowsEaseTheAxisAndTheAButtonJumps()
    {
        GoGoBob bob = Platform();
        // With the editor flag off, touches given in screen pixels steer the player: (400, 300)
        // moves it right and (120, 300) moves it left.
        Application.isEditor = false;
        Input.SetTouches(new Vector2(400, 300));
        Engine.Frames(40);
        float x = bob.transform.position.x;
        // 3.65 rather than the 4 that a full axis gives in the same second, since the touch eases
        // the axis up from zero.
        Assert.Equal(3.65f, x, 2);
        // Two touches that both miss every collider stop the walk as no touch does.
        Input.SetTouches(new Vector2(700, 50), new Vector2(700, 550));
        Engine.Frames(10);
        x = bob.transform.position.x;
        Engine.Frames(10);
        Assert.Equal(x, bob.transform.position.x);
        Input.SetTouches(new Vector2(120, 300));
        Engine.Frames(40);
        Assert.True(bob.transform.position.x < x - 1);
        // With no touches the walk also stops, checked over 10 frames after 10 frames of settling.
        Input.SetTouches();
        Engine.Frames(10);
        x = bob.transform.position.x;
        Engine.Frames(10);
        Assert.Equal(x, bob.transform.position.x);
        Press("A");
        Assert.Equal(9.5f, bob.GetComponent<Rigidbody>().velocity.y);
    }

    [Fact]
    public void PickUps_RaiseCoinsStarsAndHearts()
    {
        // Starting one heart short lets the burger's heal show as 3 lives and three lit hearts.
        GoGoBob.ostalosHP = 2;
        Platform();
        Pickup("coin", 1);
        Pickup("zvezda", 2);
        Pickup("burger", 3);
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(50);
        // Both children of the coins label must show the one coin picked up.
        Assert.Equal("1", Label("coins", 0).text);
        Assert.Equal("1", Label("coins", 1).text);
        Assert.Equal(1, GoGoBob.zvezdochki);
        // The B button's alpha marks star ammo: 0.6274 with a star in hand, 0.2274 with none, as
        // the throw test checks.
        Assert.Equal(0.6274f, Find("B").GetComponent<Image>().color.a);
        Assert.Equal(3, GoGoBob.ostalosHP);
        Assert.Equal(new[] { true, true, true }, Hearts());
        Assert.Null(Find("coin"));
    }

    [Fact]
    public void ThrowStars_TheBButtonSpendsAStarThatKillsASnail()
    {
        // One star, spent at once by the B press; within 10 frames the snail 4 units ahead must be
        // disabled and no object named rojki may remain.
        GoGoBob.zvezdochki = 1;
        Platform();
        ulitka snail = Level.Snail(4);
        Engine.Frame();
        Press("B");
        Assert.Equal(0, GoGoBob.zvezdochki);
        Assert.Equal(0.2274f, Find("B").GetComponent<Image>().color.a);
        Engine.Frames(10);
        Assert.False(snail.enabled);
        Assert.Null(Find("rojki"));
    }

    [Fact]
    public void StarAmmo_StaysInZeroToThree_AndAThrowWithNoneDoesNothing()
    {
        // Already holding 3, a star pickup is still removed but the count stays at 3.
        GoGoBob.zvezdochki = 3;
        Platform();
        Pickup("zvezda", 1);
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(10);
        Assert.Null(Find("zvezda"));
        Assert.Equal(3, GoGoBob.zvezdochki);
        // Four presses from 3 stop at 0, never going below it.
        for (int i = 0; i < 4; i++) Press("B");
        Assert.Equal(0, GoGoBob.zvezdochki);
        // 100 frames let the thrown stars leave, so a clone found after the next throw can only
        // come from it.
        Engine.Frames(100);
        Press("B");
        Engine.Frame();
        Assert.Null(Find("zvezda(Clone)"));
        // The right mouse button still launches a star with the count at 0, and leaves the count
        // at 0.
        Input.PressMouse(1);
        Engine.Frame();
        Assert.NotNull(Find("zvezda(Clone)"));
        Assert.Equal(0, GoGoBob.zvezdochki);
    }

    // Each enemy a star can hit, in its own row, with a star launched at it.
    [Fact]
    public void Star_KillsEachEnemyItHits()
    {
        GoGoBob bob = Platform();
        // Builds an enemy at x 5 in its own row with a frozen body, then instantiates the player's
        // star projectile at x 2 in that row at the player's depth of 1.2; rows 2 units apart keep
        // each star on its own enemy.
        GameObject Enemy(string tag, float y, bool kinematic)
        {
            GameObject e = Level.Make(tag, 5, y, null, tag);
            Level.Box(e, 1, 1);
            Level.Body(e, kinematic).constraints = RigidbodyConstraints.FreezeAll;
            Object.Instantiate(bob.snarad_zvezda, new Vector3(2, y, 1.2f), Quaternion.identity);
            return e;
        }
        // Each enemy gets the children the asserts inspect: the turtle a model with an Animator,
        // head and legs, the jellyfish a five-deep chain with an Animation on its first part, the
        // caterpillar a three-deep chain ending in a trigger.
        riba1 fish = Enemy("riba", 4, false).AddComponent<riba1>();
        GameObject turtle = Enemy("cherepaha", 6, false);
        Transform shell = Level.Make("model", 5, 6, turtle.transform).transform;
        shell.gameObject.AddComponent<Animator>();
        Level.Make("head", 5, 6, shell);
        Level.Make("legs", 5, 6, shell);
        cherepaha turtleScript = turtle.AddComponent<cherepaha>();
        GameObject jelly = Enemy("medusa", 8, true);
        Transform body = jelly.transform;
        for (int i = 0; i < 5; i++) body = Level.Make("part" + i, 5, 8, body).transform;
        jelly.transform.GetChild(0).gameObject.AddComponent<Animation>();
        medusa jellyScript = jelly.AddComponent<medusa>();
        jellyScript.napravl = Vector3.zero;
        GameObject pipeFish = Enemy("ribaSTrubi", 10, true);
        // The pipe fish's script is disabled before it starts; the hit is seen by its tag dropping
        // to Untagged.
        pipeFish.AddComponent<ribaSTrubiDestroy>().enabled = false;
        GameObject caterpillar = Enemy("gusenica", 12, true);
        caterpillar.AddComponent<Animator>();
        gusenica_scr crawl = caterpillar.AddComponent<gusenica_scr>();
        Transform part = caterpillar.transform;
        for (int i = 0; i < 3; i++) part = Level.Make("part" + i, 5, 12, part).transform;
        BoxCollider inner = Level.Box(part.gameObject, 0.5f, 0.5f, true);
        // Ten frames must bring every star to its enemy; each assert then checks one enemy.
        Engine.Frames(10);
        Assert.False(fish.enabled);
        Assert.False(turtleScript.enabled);
        Assert.False(jelly.GetComponent<Rigidbody>().isKinematic);
        // body.parent is the jellyfish's fourth part, which the hit must hide.
        Assert.False(body.parent.gameObject.activeSelf);
        Assert.Equal("Untagged", pipeFish.tag);
        Assert.False(crawl.enabled);
        Assert.False(inner.enabled);
    }

    [Fact]
    public void Stomp_HurtsTheSnailAndBouncesThePlayer()
    {
        GoGoBob bob = Platform();
        ulitka snail = Level.Snail(3);
        Engine.Frame();
        // The player is dropped from 3 units up just past the snail at x 3; the loop steps until
        // the snail's script is disabled, giving up after 60 frames.
        bob.transform.position = new Vector3(3.2f, 3, 1.2f);
        for (int i = 0; i < 60 && snail.enabled; i++) Engine.Frame();
        Assert.False(snail.enabled);
        // A stomped snail tags its grandchild ul_vdome and sends the player back up.
        Assert.Equal("ul_vdome", snail.transform.GetChild(0).GetChild(0).tag);
        Assert.True(bob.GetComponent<Rigidbody>().velocity.y > 0);
    }

    // A fish tail, a jellyfish and a caterpillar, each stomped through its trigger at the depth the
    // player's script reaches up from it.
    [Fact]
    public void Stomp_FishJellyfishAndCaterpillarByTheirTriggers()
    {
        GoGoBob bob = Platform();
        Rigidbody body = bob.GetComponent<Rigidbody>();
        // Nests depth parts under root and returns the deepest, so a trigger can be placed at a
        // chosen depth.
        Transform Chain(GameObject root, int depth)
        {
            Transform t = root.transform;
            for (int i = 0; i < depth; i++) t = Level.Make("part" + i, 0, 0.5f, t).transform;
            return t;
        }
        // Waits 60 frames for the player to settle after the previous bounce, then adds the tagged
        // trigger under parent at the player's own position; one frame later the player must be
        // rising faster than 9, near the 9.5 jump speed.
        void Stomp(string tag, Transform parent)
        {
            Engine.Frames(60);
            Level.Box(Level.Make(tag, 0, 0.5f, parent, tag), 0.5f, 0.5f, true);
            Engine.Frame();
            Assert.True(body.velocity.y > 9);
        }
        GameObject fish = Level.Make("riba", 0, 0.5f);
        Level.Body(fish, false).constraints = RigidbodyConstraints.FreezeAll;
        riba1 fishScript = fish.AddComponent<riba1>();
        // The fish tail sits two levels below the fish, under part0.
        Stomp("riba_konec", Chain(fish, 1));
        Assert.False(fishScript.enabled);
        Assert.Equal(RigidbodyConstraints.None, fish.GetComponent<Rigidbody>().constraints);

        GameObject jelly = Level.Make("medusa", 0, 0.5f);
        Rigidbody jellyBody = Level.Body(jelly, true);
        Transform deepest = Chain(jelly, 5);
        jelly.transform.GetChild(0).gameObject.AddComponent<Animation>();
        medusa jellyScript = jelly.AddComponent<medusa>();
        // deepest.parent.parent is the third part, so this trigger sits at depth four; the hit
        // must hide the fourth part, zero napravl and hand the body to gravity.
        Stomp("medusa", deepest.parent.parent);
        Assert.False(deepest.parent.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, jellyScript.napravl);
        Assert.True(jellyBody.useGravity && !jellyBody.isKinematic);

        GameObject caterpillar = Level.Make("gusenica", 0, 0.5f);
        Level.Body(caterpillar, true);
        Animator crawlAnim = caterpillar.AddComponent<Animator>();
        gusenica_scr crawl = caterpillar.AddComponent<gusenica_scr>();
        // The caterpillar trigger sits at depth three, under part1; afterwards script, Animator
        // and kinematic flag are all off, and the trigger found by its path is disabled.
        Stomp("gusenica", Chain(caterpillar, 2));
        Assert.False(crawl.enabled || crawlAnim.enabled || caterpillar.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Find("gusenica").transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled);
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // see; after 170 frames the caterpillar must be gone.
        Engine.Frames(170);
        Assert.True(caterpillar == null);
    }

    [Fact]
    public void LosingALife_RestartsWithTheHeartsKept_AndTheLastShowsTheLoseMenu()
    {
        Platform();
        Input.SetAxis("Horizontal", 1);
        Menuha menu = null;
        // Each pass costs one life on spikes and expects the count in left; the Menuha is fetched
        // again each pass so the asserts read the current level's menu.
        foreach (int left in new[] { 2, 1 })
        {
            menu = Find("Canvas").GetComponent<Menuha>();
            Level.Box(Level.Make("spikes", 2, 0.5f, null, "ul_shipi"), 0.4f, 1, true);
            Engine.Frames(30);
            Assert.Equal(left, GoGoBob.ostalosHP);
            Assert.Null(Find("AngryBob(Clone)"));
            // While the player is gone, the camera's perezapuskUrovna is enabled and the
            // interface's fifth child stays hidden; 80 frames later a new player is in place.
            Assert.True(Find("Main Camera").GetComponent<perezapuskUrovna>().enabled);
            Assert.False(menu.menuInterfeisa.transform.GetChild(4).gameObject.activeSelf);
            Engine.Frames(80);
            Assert.NotNull(Find("AngryBob(Clone)"));
            // Hearts show the lives left: the third is off after one loss, the second too after
            // two.
            Assert.Equal(new[] { true, left > 1, false }, Hearts());
        }

        menu = Find("Canvas").GetComponent<Menuha>();
        // Dropping the last player to y -10 takes the final life within one frame and with no
        // restart: the lose menu replaces the interface and every heart goes off.
        Find("AngryBob(Clone)").transform.position = new Vector3(0, -10, 1.2f);
        Engine.Frame();
        Assert.Equal(0, GoGoBob.ostalosHP);
        Assert.True(menu.menuProigrish.activeSelf);
        Assert.False(menu.menuInterfeisa.activeSelf);
        Assert.Equal(new[] { false, false, false }, Hearts());
    }

    [Fact]
    public void SmashFromBelow_BreaksAStoneAndKillsTheFishOnIt()
    {
        Platform();
        // A one-unit stone hangs at y 2.7 over the spawn, within the jump's reach; its kamenuka
        // script is disabled so only the player's hit acts on it.
        GameObject stone = Level.Solid("kamen", 0, 2.7f, 1, 1);
        stone.tag = "kamen";
        stone.AddComponent<kamenuka>().enabled = false;
        Rigidbody piece = Level.Body(Level.Make("kusok", 0, 2.7f, stone.transform), true);
        // The fish rests on top of the stone, on the enemies layer, tagged riba_zubi, with a
        // frozen body.
        GameObject fish = Level.Make("riba", 0, 3.6f, null, "riba_zubi");
        fish.layer = Level.Enemies;
        Level.Box(fish, 0.8f, 0.8f);
        Level.Body(fish, false).constraints = RigidbodyConstraints.FreezeAll;
        riba1 dies = fish.AddComponent<riba1>();
        Input.PressMouse(0);
        Engine.Frames(20);
        // 20 frames after the jump the stone is untagged, its piece dynamic and the fish dead; 80
        // frames more and both are removed.
        Assert.Equal("Untagged", stone.tag);
        Assert.False(piece.isKinematic);
        Assert.False(dies.enabled);
        Engine.Frames(80);
        Assert.Null(Find("kamen"));
        Assert.Null(Find("riba"));
    }

    [Fact]
    public void Box_BreaksFromBelowAndRaisesItsBurger()
    {
        Platform();
        // The box at y 2.7 is hit from below; 50 frames later its third child, the burger, is
        // shown at local height 0.3, the box is untagged and disabled, and its second child holds
        // four children.
        korobka box = Level.Korobka(0, 2.7f);
        Input.PressMouse(0);
        Engine.Frames(50);
        Transform burger = box.transform.GetChild(2);
        Assert.True(burger.gameObject.activeSelf);
        Assert.Equal(0.3f, burger.localPosition.y, 2);
        Assert.Equal("Untagged", box.tag);
        Assert.False(box.enabled);
        Assert.Equal(4, box.transform.GetChild(1).childCount);
    }

    [Fact]
    public void Checkpoints_RespawnThePlayerWhaleAndWheelThere()
    {
        // Starting at checkpoint 1 of points at x 0, 10 and 20 spawns the player at x 10.
        save_optimisations.nomerPoint = 1;
        GoGoBob bob = Load(new float[] { 0, 10, 20 }, () =>
        {
            Level.Make("kit", 0, 5).AddComponent<kit5_lvl>().zapusk = Level.Make("zapusk", 0, 0);
            GameObject wheel = Level.Make("koleso", 0, 5);
            wheel.AddComponent<koleso7_lvl>();
            Level.Make("oskolok", 0, 5, Level.Make("obod", 0, 5, wheel.transform).transform);
        });
        Transform[] points = Find("Struktura").GetComponent<save_optimisations>().checkpointi;
        Assert.Equal(10, bob.transform.position.x, 2);
        // The whale and wheel are placed for that checkpoint, at x 2 and x 10, and the wheel's
        // shard is removed.
        Assert.Equal(2, Find("kit").transform.position.x, 1);
        Assert.Equal(10, Find("koleso").transform.position.x, 1);
        Assert.Null(Find("oskolok"));
        // The checkpoint behind the spawn turns solid and the next one shows its child; walking
        // reaches checkpoint 2, which raises nomerPoint and hides checkpoint 1's child.
        Assert.False(points[0].GetComponent<BoxCollider>().isTrigger);
        Assert.True(points[2].GetChild(0).gameObject.activeSelf);
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(100);
        Assert.Equal(2, save_optimisations.nomerPoint);
        Assert.False(points[1].GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void Finish_ShowsTheWinMenuWithTheCoins_AndVklObjSwitchesOnItsChild()
    {
        PlayerPrefs.SetInt("coins", 5);
        Platform();
        // Both vkl_obj and the finish carry the checkpoint tag; the walking player passes the
        // first at x 1, then the second at x 2.
        GameObject vkl = Level.Make("vkl_obj", 1, 0.5f, null, "checkpoint");
        Level.Box(vkl, 0.4f, 1, true);
        GameObject child = Level.Make("most", 1, 0.5f, vkl.transform);
        child.SetActive(false);
        BoxCollider finish = Level.Box(Level.Make("finish", 2, 0.5f, null, "checkpoint"), 0.4f, 1, true);
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(30);
        // vkl_obj switched on its inactive child; the finish opened the win menu with the 5 coins
        // stored in PlayerPrefs in Vig1 and Vig2, removed the interface and disabled its own
        // collider.
        Assert.True(child.activeSelf);
        Assert.True(Find("viigrash").activeSelf);
        Assert.Equal("5", Label("Vig1").text);
        Assert.Equal("5", Label("Vig2").text);
        Assert.Null(Find("interface"));
        Assert.False(finish.enabled);
    }

    [Fact]
    public void Ride_APlatformCarriesThePlayerAndStartsMoving()
    {
        GoGoBob bob = Platform();
        // The plate's top is a trigger tagged plastina_parent; landing on it must parent the
        // player to it and set the plate's mojno.
        GameObject plate = Level.Solid("plastina", 3, 2, 2, 0.5f);
        plastina_pravo_levo1 move = plate.AddComponent<plastina_pravo_levo1>();
        GameObject top = Level.Make("verh", 3, 2.5f, plate.transform, "plastina_parent");
        Level.Box(top, 2, 0.5f, true);
        bob.transform.position = new Vector3(3, 4, 1.2f);
        Engine.Frames(40);
        Assert.Same(top.transform, bob.transform.parent);
        Assert.True(move.mojno);
        float x = bob.transform.position.x;
        // 20 frames, half a second, must carry the player 0.5 units with the plate, 1 unit a
        // second.
        Engine.Frames(20);
        Assert.Equal(x + 0.5f, bob.transform.position.x, 2);
        Engine.Frames(200);
        // Over the next 200 frames the plate stays within 2.1 units either side of its start at 3.
        Assert.InRange(plate.transform.position.x, 0.9f, 5.1f);
    }

    [Fact]
    public void Ride_ChainSpawnsFallingPlatformsAndScrollsItsTexture()
    {
        // The spawner gets the chain's renderer and a plate template under Level.Prefabs; after 51
        // frames its first clone must exist, with speed -2 at y 7.5, and the chain texture
        // scrolled to 1.02.
        MeshRenderer chain = Level.Make("chain", 0, 0).AddComponent<MeshRenderer>();
        GameObject plate = Level.Make("plastina", 0, 0, Level.Prefabs());
        plate.AddComponent<plastina_verh_vniz>();
        chainGo spawner = Level.Make("chainGo", 0, 0).AddComponent<chainGo>();
        spawner.chain = chain.transform;
        spawner.plastina = plate.transform;
        Engine.Frames(51);
        GameObject first = Find("plastina(Clone)");
        Assert.Equal(-2, first.GetComponent<plastina_verh_vniz>().speed);
        Assert.Equal(7.5f, first.transform.position.y, 1);
        Assert.Equal(1.02f, chain.material.GetTextureOffset("_MainTex").x, 2);
        Engine.Frames(250);
        // 250 frames later the clone is 10 units lower; after 250 more it is destroyed, hence the
        // == null check.
        Assert.Equal(7.5f - 10, first.transform.position.y, 1);
        Engine.Frames(250);
        Assert.True(first == null);
    }

    [Fact]
    public void Ride_TheWhaleCarriesThePlayerFromCollkitToStopkitAndSinks()
    {
        GoGoBob bob = Platform();
        // zapusk starts inactive, and the whale stays at x 0 while the player stands on the
        // collkit trigger and is parented to it.
        GameObject zapusk = Level.Make("zapusk", 0, 0);
        zapusk.SetActive(false);
        GameObject whale = Level.Make("kit", 0, 0.5f);
        whale.AddComponent<kit5_lvl>().zapusk = zapusk;
        GameObject collkit = Level.Make("collkit", 0, 0.5f, whale.transform, "plastina_parent");
        Level.Box(collkit, 1, 1, true);
        Level.Box(Level.Make("stopkit", 4, 0.5f, null, "plastina_parent"), 0.2f, 1, true);
        Engine.Frames(20);
        Assert.Equal(0, whale.transform.position.x);
        Assert.Same(collkit.transform, bob.transform.parent);
        // Activating zapusk starts the ride; within 400 frames the stopkit trigger at x 4 has
        // released the player near it.
        zapusk.SetActive(true);
        Engine.Frames(400);
        Assert.Null(bob.transform.parent);
        Assert.InRange(bob.transform.position.x, 3, 4.5f);
        // kit_naDno given the whale sinks it 3 units within 40 frames.
        Level.Make("dno", 0, 0).AddComponent<kit_naDno>().kit = whale.transform;
        Engine.Frames(40);
        Assert.Equal(0.5f - 3, whale.transform.position.y, 2);
    }

    [Fact]
    public void Ride_TheWheelBrakesAtACrackedStoneThatThePlayerBreaks_AndShedsItsShard()
    {
        Platform();
        // The wheel at x 1, y 5 is a kinematic trigger with a shard nested under obod; the stone's
        // crack at x 5 is a tall trigger tagged kamen_razlom, and a minusKusok trigger waits at x
        // 9.
        GameObject wheel = Level.Make("koleso", 1, 5, null, "plastina_parent");
        Level.Body(wheel, true);
        Level.Box(wheel, 1, 1, true);
        koleso7_lvl roll = wheel.AddComponent<koleso7_lvl>();
        roll.srazu3 = true;
        GameObject shard = Level.Make("oskolok", 1, 5, Level.Make("obod", 1, 5, wheel.transform).transform);
        Level.Body(shard, true);
        GameObject stone = Level.Make("kamen", 5, 3);
        stone.AddComponent<kamenuka_razlom>().enabled = false;
        Level.Box(Level.Make("treschina", 5, 3, stone.transform, "kamen_razlom"), 1, 6, true);
        Level.Box(Level.Make("minusKusok", 9, 5), 1, 1, true);
        // After 60 frames the wheel has stopped at the crack, shown by its x staying put over 10
        // frames.
        Engine.Frames(60);
        float x = wheel.transform.position.x;
        Engine.Frames(10);
        Assert.Equal(x, wheel.transform.position.x);
        // The player walks into the stone, enabling its kamenuka_razlom; with the walk stopped,
        // the stone is gone 80 frames later.
        Input.SetAxis("Horizontal", 1);
        Engine.Frames(60);
        Assert.True(stone.GetComponent<kamenuka_razlom>().enabled);
        Input.SetAxis("Horizontal", 0);
        Engine.Frames(80);
        Assert.Null(Find("kamen"));
        // Freed, the wheel rolls past x 9, where the shard leaves it and turns dynamic.
        Engine.Frames(80);
        Assert.True(wheel.transform.position.x > 9);
        Assert.Null(shard.transform.parent);
        Assert.False(shard.GetComponent<Rigidbody>().isKinematic);
    }
}
