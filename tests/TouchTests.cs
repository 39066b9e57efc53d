/*
 * Tests the 2D and 3D touch buttons and the touch root's modes with one button placed by
 * Scenes.Make under the camera from Scenes.Camera. Button2D builds a 1 x 1 sprite button with a
 * box collider, a separate pressed sprite and debug printing, then waits 0.2 s before handing it
 * over. Press sets the mouse at a world point, held or released, and plays one frame so the press
 * is read. Results come from the button's current sprite and its printed onclick line.
 */
using UnityEngine;
using Xunit;

/// <summary>The 2D and 3D touch roots and buttons.</summary>
public class TouchTests : World
{
    readonly Sprite up = new Sprite("up", 1, 1), pressed = new Sprite("pressed", 1, 1);

    SCTouchButton2D Button2D()
    {
        Scenes.Camera();
        GameObject g = Scenes.Make("button", 0, 0, null, 1, 1);
        g.GetComponent<SpriteRenderer>().sprite = up;
        g.AddComponent<BoxCollider2D>();
        SCTouchButton2D button = g.AddComponent<SCTouchButton2D>();
        button.desSprite = pressed;
        button.debug = true;
        Wait(0.2f);
        return button;
    }

    static void Press(float x, float y, bool held)
    {
        Engine.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(x, y)), held);
        Engine.Frames(1);
    }

    [Fact]
    public void PressAndReleaseOverTheButtonClicksAndSwapsTheSprite()
    {
        SCTouchButton2D button = Button2D();
        // Holding shows the pressed sprite without clicking, and the click comes only on release
        // over the button, when the sprite goes back to up.
        Press(0.2f, 0.2f, true);
        Assert.Same(pressed, button.sprender.sprite);
        Assert.False(Saw("onclick button"));
        Press(0.2f, 0.2f, false);
        Assert.True(Saw("onclick button"));
        Assert.Same(up, button.sprender.sprite);
    }

    [Fact]
    public void DraggingOutRestoresTheSpriteAndBackSwapsItAgain()
    {
        SCTouchButton2D button = Button2D();
        // Dragging off while held shows the up sprite, and dragging back shows pressed again. A
        // release off the button then gives no click.
        Press(0, 0, true);
        Press(2, 0, true);
        Assert.Same(up, button.sprender.sprite);
        Press(0, 0, true);
        Assert.Same(pressed, button.sprender.sprite);
        Press(2, 0, true);
        Press(2, 0, false);
        Assert.False(Saw("onclick button"));
        Assert.Same(up, button.sprender.sprite);
    }

    [Fact]
    public void NothingModeBlocksThePressAndRunningModeFreesIt()
    {
        SCTouchButton2D button = Button2D();
        // Nothing mode blocks the tap. Pause mode also blocks it, until SetStateAlling widens the
        // button's own mask.
        SCTouchBaseRoot2D.SetNothingMode();
        Host.Tap(0, 0);
        Assert.False(Saw("onclick button"));
        // The button's own mask shares a bit with pause mode only once set to all.
        SCTouchBaseRoot2D.SetPauseMode();
        Host.Tap(0, 0);
        Assert.False(Saw("onclick button"));
        button.SetStateAlling();
        Host.Tap(0, 0);
        Assert.True(Saw("onclick button"));
    }

    [Fact]
    public void PressOffEveryColliderKeepsNoOwner()
    {
        Button2D();
        // The press at (3, 3) hits no collider, so releasing over the button afterwards must not
        // click it.
        Press(3, 3, true);
        Press(0, 0, false);
        Assert.False(Saw("onclick button"));
    }

    [Fact]
    public void TouchOnAPhoneReadsTheFirstTouch()
    {
        Button2D();
        // On Android the tap must still reach the button, read from the first touch rather than
        // the mouse.
        Engine.SetPlatform(RuntimePlatform.Android);
        Host.Tap(0, 0);
        Assert.True(Saw("onclick button"));
    }

    [Fact]
    public void ButtonWithA3DColliderIsClickedThroughTheRay()
    {
        Scenes.Camera();
        GameObject g = Scenes.Make("button3d", 1, 1);
        g.AddComponent<BoxCollider>();
        g.AddComponent<SCTouchButton>().debug = true;
        Wait(0.2f);
        // The 3D button sits at (1, 1): a tap at (3, 3) misses it, while one at (1.2, 0.8) clicks
        // it.
        Host.Tap(3, 3);
        Assert.False(Saw("onclick button3d"));
        Host.Tap(1.2f, 0.8f);
        Assert.True(Saw("onclick button3d"));
    }

    /// <summary>
    /// Exposes the protected ClearNotOutScreen so a test can hand in the rect to keep the object
    /// in.
    /// </summary>
    class Keeper : SCTouchBase
    {
        public void KeepIn(Rect rect) { ClearNotOutScreen(rect); }
    }

    [Fact]
    public void PostTouchOverKeepsTheObjectInsideTheViewLessItsMarginOrInsideAGivenRect()
    {
        Scenes.Camera();
        GameObject g = Scenes.Make("keeper", 30, -30);
        Keeper keeper = g.AddComponent<Keeper>();
        keeper.OnPostTouchOver(Vector3.zero);
        // The view is 5.12 x 3.84 units each side of the camera, less a margin of 1.
        Assert.Equal(new Vector3(4.12f, -2.84f, 0), g.transform.position);

        // With a rect from (-1, -1) of size 2 x 2, the object at (4.12, -2.84) is clamped to x =
        // -1 + 2 = 1 and y = -1.
        keeper.KeepIn(new Rect(-1, -1, 2, 2));
        keeper.OnPostTouchOver(Vector3.zero);
        Assert.Equal(new Vector3(1, -1, 0), g.transform.position);
    }
}
