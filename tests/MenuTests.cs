/*
 * Tests drive the menu, sound switches, quality toggle, intro cutscene and camera positions. They
 * assert on Time.timeScale, active flags, PlayerPrefs values, static GoGoBob counters and the
 * active scene's name. Scenes are added with Engine.AddScene and loaded by index. Switch builds an
 * "images" child holding an active "on" image and an inactive "off" image, and Shown reads that
 * pair back.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Objects are built at y 3 and only then given their active flag.
    /// </summary>
    static GameObject Make(string name, bool active = true, Transform parent = null)
    {
        GameObject g = Level.Make(name, 0, 3, parent);
        g.SetActive(active);
        return g;
    }

    [Fact]
    public void Menu_PausesRestartsLoadsSavesTheLevelAndShowsTheAd()
    {
        Platform();
        Engine.AddScene("Menu", () => { });
        // The Menuha component is taken from "Canvas" after Platform().
        Menuha menu = Find("Canvas").GetComponent<Menuha>();
        menu.PauseOn();
        Assert.Equal(0, Time.timeScale);
        Assert.True(menu.menuPausi.activeSelf);
        Assert.False(menu.menuInterfeisa.activeSelf);
        menu.PauseOff();
        // PauseOff does not return timeScale to 1 but to 1.25.
        Assert.Equal(1.25f, Time.timeScale);
        Assert.False(menu.menuPausi.activeSelf);
        Assert.True(menu.menuInterfeisa.activeSelf);

        menu.Reklamiruiu();
        // The ad is logged only between frames 25 and 27 after Reklamiruiu.
        Engine.Frames(25);
        Assert.DoesNotContain("ad shown", log.ToString());
        Engine.Frames(2);
        Assert.Contains("Interstitial ad shown", log.ToString());

        // ZapisProidennogoUrovna keeps a saved 5 and turns a saved 0 into 1.
        PlayerPrefs.SetInt("proideno", 5);
        menu.ZapisProidennogoUrovna();
        Assert.Equal(5, PlayerPrefs.GetInt("proideno"));
        PlayerPrefs.SetInt("proideno", 0);
        menu.ZapisProidennogoUrovna();
        Assert.Equal(1, PlayerPrefs.GetInt("proideno"));

        GoGoBob.coins = 7;
        GoGoBob.ostalosHP = 1;
        GoGoBob.zvezdochki = 2;
        save_optimisations.nomerPoint = 1;
        // RestartLvl saves the coins (7), resets HP to 3 and the stars to 0, and puts AngryBob
        // back at x 0 even though nomerPoint is 1.
        menu.RestartLvl();
        Engine.Frames(3);
        Assert.Equal(7, PlayerPrefs.GetInt("coins"));
        Assert.Equal(3, GoGoBob.ostalosHP);
        Assert.Equal(0, GoGoBob.zvezdochki);
        Assert.Equal(0, Find("AngryBob(Clone)").transform.position.x, 2);
        Assert.Equal("7", Label("coins", 0).text);

        GoGoBob.coins = 9;
        GoGoBob.ostalosHP = 1;
        GoGoBob.zvezdochki = 2;
        save_optimisations.nomerPoint = 1;
        // timeScale is zeroed first to show that loading a scene restores it to 1.25.
        Time.timeScale = 0;
        // LoadSceneNomer(1) opens "Menu". It also saves the coins, resets HP and stars, and sets
        // nomerPoint to 0.
        Find("Canvas").GetComponent<Menuha>().LoadSceneNomer(1);
        Engine.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(9, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1.25f, Time.timeScale);
        Assert.Equal(3, GoGoBob.ostalosHP);
        Assert.Equal(0, GoGoBob.zvezdochki);
        Assert.Equal(0, save_optimisations.nomerPoint);
    }

    static T Switch<T>() where T : MonoBehaviour, new()
    {
        GameObject g = Make("switch");
        GameObject images = Make("images", true, g.transform);
        Make("on", true, images.transform);
        Make("off", false, images.transform);
        return g.AddComponent<T>();
    }

    static bool[] Shown(Component s)
    {
        Transform images = s.transform.GetChild(0);
        // Shown returns the "on" flag and then the "off" flag.
        return new[] { images.GetChild(0).gameObject.activeSelf, images.GetChild(1).gameObject.activeSelf };
    }

    [Fact]
    public void SoundSwitches_ToggleTheirSourcesAndImagesAndKeepZvukOn()
    {
        AudioSource camera = Make("Main Camera").AddComponent<AudioSource>();
        Zvuk_On_Off sound = Switch<Zvuk_On_Off>();
        var sources = new AudioSource[7];
        // Seven sources are made, one for each shar field of Zvuk_On_Off2.
        for (int i = 0; i < 7; i++) sources[i] = Make("shar" + i).AddComponent<AudioSource>();
        Zvuk_On_Off2 Balls()
        {
            Zvuk_On_Off2 b = Switch<Zvuk_On_Off2>();
            b.shar1 = sources[0].transform; b.shar2 = sources[1].transform; b.shar3 = sources[2].transform;
            b.shar4 = sources[3].transform; b.shar11 = sources[4].transform; b.shar22 = sources[5].transform;
            b.shar33 = sources[6].transform;
            return b;
        }
        Zvuk_On_Off2 balls = Balls();
        Engine.Frame();
        // Turning the sound off disables the camera's source, swaps the images and saves zvukOn as
        // -1. Turning it on again saves 1.
        sound.OnOffZvuk();
        Assert.False(camera.enabled);
        Assert.Equal(new[] { false, true }, Shown(sound));
        Assert.Equal(-1, PlayerPrefs.GetInt("zvukOn"));
        balls.OnOffZvuk();
        Assert.All(sources, s => Assert.False(s.enabled));
        // A second OnOffZvuk call on the ball switch turns all seven sources back on.
        balls.OnOffZvuk();
        Assert.All(sources, s => Assert.True(s.enabled));
        Assert.Equal(new[] { true, false }, Shown(balls));
        Assert.Equal(1, PlayerPrefs.GetInt("zvukOn"));
        sound.OnOffZvuk();
        Assert.True(camera.enabled);

        // With zvukOn saved as -1, new switches start in the off state after one frame, and the
        // sources and camera stay disabled.
        PlayerPrefs.SetInt("zvukOn", -1);
        Zvuk_On_Off again = Switch<Zvuk_On_Off>();
        Zvuk_On_Off2 ballsAgain = Balls();
        Engine.Frame();
        Assert.False(camera.enabled);
        Assert.Equal(new[] { false, true }, Shown(again));
        Assert.All(sources, s => Assert.False(s.enabled));
        Assert.Equal(new[] { false, true }, Shown(ballsAgain));
    }

    [Fact]
    public void Quality_TogglesLevelZeroAndTheLevelSavedOnce_WithItsLabels()
    {
        lowQuality Quality()
        {
            lowQuality q = Make("quality").AddComponent<lowQuality>();
            q.textLow = Make("low"); q.textLow1 = Make("low1"); q.textLow2 = Make("low2");
            q.textNorm = Make("norm"); q.textNorm1 = Make("norm1"); q.textNorm2 = Make("norm2");
            Engine.Frame();
            return q;
        }
        lowQuality first = Quality();
        // The first instance saves QualityLev 3.
        Assert.Equal(3, PlayerPrefs.GetInt("QualityLev"));
        // SmenaQuatinyMin drops the quality to level 0 and sets CurrentQua to 1.
        first.SmenaQuatinyMin();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentQua"));
        Assert.False(first.textLow2.activeSelf);
        Assert.True(first.textNorm1.activeSelf);
        // A new instance reads the saved state, so its "norm" label is shown and its "low" label
        // hidden.
        lowQuality second = Quality();
        Assert.True(second.textNorm.activeSelf);
        Assert.False(second.textLow.activeSelf);
        // Its toggle goes back to level 3, the level saved once in QualityLev, and sets CurrentQua
        // to 2.
        second.SmenaQuatinyMin();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentQua"));
        Assert.True(second.textLow1.activeSelf);
        Assert.False(second.textNorm2.activeSelf);
    }

    static void Intro()
    {
        GameObject mag = Make("mag");
        mag.AddComponent<Animator>().enabled = false;
        mag.AddComponent<AudioSource>();
        katscena1 cut = mag.AddComponent<katscena1>();
        cut.blackfone = Make("fon").AddComponent<Image>();
        cut.textfone1 = Make("titr1").AddComponent<Text>();
        cut.textfone2 = Make("titr2").AddComponent<Text>();
        cut.bob = Make("bob").transform;
        cut.bobanim = cut.bob.gameObject.AddComponent<Animator>();
        cut.cam = Make("cam").transform;
        cut.cam.gameObject.AddComponent<Animator>().enabled = false;
        cut.effect1 = Make("effect", false);
        Transform hand = Make("ruka").transform;
        // The three items start inactive under the hand object; the test checks that Kladet frees
        // each one from it.
        cut.gubka = Make("gubka", false, hand).transform;
        cut.dinamit = Make("dinamit", false, hand).transform;
        cut.rogi = Make("rogi", false, hand).transform;
        cut.resunok = Make("resunok", false).transform;
        cut.iskriEF = mag.AddComponent<ParticleSystem>();
    }

    [Fact]
    public void Cutscene_FadesTitlesLaysDownThreeItemsAndEndsInSceneZero_OrSkips()
    {
        Engine.AddScene("Menu", () => { });
        Engine.AddScene("Intro", Intro);
        // "Intro" is scene 1. Skipnut reaches "Menu" in one frame.
        SceneManager.LoadScene(1);
        Engine.Frames(2);
        Find("mag").GetComponent<katscena1>().Skipnut();
        Engine.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);

        SceneManager.LoadScene(1);
        Engine.Frame();
        katscena1 cut = Find("mag").GetComponent<katscena1>();
        // 175 frames in, the first title's alpha is about 0.45 and the mag animator has been
        // enabled.
        Engine.Frames(175);
        Assert.Equal(0.45f, cut.textfone1.color.a, 1);
        Assert.True(cut.GetComponent<Animator>().enabled);
        Engine.Frames(150);
        Assert.True(cut.effect1.activeSelf);
        Assert.True(cut.GetComponent<Animator>().GetBool("kladet"));
        // Each Beret shows the next item and each Kladet unparents it. After the third item,
        // "kladet" is cleared.
        foreach (Transform item in new[] { cut.gubka, cut.dinamit, cut.rogi })
        {
            cut.Beret();
            Assert.True(item.gameObject.activeSelf);
            cut.Kladet();
            Assert.Null(item.parent);
        }
        Assert.False(cut.GetComponent<Animator>().GetBool("kladet"));
        Engine.Frames(50);
        Assert.Equal(2, cut.rogi.position.y, 2);
        // By frame 585 the drawing is shown and the camera's animator is enabled.
        Engine.Frames(210);
        Assert.True(cut.resunok.gameObject.activeSelf);
        Assert.True(cut.cam.GetComponent<Animator>().enabled);
        // The cutscene is still in "Intro" at frame 1035 and reaches "Menu" within 20 more frames.
        Engine.Frames(450);
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        Engine.Frames(20);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CameraPositions_GoPosSetsTheAnimatorsPos()
    {
        CamposScript campos = Make("campos").AddComponent<CamposScript>();
        campos.cam = Make("cam").transform;
        Animator anim = campos.cam.gameObject.AddComponent<Animator>();
        Engine.Frame();
        // GoPos writes its argument into the animator's "pos" integer.
        campos.GoPos(2);
        Assert.Equal(2, anim.GetInteger("pos"));
    }
}
