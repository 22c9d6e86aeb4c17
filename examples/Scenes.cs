using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The engine's part for the first screens: when a scene loads, it creates the objects that
/// the scene's scripts look up by name, with the components they use, and adds the scripts.</summary>
public static class Scenes
{
    /// <summary>
    /// The position in this array is the build index: LoadingScene.SceneNumber 0 reopens MainMenu,
    /// 1 opens FruitSelection and 3 is LoadingScene itself.
    /// </summary>
    public static readonly string[] Build = { "MainMenu", "FruitSelection", "Gathering", "LoadingScene" };

    public static void Register()
    {
        Host.BuildScenes = Build;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "MainMenu") MainMenu();
            else if (scene.name == "FruitSelection") FruitSelection();
            else if (scene.name == "LoadingScene") Make("loading").AddComponent<LoadingScene>();
        };
    }

    static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    static void Common()
    {
        Make("Main Camera", typeof(Camera)).tag = "MainCamera";
        GameObject.Find("Main Camera").transform.position = new Vector3(0, 0, -10);
        foreach (var name in new[] { "CompleteParticle", "Spiral_02.1.2 Fairydust2", "Gud" }) Make(name, typeof(ParticleSystem));
        foreach (var name in new[] { "particle", "particle2", "click4" }) Make(name, typeof(AudioSource));
    }

    public static void MainMenu()
    {
        Common();
        foreach (var name in new[] { "rateUs", "moreGames", "wheel" }) Make(name);
        Make("machine").transform.position = new Vector3(2f, -2f, 0f);
        var playSign = Make("play-btn", typeof(SpriteRenderer));
        var btnPlay = Make("btnPlay", typeof(Button));
        // Inactive from the start, so GameObject.Find cannot reach it; main_scene gets it through
        // its field instead.
        btnPlay.SetActive(false);

        // AddComponent runs Awake and OnEnable at once on this active object, before the fields
        // below are set; Start runs in the next frame and sees them filled.
        var menu = Make("main 1").AddComponent<main_scene>();
        menu.close_eyes = Make("close_eyes", typeof(SpriteRenderer));
        menu.close_eyes1 = Make("close_eyes1", typeof(SpriteRenderer));
        menu.close_eyes2 = Make("close_eyes2", typeof(SpriteRenderer));
        menu.btnPlay = btnPlay;
        menu.rateUs1 = Make("rate", typeof(Button)).GetComponent<Button>();
        menu.moreFun1 = Make("moreFun", typeof(Button)).GetComponent<Button>();

        var exit = Make("exit").AddComponent<ExitPopUp>();
        exit.ExitPopBg = Make("ExitPopBg", typeof(Image));
        exit.playOfMainPage = playSign;
        exit.rateOfMainPage = menu.rateUs1.gameObject;
        exit.moreFunOfMainPage = menu.moreFun1.gameObject;
        exit.buttonAudioSource = Make("buttonSound", typeof(AudioSource)).GetComponent<AudioSource>();
        exit.buttonClickSound = new AudioClip { name = "button click" };
        exit.arrayOfColors = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
        exit.RateUs_Android = "https://store.example/rate";
        exit.MoreFun_Android = "https://store.example/more";
    }

    public static void FruitSelection()
    {
        Common();
        Make("selection").AddComponent<Selection_main>();
    }
}
