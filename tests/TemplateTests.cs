/*
 * Tests the menu, finish and music scripts in small scenes built with Engine.AddScene or from
 * plain objects, apart from the platform level. Scenes get build indices in the order they are
 * added, so LoadScene takes the index of the one under test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TemplateTests : Play
{
    static GameObject Make(string name, Transform parent = null) { return Level.Make(name, 0, 0, parent); }

    [Fact]
    public void LevelName_ShowsTheActiveScenesName()
    {
        // Two scenes are added so index 1 is Level 1; both name displays must show it rather than
        // the first scene's name.
        foreach (string name in new[] { "Start", "Level 1" })
            Engine.AddScene(name, () =>
            {
                Make("name").AddComponent<Text>().gameObject.AddComponent<Platformer.NameLevel>();
                Make("screen").AddComponent<Menu_StartScreen>().levelName = Make("title").AddComponent<Text>();
            });
        SceneManager.LoadScene(1);
        Engine.Frames(2);
        Assert.Equal("Level 1", Find("name").GetComponent<Text>().text);
        Assert.Equal("Level 1", Find("title").GetComponent<Text>().text);
    }

    [Fact]
    public void FinishFlag_APlayerEndsTheGameAndTheMenuMarksTheLevelDone()
    {
        // Three empty scenes take indices 0 to 2, so Level2 loads as index 3.
        for (int i = 0; i < 3; i++) Engine.AddScene("Menu" + i, () => { });
        Engine.AddScene("Level2", () =>
        {
            GameObject menu = Make("finishMenu");
            menu.SetActive(false);
            Menu_Gamefinish finish = menu.AddComponent<Menu_Gamefinish>();
            finish.Buttons = Make("buttons", menu.transform);
            finish.text = Make("text", menu.transform).AddComponent<Text>();
            // The gradient runs from red to blue, so any colour on it has red and blue summing to
            // 1.
            finish.ColorTransition = new Gradient { colorKeys = new[] { new Color(1, 0, 0), new Color(0, 0, 1) } };
            Make("manager").AddComponent<GameManager>().menuGameFinish = menu;
            Level.Box(Make("flag"), 1, 1, true).gameObject.AddComponent<GameFinishFlag>();
            // Two free bodies at x 5, one untagged and one tagged Player; only the Player one
            // moved onto the flag may open the finish menu.
            foreach (string tag in new[] { "Untagged", "Player" })
            {
                GameObject body = Level.Make(tag, 5, 0, null, tag);
                Level.Body(body, false).useGravity = false;
                Level.Box(body, 1, 1);
            }
        });
        SceneManager.LoadScene(3);
        Engine.Frames(2);
        GameObject menu = GameObject.Find("manager").GetComponent<GameManager>().menuGameFinish;
        Find("Untagged").transform.position = new Vector3(0, 0, 1.2f);
        Engine.Frame();
        Assert.False(menu.activeSelf);
        Find("Player").transform.position = new Vector3(0, 0, 1.2f);
        Engine.Frame();
        Assert.True(menu.activeSelf);
        // One frame after opening, the buttons are hidden, PlayerPrefs marks the level done under
        // its scene name and the text colour lies on the gradient; 50 frames later the buttons
        // appear and the colour has moved.
        Engine.Frame();
        Menu_Gamefinish finish = menu.GetComponent<Menu_Gamefinish>();
        Assert.False(finish.Buttons.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Color c = finish.text.color;
        Assert.Equal(1, c.r + c.b, 3);
        Engine.Frames(50);
        Assert.True(finish.Buttons.activeSelf);
        Assert.NotEqual(c.r, finish.text.color.r);
    }

    [Fact]
    public void Music_StopsTheGeneralTrackAndPlaysTheWorldsOwn()
    {
        GameObject audio = Make("audio");
        audio.AddComponent<EasyAudioUtility>();
        AudioSource bg = Make("BG", audio.transform).AddComponent<AudioSource>();
        AudioSource world = Make("Word2", audio.transform).AddComponent<AudioSource>();
        // BG plays first; one frame of MusicBG named for Word2 must stop it, start the Word2 child
        // and register itself as MusicBG.Instance.
        bg.Play();
        Make("music").AddComponent<MusicBG>().NameMusicWord = "Word2";
        Engine.Frame();
        Assert.False(bg.isPlaying);
        Assert.True(world.isPlaying);
        Assert.Same(MusicBG.Instance, Find("music").GetComponent<MusicBG>());
    }
}
