/*
 * Loads the first real scenes through SceneManager and drives their scripts: the main menu's
 * blink, wheel and buttons, the exit pop-up, the loading screen and fruit selection. Each test
 * checks what the scripts leave behind: active scene, opened store URLs, the quit request, sounds
 * and shown objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FirstScreensTests : World
{
    public FirstScreensTests()
    {
        // Registers the scenes before each test so LoadScene can find them by name.
        Scenes.Register();
    }

    /// <summary>
    /// Loads a scene and runs one frame, so its scripts have started before the test acts.
    /// </summary>
    static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    [Fact]
    public void Main_menu_blinks_stops_the_wheel_shows_play_and_opens_the_loading_screen()
    {
        Open("MainMenu");
        // Blink timing: the eyes are shut at 0.4 s, open at 0.6 s and 1.9 s, and shut again at 2.1
        // s.
        Host.Run(0.4f);
        Assert.True(Shown("close_eyes"));
        Host.Run(0.2f);
        Assert.False(Shown("close_eyes"));
        Host.Run(1.3f);
        Assert.False(Shown("close_eyes"));
        Host.Run(0.2f);
        Assert.True(Shown("close_eyes"));

        var menu = GameObject.Find("main 1").GetComponent<main_scene>();
        menu.wheelStop();
        Host.Run(2f);
        Assert.True(Shown("play-btn"));
        Host.Run(1.2f);
        Near(-1.06f, At("machine").x);
        Assert.False(Shown("play-btn"));
        Assert.True(menu.btnPlay.activeSelf);

        menu.rateUs();
        menu.moreFun();
        Assert.Equal(2, Application.openedUrls.Count);
        Assert.All(Application.openedUrls, url => Assert.StartsWith("https://play.google.com/store/apps/", url));

        // btnPlayF sets target build index 1, and the loading screen becomes the active scene on
        // the next frame.
        menu.btnPlayF();
        Assert.Equal(1, LoadingScene.SceneNumber);
        Host.Frame();
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Escape_opens_the_exit_pop_up_and_its_buttons_close_rate_and_quit()
    {
        Open("MainMenu");
        var exit = Object.FindObjectOfType<ExitPopUp>();
        Host.Frame();
        Assert.False(exit.ExitPopBg.activeSelf);

        Host.Key(KeyCode.Escape, true);
        Host.Frame();
        Assert.True(exit.ExitPopBg.activeSelf);
        Assert.Contains(exit.ExitPopBg.GetComponent<Image>().color, exit.arrayOfColors);
        Assert.False(exit.playOfMainPage.activeSelf);
        Assert.False(exit.rateOfMainPage.activeSelf);
        Host.Key(KeyCode.Escape, false);

        exit.NoButton();
        Assert.Equal(Color.white, exit.ExitPopBg.GetComponent<Image>().color);
        Assert.False(exit.ExitPopBg.activeSelf);
        Assert.True(exit.playOfMainPage.activeSelf && exit.rateOfMainPage.activeSelf && exit.moreFunOfMainPage.activeSelf);

        // Setting rateOfMainPage to null checks that the pop-up still opens and closes without
        // that field.
        exit.rateOfMainPage = null;
        Host.Key(KeyCode.Escape, true);
        Host.Frame();
        Assert.True(exit.ExitPopBg.activeSelf);
        Assert.False(exit.moreFunOfMainPage.activeSelf);
        exit.NoButton();
        Assert.True(exit.moreFunOfMainPage.activeSelf);

        exit.rateButton();
        exit.moreFunButton();
        Assert.Equal(new[] { exit.RateUs_Android, exit.MoreFun_Android }, Application.openedUrls);
        exit.YesButton();
        Assert.True(Application.quitRequested);
        // Five button calls are made in this test (NoButton twice, then rate, more fun and yes),
        // and five one-shots are expected, each of them the click sound.
        Assert.Equal(5, exit.buttonAudioSource.oneShots.Count);
        Assert.All(exit.buttonAudioSource.oneShots, clip => Assert.Same(exit.buttonClickSound, clip));
    }

    [Fact]
    public void The_loading_screen_opens_the_scene_of_the_build_index_it_was_given()
    {
        LoadingScene.SceneNumber = 2;
        Open("LoadingScene");
        // A second frame lets the loading screen open build index 2, which is the Gathering scene.
        Host.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Gathering", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Picking_a_fruit_stores_it_and_opens_the_third_scene_after_three_seconds()
    {
        Open("FruitSelection");
        Host.Frame();
        Object.FindObjectOfType<Selection_main>().buttonClick(4);
        Assert.Equal(4, Game.selected_fruit);
        Assert.True(Playing("click4"));

        // The handler is subscribed after the click, so only loads caused by the delay are
        // recorded.
        var loaded = new List<int>();
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.buildIndex);
        // Nothing loads by 2.9 s. After 0.2 s more (3.1 s in all) three seconds have passed, and
        // build indexes 3 and then 2 have loaded in that order.
        Host.Run(2.9f);
        Assert.Empty(loaded);
        Host.Run(0.2f);
        Assert.Equal(new[] { 3, 2 }, loaded);
    }
}
