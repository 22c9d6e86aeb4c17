/*
 * Checks the static SharedClass helpers, each of which finds an object by name and changes one
 * component. They cover enabling or disabling renderer, collider and animator; playing or stopping
 * sound and particles; and setting fill amount, colour, sprite, sorting order and parent. A
 * further group covers timed moves and turns. The last test shows that a name which is missing or
 * belongs to an inactive object throws NullReferenceException rather than being skipped, so
 * callers must pass names of active objects.
 */
using System;
using SharedClass1;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SharedClassTests : World
{
    [Fact]
    public void By_name_toggles_switch_renderer_collider_and_animator()
    {
        Make("thing", typeof(SpriteRenderer), typeof(BoxCollider), typeof(Animator));

        SharedClass.disable_Rnderer("thing");
        SharedClass.disable_boxcollider("thing");
        SharedClass.disable_animator("thing");
        Assert.False(Shown("thing"));
        Assert.False(Get<BoxCollider>("thing").enabled);
        Assert.False(Get<Animator>("thing").enabled);

        SharedClass.enable_Rnderer("thing");
        SharedClass.enable_boxcollider("thing");
        SharedClass.enable_animator("thing");
        Assert.True(Shown("thing"));
        Assert.True(Get<BoxCollider>("thing").enabled);
        Assert.True(Get<Animator>("thing").enabled);
    }

    [Fact]
    public void Sounds_and_particles_play_and_stop_by_name()
    {
        Make("sound", typeof(AudioSource));
        Make("sparks", typeof(ParticleSystem));

        SharedClass.play_sound("sound");
        SharedClass.play_particle("sparks");
        Assert.True(Playing("sound"));
        Assert.True(Playing("sparks"));

        SharedClass.stop_sound("sound");
        SharedClass.stop_particle("sparks");
        Assert.False(Playing("sound"));
        Assert.False(Playing("sparks"));
    }

    [Fact]
    public void Fill_colour_sprite_parent_and_sorting_order_are_set_by_name()
    {
        Make("bar", typeof(Image));
        var thing = Make("thing", new Vector3(2, 0, 0), typeof(SpriteRenderer));
        var holder = Make("holder", new Vector3(1, 1, 0));
        holder.transform.localScale = new Vector3(2, 2, 1);
        var sprite = new Sprite();

        SharedClass.zero_fill_amount("bar");
        Assert.Equal(0f, Get<Image>("bar").fillAmount);
        SharedClass.one_fill_amount("bar");
        Assert.Equal(1f, Get<Image>("bar").fillAmount);

        // With 0.5 and 1 the colour becomes (0.5, 0.5, 0.5, 1): the first number sets all three
        // colour channels and the second sets alpha.
        SharedClass.sprite_color("thing", 0.5f, 1f);
        var grey = Get<SpriteRenderer>("thing").color;
        Assert.Equal((0.5f, 0.5f, 0.5f, 1f), (grey.r, grey.g, grey.b, grey.a));
        // A Color32 of (255, 0, 0, 255) reads back as red 1 and green 0.
        SharedClass.change_color("thing", new Color32(255, 0, 0, 255));
        Assert.Equal((1f, 0f), (Get<SpriteRenderer>("thing").color.r, Get<SpriteRenderer>("thing").color.g));
        SharedClass.change_sprite("thing", sprite);
        Assert.Same(sprite, Get<SpriteRenderer>("thing").sprite);
        SharedClass.change_Layer("thing", 7);
        Assert.Equal(7, Get<SpriteRenderer>("thing").sortingOrder);

        // Reparenting keeps the world position (2, 0, 0). Under holder at (1, 1) with scale 2, the
        // local position is ((2-1)/2, (0-1)/2) = (0.5, -0.5).
        SharedClass.change_Parent("thing", "holder");
        Assert.Same(holder.transform, thing.transform.parent);
        Near(new Vector3(2, 0, 0), thing.transform.position);
        Near(new Vector3(0.5f, -0.5f, 0), thing.transform.localPosition);
    }

    [Fact]
    public void Tween_helpers_move_and_turn_objects_over_time()
    {
        var slider = Make("slider", new Vector3(0, 2, 0));
        var holder = Make("holder", new Vector3(10, 0, 0));
        var child = Make("child");
        child.transform.parent = holder.transform;
        var wheel = Make("wheel");
        var tyre = Make("tyre");
        var placed = Make("placed");
        placed.transform.parent = holder.transform;

        // Every tween here lasts 0.5 s. At 0.24 s the slider is somewhere between x 1 and 3, and
        // after 0.54 s all have reached their end values.
        SharedClass.HorizontalItween("slider", 4f, 0.5f);
        // The child ends at world (11, 2): its target (1, 2) is taken relative to holder at x 10.
        SharedClass.ItweenXY("child", 1f, 2f, 0.5f);
        SharedClass.RotateTo("wheel", 90f, 0.5f);
        // Asked for 360 over 0.5 s, the tyre ends at z 180.
        SharedClass.tyre_rotation("tyre", 360f, 0.5f);
        // The name overload sets the local position under holder to (3, 4). The GameObject
        // overload moves the wheel at once, before any frame runs.
        SharedClass.Set_Position("placed", 3f, 4f, 0f);
        SharedClass.Set_Position(wheel, 5f, 6f, 0f);
        Near(new Vector3(5, 6, 0), wheel.transform.position);
        Host.Run(0.24f);
        Assert.InRange(slider.transform.position.x, 1f, 3f);
        Host.Run(0.3f);

        Near(new Vector3(4, 2, 0), slider.transform.position);
        Near(new Vector3(11, 2, 0), child.transform.position);
        Near(90f, wheel.transform.eulerAngles.z);
        Near(180f, tyre.transform.eulerAngles.z);
        Near(new Vector3(3, 4, 0), placed.transform.localPosition);
    }

    [Fact]
    public void A_wrong_or_inactive_name_throws_NullReferenceException()
    {
        // An inactive object cannot be found by name, so it fails the same way as a missing one.
        Make("hidden", typeof(SpriteRenderer)).SetActive(false);

        Assert.Throws<NullReferenceException>(() => SharedClass.enable_Rnderer("missing"));
        Assert.Throws<NullReferenceException>(() => SharedClass.enable_Rnderer("hidden"));
        Assert.Throws<NullReferenceException>(() => SharedClass.HorizontalItween("missing", 1f, 1f));
    }
}
