/*
 * Holds the animation-end callbacks for a fruit and dough step. Fruits_completed swaps the current
 * fruit's sprite for its placed version. doughs_comp retires Tool1, plays the completion particles
 * and slides object "1 (5)" away. That tween's completion calls AgainPlanning, which advances the
 * scene counter and reloads Scene4_1.
 */
using System.Collections;
using System.Collections.Generic;
using SharedClass1;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimationCompleted : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
    public void Fruits_completed()
    {
        SharedClass.stop_sound("dragging");
        // Both lookups use fruit_count as it stands, so at a count of 3 Fruit_3 is hidden and
        // Fruit_placed3 is shown.
        GameObject.Find("Fruit_" + GameManager.Instance.fruit_count).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Fruit_placed" + GameManager.Instance.fruit_count).GetComponent<SpriteRenderer>().enabled = true;
    }
    public void doughs_comp()
    {
        SharedClass.stop_sound("dragging");
        // Turning off the collider and animator and destroying the scene4_1 component stop all
        // further interaction with Tool1 before it is tweened away.
        GameObject.Find("Tool1").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("Tool1").GetComponent<Animator>().enabled = false;
        Destroy(GameObject.Find("Tool1").GetComponent<scene4_1>());

        iTween.MoveTo(GameObject.Find("Tool1"), iTween.Hash
                                                     ("x",8.71f,"easetype", iTween.EaseType.easeInOutBounce,"islocal", true, "time", 0.7f, "delay", 1f));
        StartCoroutine("particleComplete");

        SharedClass.stop_sound("dragging");


        // The 1.5 s delay starts this move after Tool1's move, which waits 1 s. OnCompleteTarget
        // sends the AgainPlanning callback to this component.
        iTween.MoveTo(GameObject.Find("1 (5)"), iTween.Hash
                                                     ("x", 8f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true, "time", 0.7f, "delay", 1.5f,"OnComplete","AgainPlanning","OnCompleteTarget",gameObject));

    }

    IEnumerator particleComplete()
    {
        GameObject.Find("CompleteParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        GameObject.Find("Spiral_02.1.2 Fairydust2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("particle2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3f);
    }
    public void AgainPlanning()
    {
        GameManager.Instance.SceneCount++;
        SceneManager.LoadScene("Scene4_1");
    }
}
