/*
 * Drives two scene scripts through a full round by building bare GameObjects with the components
 * each script looks up. It then steps frames and simulated seconds, checking positions, enabled
 * flags and the shared Game counters. The dough test rolls and stamps the dough with scene4_1 and
 * waits for the Scene4_1 reload. It then checks that scene4_1 and scene4_2 reset their counters
 * and send the same scene number. The shapes test wires nine Scene5 instances to shared arrays of
 * machines, pens and shapes, plays one shape from its button to Ok1, then plays the sixth Ok1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DoughAndShapesTests : World
{
    /// <summary>
    /// Used both to place collider_55 and as the pen's drag target, so the drop lands on that
    /// collider.
    /// </summary>
    static readonly Vector3 Stamp = new Vector3(-20, -20, 0);

    /// <summary>
    /// Builds the objects scene4_1 looks up by name. The animators and the handle collider start
    /// disabled so the test can see the script turn them on.
    /// </summary>
    void DoughScene()
    {
        Common("indicator1", "next", "machine", "dough_mc", "1 (5)");
        Make("Doughs", typeof(Animator), typeof(AnimationCompleted)).GetComponent<Animator>().enabled = false;
        var handle = Make("handle", typeof(BoxCollider), typeof(scene4_1));
        handle.GetComponent<BoxCollider>().enabled = false;
        Make("Tool1", typeof(Animator), typeof(BoxCollider), typeof(scene4_1)).GetComponent<Animator>().enabled = false;
        Make("scene", typeof(scene4_1));
    }

    [Fact]
    public void Rolling_the_dough_stamps_it_and_the_tool_leaves_before_the_scene_reloads()
    {
        var loaded = new List<string>();
        // Rebuilds the scene objects whenever Scene4_1 loads, so the lookups after the reload find
        // them. It also records every load, so the test can check that the reload happens once and
        // at the right time.
        SceneManager.sceneLoaded += (scene, mode) => { loaded.Add(scene.name); if (scene.name == "Scene4_1") DoughScene(); };
        DoughScene();
        // A nonzero count_bowls shows that the first frame resets it to 0.
        Game.count_bowls = 3;
        Host.Frame();
        Assert.Equal(0, Game.count_bowls);
        Host.Run(1f);
        Assert.True(Shown("indicator1"));
        Assert.True(Get<BoxCollider>("handle").enabled);
        Near(0f, GameObject.Find("next").transform.localPosition.x);

        // Tapping the handle hides the hint and puts dough_mc under machine before its 3.8 s move.
        Tap(GameObject.Find("handle"));
        Assert.False(Shown("indicator1"));
        Assert.Same(GameObject.Find("machine").transform, GameObject.Find("dough_mc").transform.parent);
        Host.Run(3.8f);
        Near(-2.06f, GameObject.Find("dough_mc").transform.localPosition.y);
        Near(40f, GameObject.Find("handle").transform.eulerAngles.z);
        Near(0.25f, GameObject.Find("Tool1").transform.localPosition.x);

        // Holding Tool1 turns both animators on and hides the dough. Releasing stops both, so the
        // roll only runs while Tool1 is pressed.
        Host.Press(GameObject.Find("Tool1"));
        Host.Frame();
        Assert.False(Shown("dough_mc"));
        Assert.True(Get<Animator>("Tool1").enabled && Get<Animator>("Doughs").enabled);
        Host.Release();
        Host.Frame();
        Assert.False(Get<Animator>("Tool1").enabled || Get<Animator>("Doughs").enabled);

        // doughs_comp is sent by hand as the end of the Doughs animation. After it, Tool1 loses
        // both its collider and its scene4_1, so it can't be pressed again.
        GameObject.Find("Doughs").SendMessage("doughs_comp");
        Host.Frame();
        Assert.False(Get<BoxCollider>("Tool1").enabled);
        Assert.Null(Get<scene4_1>("Tool1"));
        // Timing of the reload: 1.8 s after doughs_comp nothing has loaded, and 0.5 s later (2.3 s
        // in all) Scene4_1 has loaded exactly once.
        Host.Run(1.8f);
        Near(8.71f, GameObject.Find("Tool1").transform.localPosition.x);
        Assert.Empty(loaded);
        Host.Run(0.5f);
        Assert.Equal(new[] { "Scene4_1" }, loaded);
        Assert.Equal(1, Game.SceneCount);
        Host.Run(1.8f);
        Near(388f, GameObject.Find("next").transform.localPosition.x);

        // scene4_2 resets count_bowls the same way on its first frame.
        Game.count_bowls = 2;
        var plain = Make("plain", typeof(scene4_2)).GetComponent<scene4_2>();
        Host.Frame();
        Assert.Equal(0, Game.count_bowls);
        Game.ovenCount = 1;
        // Both next() methods are checked to set SceneNumber to 6 and clear ovenCount from 1.
        Object.FindObjectOfType<scene4_1>().next();
        Assert.Equal((6, 0), (LoadingScene.SceneNumber, Game.ovenCount));
        (Game.ovenCount, LoadingScene.SceneNumber) = (1, 0);
        plain.next();
        Assert.Equal((6, 0), (LoadingScene.SceneNumber, Game.ovenCount));
    }

    [Fact]
    public void Stamping_a_shape_runs_pen_machine_and_ok_and_the_sixth_ok_brings_next()
    {
        Common("main_object", "machine_btn", "next", "grid", "grid (1)");
        // Makes an object and deactivates it, so the test can see which machine, pen or shape a
        // step activates.
        GameObject Hidden(string name, params System.Type[] components)
        {
            var go = Make(name, components);
            go.SetActive(false);
            return go;
        }
        var machines = new GameObject[6];
        var pens = new GameObject[6];
        var shapes = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            machines[i] = Hidden("machine" + (i + 1));
            pens[i] = Hidden("pen" + (i + 1), typeof(Animator), typeof(Drag), typeof(AnimComplete));
            pens[i].tag = "pens";
            pens[i].GetComponent<Animator>().enabled = false;
            shapes[i] = Hidden("shape" + (i + 1));
            // Each sketch starts masked, so the later check can see the machine switch sketch1 to
            // no mask.
            Make("sketch" + (i + 1), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        }
        var names = new[] { "btn_Shape1", "btn_Shape2", "btn_Shape3", "btn_Shape4", "btn_Shape5", "btn_Shape6", "machine_btn", "Ok1", "scene" };
        foreach (var name in names)
        {
            // machine_btn already exists from Common and is reused; the other objects are made
            // here.
            var go = GameObject.Find(name) ?? Make(name);
            // Adds only a missing Animator or BoxCollider, keeping any component that Common
            // already gave.
            foreach (var type in new[] { typeof(Animator), typeof(BoxCollider) }) if (go.GetComponent(type) == null) go.AddComponent(type);
            // Only btn_Shape1 starts tappable; Ok1 unlocks the later buttons.
            go.GetComponent<BoxCollider>().enabled = name == "btn_Shape1";
            // Every Scene5 gets the same three arrays, so whichever object's script runs, it
            // drives the same machines, pens and shapes.
            var script = go.AddComponent<Scene5>();
            (script.machines, script.pens, script.shapes) = (machines, pens, shapes);
        }
        Make("collider_55", Stamp, typeof(BoxCollider), typeof(collider_55));
        Make("dot", typeof(SpriteRenderer)).tag = "dots";
        // shapeCount starts at 4 to show that the first frame clears it.
        Game.shapeCount = 4;
        Host.Frame();
        Assert.Equal(0, Game.shapeCount);
        Assert.Equal(DorbeVan.TeldetixAdPostion.BOTTOM, DorbeVan.banner);

        Tap(GameObject.Find("btn_Shape1"));
        Assert.True(machines[0].activeSelf && pens[0].activeSelf);
        Assert.True(Shown("main_object"));
        Assert.False(Get<BoxCollider>("btn_Shape1").enabled);
        Host.Run(1.8f);
        Near(0.7f, GameObject.Find("main_object").transform.localPosition.x);
        Near(3.28f, pens[0].transform.localPosition.x);

        // Dropping the pen on Stamp starts its animation and removes both Drag and the collider,
        // so the pen can't be dragged again.
        DragTo(pens[0], Stamp);
        Host.Run(0.3f);
        Assert.Null(pens[0].GetComponent<Drag>());
        Assert.False(pens[0].GetComponent<BoxCollider>().enabled);
        Assert.True(pens[0].GetComponent<Animator>().enabled);

        // AnimCompleteFunc ends the pen step: shapeCount goes from 0 to 1, the animator stops and
        // the pen slides out.
        pens[0].SendMessage("AnimCompleteFunc");
        Assert.Equal(1, Game.shapeCount);
        Assert.False(pens[0].GetComponent<Animator>().enabled);
        Host.Run(1.9f);
        Near(7.84f, pens[0].transform.localPosition.x);
        Near(3.93f, GameObject.Find("machine_btn").transform.localPosition.x);

        // DragTests shows that Tap needs an enabled collider, and this one is switched on here by
        // hand before the tap.
        GameObject.Find("machine_btn").GetComponent<BoxCollider>().enabled = true;
        Tap(GameObject.Find("machine_btn"));
        Host.Run(1f);
        Near(-3.19f, machines[0].transform.localPosition.y);
        Host.Run(1.1f);
        Assert.True(shapes[0].activeSelf);
        Assert.False(Shown("main_object"));
        Assert.Null(GameObject.Find("dot"));
        Assert.Same(shapes[0].transform, GameObject.Find("sketch1").transform.parent);
        Assert.Equal(SpriteMaskInteraction.None, Get<SpriteRenderer>("sketch1").maskInteraction);
        Host.Run(6f);
        Near(3.93f, GameObject.Find("Ok1").transform.localPosition.x);
        Assert.True(Get<BoxCollider>("Ok1").enabled);

        Tap(GameObject.Find("Ok1"));
        Assert.True(Get<BoxCollider>("btn_Shape2").enabled && Get<Animator>("btn_Shape2").enabled);
        Host.Run(1.7f);
        Near(15f, shapes[0].transform.localPosition.x);
        Near(8f, GameObject.Find("main_object").transform.localPosition.x);

        // Activating the sixth machine and setting shapeCount to 6 puts the script at the last
        // shape, where Ok1 brings in next rather than another button.
        machines[5].SetActive(true);
        Game.shapeCount = 6;
        GameObject.Find("Ok1").GetComponent<BoxCollider>().enabled = true;
        Tap(GameObject.Find("Ok1"));
        Host.Run(1f);
        Near(388f, GameObject.Find("next").transform.localPosition.x);

        // Scene5.next is expected to clear SceneCount from 4 and send scene number 7.
        Game.SceneCount = 4;
        GameObject.Find("scene").GetComponent<Scene5>().next();
        Assert.Equal((0, 7), (Game.SceneCount, LoadingScene.SceneNumber));
    }
}
