/*
 * Sets up scene 2 with a fixed 1.5 camera aspect, clears the shared things counter and starts the
 * indicator motion. next() goes through LoadingScene with SceneNumber 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class Scene2 : MonoBehaviour
{

    public void next()
    {
			LoadingScene.SceneNumber = 3;
		SceneManager.LoadScene("LoadingScene");
        GameObject.Find("click4").GetComponent<AudioSource>().Play();
    }


    // Use this for initialization
    void Start()
    {
       
            
        Camera.main.aspect = 1.5f;
        

        GameManager.Instance.thingsCount = 0;
		SharedClass1.SharedClass.indicator_movement_x ("indicator1", -1.76f, 7f);

    }


    // Update is called once per frame
    void Update()
    {
 
    }

    public void btnPlayF()
    {
    }
}
