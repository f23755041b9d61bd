/*
 * Checks the start menu's buttons, the continue label and the music player. Each is built in an
 * empty scene and then stepped once, so that the requested load takes effect.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    static void Click(System.Action<start> button, int scene)
    {
        // A fresh menu is made per click, since each load removes the previous menu along with
        // every other unkept root object.
        button(Make<start>("menu"));
        Host.Step(Frame);
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        // Clicks run in order, each starting in the scene the previous one loaded. For example,
        // nextlevel is pressed in scene 3 and expects 4.
        Click(menu => menu.StartGame(""), 2);
        Click(menu => menu.win(""), 3);
        Click(menu => menu.nextlevel(""), 4);
        Click(menu => menu.playagain(""), 3);
        Click(menu => menu.nextlevelwin(""), 5);
        playerprefsmanager.SetCurrentLevel(3);
        Click(menu => menu.levels(""), 1);
        Click(menu => menu.startmenu(""), 0);
        // LoadScene(int) here accepts any index, so 8 is reached even though only four scene names
        // are listed.
        Click(menu => menu.Continiue(), 8);
        var quit = false;
        Application.quitting += () => quit = true;
        // No step is needed, because Quit raises quitting at once.
        Make<start>("menu").quitgame("");
        Assert.True(quit);
    }

    [Fact]
    public void ContinueWithNothingSavedLoadsTheStartMenu()
    {
        Load(2);
        // Host.Reset has cleared the saved settings, so nothing is saved.
        Click(menu => menu.Continiue(), 0);
    }

    [Fact]
    public void SavedLevelShowsOnTheContinueLabel()
    {
        Load(2);
        playerprefsmanager.SetCurrentLevel(3);
        Assert.Equal(5, playerprefsmanager.GetCurrentLevel());
        var label = Make<continiue_text>("continue");
        label.ConText = label.gameObject.AddComponent<Text>();
        Host.Step(Frame);
        Assert.Equal("continue lvl 2", label.ConText.text);
    }

    [Fact]
    public void OneMusicPlayerSwitchesClipsAcrossLoads()
    {
        var prefab = Prefab<AudioSource>("music");
        var music = prefab.gameObject.AddComponent<backgrounm>();
        music.startclip = new AudioClip("start");
        music.Gameclip = new AudioClip("game");
        var player = Object.Instantiate(prefab.gameObject, default, Quaternion.identity).GetComponent<AudioSource>();
        // The clone is expected to survive this load, which here needs DontDestroyOnLoad, the only
        // setter of kept.
        Load(2);
        Assert.Equal(("game", true, true), (player.clip.name, player.loop, player.isPlaying));
        var copy = Object.Instantiate(prefab.gameObject, default, Quaternion.identity);
        Load(3);
        Assert.False((bool)copy);
        Assert.True((bool)player.gameObject);
        Assert.Equal(("start", true), (player.clip.name, player.isPlaying));
    }
}
