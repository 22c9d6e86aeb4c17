/*
 * Watches collider_55 for objects tagged "pens". After an initial 0.1 s wait it removes the pen's
 * Drag, turns off its collider and starts its Animator, with a 0.1 s gap between each step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SharedClass1;
using UnityEngine.SceneManagement;


public class collider_55 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator OnTriggerEnter(Collider col)
    {
        // The wait comes before the name and tag check, so every entry starts a coroutine, even
        // one that matches nothing.
        yield return new WaitForSeconds(0.1f);

        if (this.gameObject.transform.name == "collider_55" && col.gameObject.transform.tag == "pens")
        {
            SharedClass.play_sound("dragging");

            Destroy(col.gameObject.GetComponent<Drag>());

            yield return new WaitForSeconds(0.1f);

            col.gameObject.GetComponent<BoxCollider>().enabled = false;

            yield return new WaitForSeconds(0.1f);

            col.gameObject.GetComponent<Animator>().enabled = true;

        }
    }
}
