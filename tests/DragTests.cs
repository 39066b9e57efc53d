/*
 * Drives the drag game, where each habitat's six animals rest in a row at y -2.4 under six
 * silhouettes at y 0.5 that share their x. Place drags an animal from its rest spot to a
 * silhouette's centre. The tests then check the fall, the placement sounds, how a matched animal
 * is swapped for its animation clone, where that clone sits, and how an unmatched drop is undone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The drag game.</summary>
public class DragTests : World
{
    /// <summary>
    /// Short names for the two habitats that several tests open.
    /// </summary>
    static readonly AniInterfaceControl.GameScene Forest = AniInterfaceControl.GameScene.Forest;
    static readonly AniInterfaceControl.GameScene Ocean = AniInterfaceControl.GameScene.Ocean;

    /// <summary>The x of the i-th animal (0..5) and its silhouette.</summary>
    static float X(int i) { return -3.5f + 1.4f * i; }

    /// <summary>Drags the i-th animal from where it rests to a silhouette's centre.</summary>
    static void Place(int i, int silhouette)
    {
        // X(i) spaces the columns 1.4 apart: i 0 gives -3.5 and i 5 gives 3.5.
        Drag(X(i), -2.4f, X(silhouette), 0.5f);
    }

    [Fact]
    public void AnimalsFallAndEachDroppedOnItsSilhouetteIsReplacedByItsAnimation()
    {
        Host.Start();
        AniInterfaceControl.OnLevelSelect(Forest);
        Engine.Frames(2);
        GameObject monkey = Find("GameForest(Clone)/01Houzi");
        // Two frames in, the monkey starts 7.6 to 7.68 above its silhouette's height, so it has to
        // fall to its rest row.
        Assert.InRange(monkey.transform.position.y, 0.5f + 7.6f, 0.5f + 7.68f);
        Wait(0.7f);
        Assert.True(Saw("[audio] daoju_diaoluo"));
        Wait(1.3f);
        // After two seconds in all it lies on its rest row at y -2.4, checked to two decimals.
        Assert.Equal(-2.4f, monkey.transform.position.y, 2);

        Place(0, 0);
        Assert.True(Saw("[audio] daoju_dianji"));
        Assert.True(Saw("[audio] daoju_fanghao"));
        // A matched animal loses its body, so gravity no longer pulls it, and its collider is
        // disabled so it can no longer be picked.
        Assert.Null(monkey.rigidbody2D);
        Assert.False(monkey.collider2D.enabled);
        Wait(0.3f);
        // The animal's id is logged 0.3 s after the drop, once the silhouette is hidden and the
        // animal has snapped to its centre.
        Assert.True(Saw("animal id >= 1"));
        Assert.False(AniShowAnimals.Single.getGameScaneShadow()[0].activeSelf);
        Assert.Equal(new Vector3(X(0), 0.5f, 0), monkey.transform.position);
        Wait(1);
        Assert.False(monkey.activeSelf);
        // A second later the dragged animal is hidden and its animation clone stands at the same
        // spot.
        Assert.Equal(new Vector3(X(0), 0.5f, 0), Find("Ani1(Clone)").transform.position);

        // This line appears only when the whole row is placed, so it must be absent after one
        // animal and present after all six.
        Assert.False(Saw("Animal ... ..."));
        for (int i = 1; i < 6; i++) Place(i, i);
        Wait(0.5f);
        Assert.True(Saw("Animal ... ..."));
        NoExceptions();
    }

    [Fact]
    public void PressedAnimalGrowsAndFollowsThePointerInFront()
    {
        Host.Start();
        Habitat(Forest);
        Transform squirrel = Find("GameForest(Clone)/02Xiongshu").transform;
        // Holds the pointer down on the squirrel's rest spot, given in world units and turned into
        // screen pixels.
        Engine.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(X(1), -2.4f)), true);
        Wait(0.3f);
        Assert.InRange(squirrel.localScale.x, 1.1f, 1.16f);
        Engine.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(1, 1)), true);
        Engine.Frames(1);
        // The held animal follows the pointer's x and y but moves to z -1, in front of the scene.
        Assert.Equal(new Vector3(1, 1, -1), squirrel.position);
    }

    [Fact]
    public void AnimalDroppedOnAnotherSilhouetteGoesBackToItsDepthAndSize()
    {
        Host.Start();
        Habitat(Forest);
        Transform rabbit = Find("GameForest(Clone)/03Tuzi").transform;
        // Drops animal 2 on silhouette 3; on a mismatch the animal keeps its body and its
        // silhouette stays shown.
        Place(2, 3);
        Wait(0.3f);
        Assert.False(Saw("[audio] daoju_fanghao"));
        // z goes back to -0.5, the depth it had before it was lifted to -1.
        Assert.Equal(-0.5f, rabbit.position.z);
        Assert.InRange(rabbit.localScale.x, 1f, 1.05f);
        Assert.True(AniShowAnimals.Single.getGameScaneShadow()[3].activeSelf);
        Assert.NotNull(rabbit.gameObject.rigidbody2D);
    }

    [Fact]
    public void OceanAnimalsSitNearerOneAfterAnother()
    {
        Host.Start();
        Habitat(Ocean);
        Place(0, 0);
        Place(1, 1);
        Wait(1.5f);
        // Each later ocean animation clone sits 2 nearer than the one before: the first at z 20,
        // the second at 18.
        Assert.Equal(20f, Find("Ani19(Clone)").transform.position.z);
        Assert.Equal(18f, Find("Ani20(Clone)").transform.position.z);
    }

    [Fact]
    public void SmallFishLeavesThreeFish()
    {
        Host.Start();
        Habitat(Ocean);
        Place(3, 3);
        Wait(1.5f);
        // Placing animal 3 in the ocean gives three Ani22 objects, not one, and logs id 22.
        Assert.Equal(3, Object.FindObjectsOfType<Ani22>().Length);
        Assert.True(Saw("animal id >= 22"));
    }

    [Fact]
    public void IdIsReadFromTheAnimalsTwoDigitName()
    {
        Host.Start();
        Habitat(AniInterfaceControl.GameScene.Africa);
        Place(5, 5);
        Wait(1.5f);
        // Animal 5 of Africa, whose root name has two digits, must give id 12 and the clone Ani12.
        Assert.True(Saw("animal id >= 12"));
        Assert.NotNull(Find("Ani12(Clone)"));
    }
}
