using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The start: plays the first screens on the engine stand-in, doing the engine's part
/// (building each scene, running frames, pressing what a player would) and printing what happens.</summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Host.Run(3f);

        var menu = GameObject.Find("main 1").GetComponent<main_scene>();
        Console.WriteLine("Stopping the wheel; the machine slides in.");
        menu.wheelStop();
        Host.Run(4f);
        Console.WriteLine("Play button shown: " + menu.btnPlay.activeSelf);

        Console.WriteLine("Pressing Play.");
        menu.btnPlayF();
        Host.Run(0.1f);

        Console.WriteLine("Picking fruit 2.");
        UnityEngine.Object.FindObjectOfType<Selection_main>().buttonClick(2);
        Host.Run(3.2f);
        Console.WriteLine("Now in scene " + SceneManager.GetActiveScene().name + " (build index "
            + SceneManager.GetActiveScene().buildIndex + "), selected fruit " + GameManager.Instance.selected_fruit);
    }
}
