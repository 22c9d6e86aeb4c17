/*
 * Walks two oven stages, run by scene5_1 and scene5_2, and a grill stage, run by Scene66, through
 * their full flows. The oven and taking-out tests subscribe to SceneManager.sceneLoaded and
 * rebuild their objects in the handler, because each stage reloads itself once for a second pass
 * and a load clears the objects made before it. The recorded names show exactly one reload per
 * test. The counters ovenCount and takeOut_baked mark which pass is running, and the final next
 * call both loads scene 8 and resets them to 0.
 */
using System.Collections.Generic;
using SharedClass1;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OvenTests : World
{
    static readonly Vector3 First = new Vector3(-20, -20, 0), Second = new Vector3(-30, -20, 0), Third = new Vector3(-40, -20, 0);
    readonly Sprite baked = new Sprite();

    /// <summary>
    /// Adds the given script types first, then a renderer, animator and collider. armed decides
    /// whether that collider starts enabled, which is what makes a button tappable here.
    /// </summary>
    GameObject Button(string name, bool armed, params System.Type[] components)
    {
        var go = Make(name, components);
        foreach (var type in new[] { typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider) }) go.AddComponent(type);
        go.GetComponent<BoxCollider>().enabled = armed;
        return go;
    }

    void OvenScene()
    {
        Common("indicator1", "indicator3", "indicator4", "indicator5", "Hit2", "children voice hey (1)", "oven_sound",
            "oven_particle", "inside1", "skip_button", "next", "inside_1", "inside_11");
        // inside_11 starts transparent. After baking, the test expects it above 0.95 alpha and
        // inside_1 below 0.05, a crossfade between the two.
        Get<SpriteRenderer>("inside_11").color = new Color(1, 1, 1, 0);
        // Both trays start with their colliders off. back1's collider is expected on only after
        // the door is opened, and back2's only after the second drop.
        Make("back1", new Vector3(0, -1.58f, 0), typeof(Drag)).GetComponent<BoxCollider>().enabled = false;
        Make("back2", new Vector3(0, -4f, 0), typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        Make("collider_baking", First, typeof(BoxCollider), typeof(collider1)).GetComponent<BoxCollider>().enabled = false;
        Make("collider_baking2", Second, typeof(BoxCollider), typeof(collider1)).GetComponent<BoxCollider>().enabled = false;
        // Each of the seven objects gets its own scene5_1, and only door_close and Next_pots start
        // armed. Every copy receives the baked sprite and both inside objects, because any of them
        // may be the one whose code runs.
        foreach (var name in new[] { "door_close", "door_open", "on", "off", "off2", "Next_pots", "scene" })
        {
            var script = Button(name, name == "door_close" || name == "Next_pots", typeof(scene5_1)).GetComponent<scene5_1>();
            (script.inside1, script.inside_1, script.inside_11) = (baked, GameObject.Find("inside_1"), GameObject.Find("inside_11"));
        }
    }

    [Fact]
    public void A_tray_bakes_through_door_oven_and_back_out_and_the_second_pass_ends_the_stage()
    {
        var loaded = new List<string>();
        // Records each loaded scene name and rebuilds the oven objects, so the second pass finds
        // everything again.
        SceneManager.sceneLoaded += (scene, mode) => { loaded.Add(scene.name); OvenScene(); };
        OvenScene();
        (Game.baked1, Game.baked2) = (true, true);
        Host.Frame();
        Assert.False(Game.baked1 || Game.baked2);
        Host.Run(1.5f);
        Near(-3.22f, GameObject.Find("back1").transform.localPosition.x);
        Near(-1.04f, GameObject.Find("back2").transform.localPosition.x);

        // Tapping the closed door shows the open door and arms back1 and collider_baking. Dropping
        // back1 on First sets baked1, moves the tray to about (2.01, -1.58) and arms door_open.
        Tap(GameObject.Find("door_close"));
        Assert.True(Shown("door_open"));
        Assert.True(Get<BoxCollider>("back1").enabled && Get<BoxCollider>("collider_baking").enabled);
        DragTo(GameObject.Find("back1"), First);
        Host.Run(2f);
        Assert.True(Game.baked1);
        Near(new Vector3(2.01f, -1.58f, 0), At("back1"));
        Assert.True(Get<BoxCollider>("door_open").enabled);

        Tap(GameObject.Find("door_open"));
        Assert.True(Shown("on") && Shown("door_close"));
        // Switching on plays the oven sound and puts the baked sprite in inside1. The off button
        // is still disarmed at 9.5 s and armed by 10.1 s.
        Tap(GameObject.Find("on"));
        Assert.True(Playing("oven_sound"));
        Assert.Same(baked, Get<SpriteRenderer>("inside1").sprite);
        Host.Run(9.5f);
        Assert.False(Get<BoxCollider>("off").enabled);
        Host.Run(0.6f);
        Assert.True(Get<BoxCollider>("off").enabled);
        Assert.True(Get<SpriteRenderer>("inside_11").color.a > 0.95f);
        Assert.True(Get<SpriteRenderer>("inside_1").color.a < 0.05f);

        // Turning off stops the sound, reopens the door and arms collider_baking2. Dropping on
        // Second arms back2, shows indicator5 and brings next to x 0.
        Tap(GameObject.Find("off"));
        Assert.False(Playing("oven_sound"));
        Assert.True(Shown("door_open") && Get<BoxCollider>("collider_baking2").enabled);
        DragTo(GameObject.Find("back1"), Second);
        Host.Run(2f);
        Assert.True(Get<BoxCollider>("back2").enabled && Shown("indicator5"));
        Near(0f, At("next").x);

        // baking22 is sent straight to the collider. Next_pots then slides in to about x -3.37,
        // and tapping it moves it out to -6 without changing its scale. After 1.5 s more, Scene5_1
        // has reloaded once and ovenCount is 1.
        GameObject.Find("collider_baking2").SendMessage("baking22");
        Host.Run(1f);
        Near(-3.37f, At("Next_pots").x);
        var scale = GameObject.Find("Next_pots").transform.localScale;
        Tap(GameObject.Find("Next_pots"));
        Host.Run(1f);
        Near(-6f, GameObject.Find("Next_pots").transform.localPosition.x);
        Near(scale, GameObject.Find("Next_pots").transform.localScale);
        Host.Run(1.5f);
        Assert.Equal(new[] { "Scene5_1" }, loaded);
        Assert.Equal(1, Game.ovenCount);

        // On the second pass back1 starts at scale 0.8. The test enables the needed colliders
        // through SharedClass before dropping the tray, and this time next moves to 2.51 while
        // back2 stays off.
        Host.Run(1f);
        Near(3.5f, At("skip_button").x);
        Near(0.8f, GameObject.Find("back1").transform.localScale.x);
        SharedClass.enable_boxcollider("collider_baking2");
        SharedClass.enable_boxcollider("back1");
        DragTo(GameObject.Find("back1"), Second);
        Host.Run(3f);
        Near(2.51f, At("next").x);
        Assert.False(Get<BoxCollider>("back2").enabled);

        // next loads scene 8 and resets ovenCount to 0.
        Object.FindObjectOfType<scene5_1>().next();
        Assert.Equal((8, 0), (LoadingScene.SceneNumber, Game.ovenCount));
    }

    void TakingOutScene()
    {
        Common("indicator1", "indicator2", "front1", "Layer_Out", "inside1", "next");
        Make("pot_1", typeof(SpriteRenderer));
        Make("tool", new Vector3(0, -8, 0), typeof(SpriteRenderer), typeof(Drag));
        Make("pot_2", new Vector3(4, -6, 0), typeof(Drag));
        // Only collider_takingOut starts armed; the placing and second taking-out colliders wait
        // for earlier steps. pot_turned_down starts hidden with its collider off.
        Make("collider_takingOut", First, typeof(BoxCollider), typeof(collider2));
        Make("collider_placing", Second, typeof(BoxCollider), typeof(collider2)).GetComponent<BoxCollider>().enabled = false;
        Make("collider_takingOut2", Third, typeof(BoxCollider), typeof(collider2)).GetComponent<BoxCollider>().enabled = false;
        Button("Next_pots", true, typeof(scene5_2));
        Button("pot_turned_down", false, typeof(scene5_2)).transform.position = new Vector3(5, 0.03f, 0);
        Get<SpriteRenderer>("pot_turned_down").enabled = false;
        Make("scene", typeof(scene5_2));
    }

    [Fact]
    public void Taking_out_moves_the_tool_through_the_pot_twice_then_turns_the_last_pot_down()
    {
        var loaded = new List<string>();
        SceneManager.sceneLoaded += (scene, mode) => { loaded.Add(scene.name); TakingOutScene(); };
        TakingOutScene();
        // pot_1 is still at x 0 after 0.9 s and reaches about -0.93 by 2 s, when the tool has
        // arrived near x 2.65.
        Host.Run(0.9f);
        Near(0f, At("pot_1").x);
        Host.Run(1.1f);
        Near(-0.93f, At("pot_1").x);
        Near(2.65f, At("tool").x);

        // Dropping the tool on First makes it the parent of inside1 and sets the sorting orders of
        // pot, front and tool to 8, 9 and 10. It also arms collider_placing and leaves the tool
        // draggable.
        DragTo(GameObject.Find("tool"), First);
        Host.Run(2.5f);
        Assert.Same(GameObject.Find("tool").transform, GameObject.Find("inside1").transform.parent);
        Assert.Equal((8, 9, 10), (Get<SpriteRenderer>("pot_1").sortingOrder, Get<SpriteRenderer>("front1").sortingOrder, Get<SpriteRenderer>("tool").sortingOrder));
        Assert.True(Get<BoxCollider>("collider_placing").enabled);
        Assert.NotNull(Get<Drag>("tool"));

        // Placing the tool brings Next_pots to about x -3.61. Tapping it reloads Scene5_2 once and
        // sets takeOut_baked to 1.
        DragTo(GameObject.Find("tool"), Second);
        Host.Run(2.5f);
        Near(-3.61f, GameObject.Find("Next_pots").transform.localPosition.x);
        Tap(GameObject.Find("Next_pots"));
        Host.Run(2.5f);
        Assert.Equal(new[] { "Scene5_2" }, loaded);
        Assert.Equal(1, Game.takeOut_baked);

        // The second tap does not reload again. Instead it sets the counter to 2, disarms
        // collider_takingOut, arms collider_takingOut2, slides pot_2 to about x -2.05 and shows
        // indicator2.
        Host.Run(1.5f);
        Tap(GameObject.Find("Next_pots"));
        Host.Run(4f);
        Assert.Equal(new[] { "Scene5_2" }, loaded);
        Assert.Equal(2, Game.takeOut_baked);
        Assert.False(Get<BoxCollider>("collider_takingOut").enabled);
        Assert.True(Get<BoxCollider>("collider_takingOut2").enabled);
        Near(-2.05f, At("pot_2").x);
        Assert.True(Shown("indicator2"));

        // Dropping pot_2 on Third destroys it, so Find returns null, and shows Layer_Out and an
        // armed pot_turned_down. Tapping that pot lifts it to about y -0.27, then moves it off to
        // x -10 while next arrives at 3.35.
        DragTo(GameObject.Find("pot_2"), Third);
        Host.Run(0.3f);
        Assert.Null(GameObject.Find("pot_2"));
        Assert.True(Shown("pot_turned_down") && Get<BoxCollider>("pot_turned_down").enabled && Shown("Layer_Out"));
        Tap(GameObject.Find("pot_turned_down"));
        Host.Run(1.1f);
        Near(-0.27f, At("pot_turned_down").y);
        Host.Run(4f);
        Near(-10f, At("pot_turned_down").x);
        Near(3.35f, At("next").x);

        // next loads scene 8 and resets takeOut_baked to 0.
        Object.FindObjectOfType<scene5_2>().next();
        Assert.Equal((8, 0), (LoadingScene.SceneNumber, Game.takeOut_baked));
    }

    [Fact]
    public void The_grill_counts_down_from_ten_after_the_button_and_then_frees_the_item()
    {
        Common("1 (0)", "hand", "clicksound", "steamsound", "steam1", "timersound", "sidedoor1", "bg", "gril1");
        var bases = new[] { "base (0)", "base1 (0)", "base2 (0)", "base3 (0)", "base4 (0)", "base5 (0)" };
        foreach (var name in bases) Make(name, typeof(SpriteRenderer));
        // gril1 gets its collider from Common and starts disarmed. The stage arms it only once the
        // countdown has finished.
        Get<BoxCollider>("gril1").enabled = false;
        Make("btn", typeof(tk2dButton));
        var grill = Make("grill").AddComponent<Scene66>();
        grill.tm1 = Make("timer", typeof(Text)).GetComponent<Text>();
        (grill.light1, grill.light2, grill.light3) = (Make("light1"), Make("light2"), Make("light3"));
        // The first frame makes all six base renderers transparent, sets fruit_count and beltctr
        // to 1, shows "00 : 10" and sets the banner position to Bottom. By 1.6 s gril1 has slid to
        // about x -7.08 and carries a Drag.
        Host.Frame();
        Assert.All(bases, name => Assert.Equal(0f, Get<SpriteRenderer>(name).color.a));
        Assert.Equal((1, 1), (Game.fruit_count, Game.beltctr));
        Assert.Equal("00 : 10", grill.tm1.text);
        Assert.Equal(TeldetixAli.TeldetixAdPostion.Bottom, TeldetixAli.banner);
        Host.Run(1.6f);
        Near(-7.08f, At("gril1").x);
        Assert.NotNull(Get<Drag>("gril1"));

        // onbtn disables the tk2dButton and starts steam. At 2.5 s the timer reads 07 with light2
        // on and light1 off. By 9.1 s it is back at 10 with timersound playing, steam and side
        // door off, "1 (0)" faded out and "base (0)" faded in.
        grill.onbtn();
        Assert.False(Get<tk2dButton>("btn").enabled);
        Assert.True(Playing("steam1"));
        Host.Run(2.5f);
        Assert.Equal("00 : 07", grill.tm1.text);
        Assert.True(grill.light2.activeSelf && !grill.light1.activeSelf);
        Host.Run(6.6f);
        Assert.Equal("00 : 10", grill.tm1.text);
        Assert.True(Playing("timersound"));
        Assert.False(Playing("steam1") || Shown("sidedoor1"));
        Assert.True(Get<SpriteRenderer>("1 (0)").color.a < 0.15f && Get<SpriteRenderer>("base (0)").color.a > 0.85f);
        // The light states are captured to show they no longer change over the next 3.2 s, during
        // which bg moves to about x -0.53, the timer text is disabled and gril1 is armed.
        var lights = (grill.light2.activeSelf, grill.light3.activeSelf);
        Host.Run(3.2f);
        Assert.Equal(lights, (grill.light2.activeSelf, grill.light3.activeSelf));
        Near(-0.53f, At("bg").x);
        Assert.False(grill.tm1.enabled);
        Assert.True(Get<BoxCollider>("gril1").enabled);

        // play sets the loader's scene number to 8.
        grill.play();
        Assert.Equal(8, LoadingScene.SceneNumber);
    }
}
