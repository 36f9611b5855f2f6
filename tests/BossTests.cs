/*
 * Tests run the boss components over simulated frames and assert on positions, animator
 * parameters, tags and the life bar's x offset. Part places child objects at the parent's world
 * position. Life is taken with MinusJizn; the calls are spaced by 61 or 81 frames, because
 * back-to-back calls count only once.
 */
using UnityEngine;
using Xunit;

public class BossTests : Play
{
    /// <summary>
    /// Part takes the parent's world x and y, so the child lands on its parent.
    /// </summary>
    static GameObject Part(string name, Transform parent, bool active = true)
    {
        GameObject g = Level.Make(name, parent.position.x, parent.position.y, parent);
        g.SetActive(active);
        return g;
    }

    [Fact]
    public void Octopus_RisesThenFightsInThreeStagesAsItsLivesFall_AndSinks()
    {
        Platform(95);
        GameObject boss = Level.Make("Boss", 95, 0);
        Boss_Osminog octopus = boss.AddComponent<Boss_Osminog>();
        Animator body = Part("osminog", boss.transform).AddComponent<Animator>();
        octopus.golova = Part("golova", boss.transform).transform;
        // The life bar is a RectTransform, and each lost life is read from its localPosition.x.
        octopus.smalaJiznei = (RectTransform)new GameObject("smala", true).transform;
        octopus.shupaltsePr = Level.Make("pr", 96, 0).transform;
        octopus.shupaltseLv = Level.Make("lv", 94, 0).transform;
        foreach (Transform t in new[] { octopus.shupaltsePr, octopus.shupaltseLv })
        {
            t.gameObject.AddComponent<Animator>();
            t.gameObject.SetActive(false);
            // Both tentacles start inactive, below the boss, at y -5.21.
            t.localPosition = new Vector3(t.localPosition.x, -5.21f, 1.2f);
        }
        octopus.stenaLev = Level.Make("stenaLev", 88, 5).transform;
        octopus.stenaPrav = Level.Make("stenaPrav", 102, 5).transform;
        // After 100 frames the boss has risen to local y -1.13, the right tentacle is active and
        // the left wall has moved from y 5 to -2.68.
        Engine.Frames(100);
        Assert.Equal(-1.13f, boss.transform.localPosition.y, 2);
        Assert.True(octopus.shupaltsePr.gameObject.activeSelf);
        Assert.Equal(-2.68f, octopus.stenaLev.position.y, 2);

        // Two calls with no frames between them leave the bar at -44. The two later lives, each 81
        // frames apart, take it to -132, so each life is worth 44 and the second quick call does
        // not count.
        octopus.MinusJizn();
        octopus.MinusJizn();
        Assert.Equal(-44, octopus.smalaJiznei.localPosition.x);
        for (int i = 0; i < 2; i++) { Engine.Frames(81); octopus.MinusJizn(); }
        Assert.Equal(-132, octopus.smalaJiznei.localPosition.x);
        Assert.True(octopus.shupaltseLv.gameObject.activeSelf);
        // After the sixth life the right tentacle's "ojidanie" is false, and 260 frames later both
        // tentacles have it true.
        for (int i = 0; i < 3; i++) { Engine.Frames(81); octopus.MinusJizn(); }
        Animator right = octopus.shupaltsePr.GetComponent<Animator>();
        Assert.False(right.GetBool("ojidanie"));
        Engine.Frames(260);
        Assert.True(right.GetBool("ojidanie"));
        Assert.True(octopus.shupaltseLv.GetComponent<Animator>().GetBool("ojidanie"));
        // Nine counted lives give -396 (9 × 44), and the body's "padaet" flag is set. The boss
        // then sinks 5 units over 40 frames and is destroyed within 240 more.
        for (int i = 0; i < 3; i++) { Engine.Frames(81); octopus.MinusJizn(); }
        Assert.Equal(-396, octopus.smalaJiznei.localPosition.x);
        Assert.True(body.GetBool("padaet"));
        float y = boss.transform.position.y;
        Engine.Frames(40);
        Assert.Equal(y - 5, boss.transform.position.y, 2);
        Engine.Frames(240);
        Assert.Null(Find("Boss"));
    }

    [Fact]
    public void Octopus_TentacleStrikeDropsAStone_AndAStoneKnocksAFishBack()
    {
        Platform();
        shupaltse_biet strike = Level.Make("shupaltse", 0, 0).AddComponent<shupaltse_biet>();
        strike.pil = strike.gameObject.AddComponent<ParticleSystem>();
        GameObject stone = Level.Make("kamen", 0, 0, Level.Prefabs());
        Level.Body(stone, false);
        stone.AddComponent<Counter>();
        // All four entries point at the same template, so whichever one is picked, Counter sees
        // one clone.
        strike.kamni = new[] { stone.transform, stone.transform, stone.transform, stone.transform };
        Level.Solid("rock", 0, 3, 1, 1).AddComponent<bossKamni_vbok>();
        GameObject fish = Level.Make("riba", 0, 4.5f, null, "riba_zubi");
        Level.Box(fish, 1, 1);
        Rigidbody knocked = Level.Body(fish, false);
        Engine.Frame();
        // Udar plays the particle system at once, and one frame later exactly one stone clone
        // exists.
        strike.Udar();
        Assert.True(strike.pil.isPlaying);
        Engine.Frame();
        Assert.Equal(1, Counter.made);
        Vector3 at = Find("kamen(Clone)").transform.position;
        // The clone appears somewhere in x 89.7 to 98.5 and y 6 to 15, so only a range is
        // asserted.
        Assert.InRange(at.x, 89.7f, 98.5f);
        Assert.InRange(at.y, 6, 15);
        // The fish, tagged "riba_zubi", drops onto the rock that carries bossKamni_vbok and ends
        // up with z velocity -12.
        Engine.Frames(20);
        Assert.Equal(-12, knocked.velocity.z, 2);
    }

    [Fact]
    public void Starfish_ChasesGetsStunnedPassesToStage2AndDies_AndADecorCopyPassesStarHits()
    {
        GoGoBob bob = Platform();
        // Each star is tagged "boss_zvezda" and has a "model" child with an Animator. Its "mesh"
        // grandchild has two materials.
        GameObject Starfish(string name, float x, float y)
        {
            GameObject s = Level.Make(name, x, y, null, "boss_zvezda");
            Level.Body(s, true);
            Level.Box(s, 1, 1);
            GameObject model = Part("model", s.transform);
            model.AddComponent<Animator>();
            Part("mesh", model.transform).AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
            return s;
        }
        GameObject real = Starfish("boss", 30, 5);
        boss_zvezda boss = real.AddComponent<boss_zvezda>();
        boss.smalaJiznei = (RectTransform)new GameObject("smala", true).transform;
        boss.stolb_otkr = Level.Make("stolb", 40, 0).transform;
        // The hit trigger sits under the mesh and starts tagged "riba_zubi".
        boss.collBosstrig = Level.Box(Part("trig", real.transform.GetChild(0).GetChild(0)), 1, 1, true);
        boss.collBosstrig.tag = "riba_zubi";
        Animator anim = real.transform.GetChild(0).GetComponent<Animator>();

        // By frame 100 the boss faces left and moves 0.75 every 10 frames.
        Engine.Frames(100);
        Assert.False(boss.right);
        float x = real.transform.position.x;
        Engine.Frames(10);
        Assert.Equal(x - 0.75f, real.transform.position.x, 2);

        // A fish trigger placed on the boss makes its hit trigger switch to "boss_zvezda". The
        // boss then stands still for 110 frames and gets its "riba_zubi" tag back 20 frames later.
        Level.Box(Level.Make("riba", real.transform.position.x, 5, null, "riba_zubi"), 1, 1, true);
        Engine.Frame();
        Assert.Equal("boss_zvezda", boss.collBosstrig.tag);
        x = real.transform.position.x;
        Engine.Frames(110);
        Assert.Equal(x, real.transform.position.x);
        Engine.Frames(20);
        Assert.Equal("riba_zubi", boss.collBosstrig.tag);

        GameObject decor = Starfish("decor", 10, 8);
        // The decor copy points at the real boss. A star shot from bob.snarad_zvezda at (6, 8)
        // hits the decor, and the real boss's bar moves to -80, one life.
        decor.AddComponent<boss_zvezda_decor>().zvezda_Natural = real.transform;
        Object.Instantiate(bob.snarad_zvezda, new Vector3(6, 8, 1.2f), Quaternion.identity);
        Engine.Frames(20);
        Assert.Equal(-80, boss.smalaJiznei.localPosition.x);
        // Two back-to-back calls count once: -80 to -160.
        boss.MinusJizn();
        boss.MinusJizn();
        Assert.Equal(-160, boss.smalaJiznei.localPosition.x);
        Engine.Frames(61);
        boss.MinusJizn();
        // After the next life, the animator speed reaches 2 within at most 400 frames. The loop
        // caps the wait so that a missing change fails the assert instead of hanging.
        for (int i = 0; i < 400 && anim.speed < 2; i++) Engine.Frame();
        Assert.Equal(2, anim.speed);

        Engine.Frames(61);
        boss.MinusJizn();
        Engine.Frames(61);
        boss.MinusJizn();
        // After two more spaced lives the trigger is untagged and "block" is set, and the boss is
        // destroyed within 200 frames.
        Assert.Equal("Untagged", boss.collBosstrig.tag);
        Assert.True(anim.GetBool("block"));
        Engine.Frames(200);
        Assert.Null(Find("boss"));
    }
}
