using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of the scene "LoadingScene". Every scene change sets SceneNumber and then loads this
/// scene, which opens the scene with that build index; 0 is the first.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    public static int SceneNumber;

    void Start()
    {
        SceneManager.LoadScene(SceneNumber);
    }
}
