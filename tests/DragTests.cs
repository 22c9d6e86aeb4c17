/*
 * Checks the Drag behaviour. A press on an object with an enabled collider plays the click sound
 * and records the start point in Game.is_old_position. The object then follows the pointer, and
 * release puts it back; with the collider disabled none of this happens.
 */
using SharedClass1;
using UnityEngine;
using Xunit;

public class DragTests : World
{
    [Fact]
    public void Pressing_plays_click_dragging_follows_the_pointer_and_release_snaps_back()
    {
        Common();
        var item = Make("item", new Vector3(1, 1, 0));
        SharedClass.AddDrag("item");
        Assert.NotNull(item.GetComponent<BoxCollider>());

        Host.Press(item);
        Host.Frame();
        Assert.True(Playing("click"));
        Near(new Vector3(1, 1, 0), Game.is_old_position);

        Host.MoveTo(new Vector3(3, -2, 0));
        Host.Frame();
        Near(new Vector3(3, -2, 0), item.transform.position);

        Host.Release();
        Host.Frame();
        Near(new Vector3(1, 1, 0), item.transform.position);
    }

    [Fact]
    public void An_object_whose_collider_is_disabled_gets_no_press()
    {
        Common();
        var item = Make("item", new Vector3(1, 1, 0), typeof(Drag));
        // With its collider off, the press reaches nothing, so there is no click and no move.
        item.GetComponent<BoxCollider>().enabled = false;

        Host.Press(item);
        Host.Frame();
        Host.MoveTo(new Vector3(3, -2, 0));
        Host.Frame();

        Assert.False(Playing("click"));
        Near(new Vector3(1, 1, 0), item.transform.position);
    }
}
