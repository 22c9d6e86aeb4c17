/*
 * Runs the final cake-eating scene. The scene object starts a repeating particle loop and two
 * eye-blink loops. After one second it gives every "eat" piece a PolygonCollider2D and its own
 * scene10 component, so mouse clicks reach each piece's OnMouseDown. Two seconds later it hides
 * the cake stand. A clicked piece is then drawn only inside sprite masks, and next() returns
 * through the loading scene to scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class scene10 : MonoBehaviour {
    /// <summary>
    /// Each component keeps its own count, so it counts clicks on that one object only.
    /// </summary>
    int count;
    /// <summary>
    /// Components added below also receive Start; a copy on an "eat" piece leaves at once, so only
    /// this object runs the particle and blink loops.
    /// </summary>
    IEnumerator Start() {
        if (gameObject.tag == "eat") yield break;
        StartCoroutine("particleComplete");
        
              
        Camera.main.aspect = 1.5f;
        StartCoroutine(close_eyes_anim());
        StartCoroutine(close_eyes_anim1());
        yield return new WaitForSeconds(1f);
        GameObject[] polyGameObjectArray = GameObject.FindGameObjectsWithTag("eat");
        foreach (GameObject f1 in polyGameObjectArray)
        {
            // Skipping pieces that already have a collider avoids stacking duplicate colliders on
            // a piece.
            if (!f1.GetComponent<PolygonCollider2D>())
            {
                // OnMouseDown needs a collider on the piece to receive clicks.
                f1.AddComponent<PolygonCollider2D>();
            }
        }
        
        GameObject[] polyGameObjectArray1 = GameObject.FindGameObjectsWithTag("eat");
        foreach (GameObject f1 in polyGameObjectArray1)
        {
            if (!f1.GetComponent<scene10>())
            {
                f1.AddComponent<scene10>();
            }
        }
        yield return new WaitForSeconds(2f);
        GameObject.Find("cake-stand").GetComponent<SpriteRenderer>().enabled = false;
    }

    void OnMouseDown()
    {

        // From here on the piece is drawn only where a SpriteMask covers it.
        gameObject.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        count++;
        // The test is an exact match, so the cake is removed once, on the eighth click of the same
        // piece. For example, a ninth click raises count to 9 and does nothing more.
        if (count == 8)
        {
            Destroy(GameObject.Find("Cake_Delicious"));
            GameObject.Find("Tap-to-eat").GetComponent<SpriteRenderer>().enabled = false;

        }
    }
     
    void Update () {
        

    }
    IEnumerator particleComplete()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();

        // The 10 s wait makes a 2 + 10 = 12 s cycle, longer than the menu's.
        yield return new WaitForSeconds(10f);

        StartCoroutine("particleComplete");
    }
    public void next ()
    {

        // Destroys the named background object before the scene load starts.
        Destroy(GameObject.Find("b.g31 (1)"));
        LoadingScene.SceneNumber = 0;
        SceneManager.LoadScene("LoadingScene");
        GameObject.Find ("click4").GetComponent<AudioSource> ().Play ();

    }

    IEnumerator close_eyes_anim()
    {


        yield return new WaitForSeconds(0.5f);
        // The sprite is looked up by name on each pass, so the object must still exist when each
        // blink runs.
        GameObject.Find("close-eyes").GetComponent<SpriteRenderer>().enabled = false;

        yield return new WaitForSeconds(1.5f);

        GameObject.Find("close-eyes").GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(close_eyes_anim());
    }
    IEnumerator close_eyes_anim1()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("close_eyess").GetComponent<SpriteRenderer>().enabled = false;

        yield return new WaitForSeconds(2f);

        GameObject.Find("close_eyess").GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(close_eyes_anim1());
    }
}
