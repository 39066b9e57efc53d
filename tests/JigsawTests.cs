/*
 * Each test places an animal, taps it, and the camera moves to the jigsaw area at x J, where the
 * animal's picture bursts into four pieces. Solve drags each piece onto the slot of the same name
 * under the picture's single AniBomb. Tapping the rebuilt picture plays the animal's animation,
 * whose clone is checked for position, helpers, sound and its completion line. Forget drops the
 * earlier lines, so later Saw checks see only what came after the tap.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Open a placed animal's jigsaw, rebuild it, its animation, the word and the buttons.</summary>
public class JigsawTests : World
{
    /// <summary>
    /// x of the jigsaw area; the positions below are offsets from it, and the camera sits at (J, 0,
    /// -10) while the jigsaw is open.
    /// </summary>
    const float J = Scenes.JigsawX;

    /// <summary>Places the i-th animal of the habitat, taps it and waits until its picture has burst and settled.</summary>
    static void Open(AniInterfaceControl.GameScene scene, int i)
    {
        Host.Start();
        Habitat(scene);
        // Same columns as the drag game: i 0 gives -3.5, i 3 gives 0.7.
        float x = -3.5f + 1.4f * i;
        Drag(x, -2.4f, x, 0.5f);
        Wait(1.5f);
        Forget();
        Tap(x, 0.5f);
        // 4.2 s covers the burst and the pieces coming to rest before a test touches them.
        Wait(4.2f);
    }

    /// <summary>
    /// Single throws unless exactly one AniBomb exists, so every call also checks that no second
    /// picture is left over.
    /// </summary>
    static Transform Bomb() { return Object.FindObjectsOfType<AniBomb>().Single().transform; }

    /// <summary>Drops pieces first..last-1 onto their slots.</summary>
    static void Solve(int first = 0, int last = 4)
    {
        for (int k = first; k < last; k++)
        {
            // The loose piece is the clone "pieceN(Clone)"; its target is the child "pieceN" of
            // the picture.
            Vector3 from = Find("piece" + k + "(Clone)").transform.position, to = Bomb().Find("piece" + k).position;
            Drag(from.x, from.y, to.x, to.y);
            // 0.7 s after each drop lets the snap finish before the next piece is dragged.
            Wait(0.7f);
        }
    }

    /// <summary>Opens the jigsaw, rebuilds the picture and taps it to play the animation.</summary>
    static void Animate(AniInterfaceControl.GameScene scene, int i)
    {
        Open(scene, i);
        Solve();
        // The picture is tapped left of and above J, a spot the tests use for every animal's
        // picture.
        Tap(J - 0.6f, 0.6f);
    }

    [Fact]
    public void TappingAPlacedAnimalOpensItsJigsaw()
    {
        Open(AniInterfaceControl.GameScene.Forest, 3);
        // The tapped clone's name and id 4 are logged, for Forest animal 3.
        Assert.True(Saw("Ani4(Clone) 4"));
        Assert.Equal(new Vector3(J, 0, -10), Camera.main.transform.position);
        Assert.Equal("bomb4(Clone)", Bomb().name);
        Assert.NotNull(Find("WordAnimalsName4(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void IdComesFromTheRootNameWithOneOrTwoDigits()
    {
        Host.Start();
        Habitat(AniInterfaceControl.GameScene.Africa);
        // Drags Africa's animals 2 (x -0.7) and 5 (x 3.5), whose ids have one and two digits.
        Drag(-0.7f, -2.4f, -0.7f, 0.5f);
        Drag(3.5f, -2.4f, 3.5f, 0.5f);
        Wait(1.5f);
        Tap(-0.7f, 0.5f);
        Tap(3.5f, 0.5f);
        Assert.True(Saw("Ani9(Clone) 9"));
        Assert.True(Saw("Ani12(Clone) 12"));
    }

    [Fact]
    public void PiecesBurstStayInViewAndSnapIntoTheirSlots()
    {
        Open(AniInterfaceControl.GameScene.Forest, 0);
        Assert.True(Saw("[audio] daoju_zhakai"));
        AniCatchTatter[] pieces = Object.FindObjectsOfType<AniCatchTatter>();
        Assert.Equal(4, pieces.Length);
        foreach (AniCatchTatter p in pieces)
        {
            // Every piece must land inside the view, ±5.12 by ±3.84 around J.
            Assert.InRange(p.transform.position.x, J - 5.12f, J + 5.12f);
            Assert.InRange(p.transform.position.y, -3.84f, 3.84f);
            // and more than 2 units from J, clear of the picture's centre.
            Assert.True(Mathf.Abs(p.transform.position.x - J) > 2);
        }
        Transform piece = Find("piece0(Clone)").transform;
        Engine.SetMouse(Camera.main.WorldToScreenPoint(piece.position), true);
        Engine.Frames(1);
        // Pressing a piece scales it to 1.2 in one frame.
        Assert.Equal(1.2f, piece.localScale.x);
        Assert.True(Saw("[audio] daoju_dianji"));
        Engine.SetMouse(Camera.main.WorldToScreenPoint(piece.position), false);
        Engine.Frames(1);

        Solve(0, 3);
        // After three pieces each placement played its sound once, but the picture is not complete
        // and the dashed outline is still there.
        Assert.Equal(3, Count("[audio] daoju_fanghao"));
        Assert.True(Bomb().Find("piece0").gameObject.activeSelf);
        Assert.False(Saw("ok, the PinTu is complete"));
        Assert.True(Find("dashed"));
        // Tapping an incomplete picture must not start the animation.
        Tap(J - 0.6f, 0.6f);
        Assert.False(Saw("to play animaltion 1"));

        Solve(3);
        Assert.True(Saw("ok, the PinTu is complete"));
        Assert.True(Saw("[audio] pingtu_huanghu01"));
        Assert.False(Find("dashed"));
        NoExceptions();
    }

    [Fact]
    public void PieceDroppedAwayFromItsSlotGoesBackToItsSize()
    {
        Open(AniInterfaceControl.GameScene.Forest, 0);
        Vector3 from = Find("piece0(Clone)").transform.position;
        // Dropped well away from every slot, the piece is let go, returns to scale one and its
        // slot stays hidden.
        Drag(from.x, from.y, J + 2, -2);
        Assert.True(Saw("[audio] daoju_songkai"));
        Assert.Equal(Vector3.one, Find("piece0(Clone)").transform.localScale);
        Assert.False(Bomb().Find("piece0").gameObject.activeSelf);
    }

    [Fact]
    public void FinishedPictureTappedPlaysTheAnimationAfterItsMinimumTime()
    {
        Open(AniInterfaceControl.GameScene.Farm, 2);
        Solve();
        GameObject picture = Bomb().gameObject;
        Tap(J - 0.6f, 0.6f);
        Assert.True(Saw("to play animaltion 15"));
        Assert.True(Saw("[audio] pingtu_niu"));
        Assert.False(picture.activeSelf);
        // At 2 s the clip has ended but the animation is not yet reported complete.
        Wait(2);
        Assert.True(Saw("animation end"));
        Assert.False(Saw("playcomplete animation 15"));
        // It completes only by 6.5 s, then the picture comes back and the animation clone is
        // destroyed.
        Wait(4.5f);
        Assert.True(Saw("playcomplete animation 15"));
        Assert.True(picture.activeSelf);
        Assert.Null(Find("Puzzle15(Clone)"));
        NoExceptions();
    }

    [Theory]
    [InlineData(AniInterfaceControl.GameScene.Forest, 3, 3f, 0f)]
    [InlineData(AniInterfaceControl.GameScene.Forest, 4, 0f, -1f)]
    public void TigerAndBearAnimationsAreOffset(AniInterfaceControl.GameScene scene, int i, float x, float y)
    {
        Animate(scene, i);
        Engine.Frames(2);
        // Forest animal 3 (tiger) is offset (3, 0) from J and animal 4 (bear) (0, -1); two frames
        // let the clone take its place.
        Assert.Equal(new Vector3(J + x, y, 0), Find("Puzzle" + (i + 1) + "(Clone)").transform.position);
    }

    [Fact]
    public void DucklingsFollowTheDuckAndGoWithIt()
    {
        Animate(AniInterfaceControl.GameScene.Farm, 1);
        Wait(1);
        GameObject[] ducklings = GameObject.FindGameObjectsWithTag("small_duck");
        Assert.Equal(3, ducklings.Length);
        // The duckling first found stands at (J + 1, -0.35, 0.2); all three are gone once the
        // duck's animation completes.
        Assert.Equal(new Vector3(J + 1, -0.35f, 0.2f), ducklings[0].transform.position);
        Wait(5.5f);
        Assert.True(Saw("playcomplete animation 14"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("small_duck"));
    }

    [Fact]
    public void FishSchoolSwimsItsPathAfterATapAndEnds()
    {
        Animate(AniInterfaceControl.GameScene.Ocean, 3);
        Wait(1);
        Assert.Equal(11, Object.FindObjectsOfType<PuzzleFish>().Length);
        Assert.True(Saw("[audio] pingtu_yuyoudong"));
        Wait(10);
        Assert.False(Saw("playcomplete animation 22"));
        // The school does not finish on its own after 11 s; this tap at (J + 3, -3) sets it going.
        Tap(J + 3, -3);
        Assert.True(Saw("click down OnTriggerShoalOfFish"));
        Wait(4.1f);
        // 4.1 s after the tap at least one fish sits exactly at (J, -2.5), a point of its path.
        Assert.Contains(Object.FindObjectsOfType<PuzzleFish>(), f => f.transform.position == new Vector3(J, -2.5f));
        Wait(4.5f);
        Assert.True(Saw("playcomplete animation 22"));
        Assert.Empty(Object.FindObjectsOfType<PuzzleFish>());
        NoExceptions();
    }

    [Fact]
    public void JellyfishRisesUntilItEnds()
    {
        Animate(AniInterfaceControl.GameScene.Ocean, 2);
        Wait(2);
        // At 2 s the jellyfish has risen to a local y between 1.5 and 2.5; by 5 s it has
        // completed.
        Assert.InRange(Find("Puzzle21(Clone)").transform.localPosition.y, 1.5f, 2.5f);
        Wait(3);
        Assert.True(Saw("playcomplete animation 21"));
    }

    [Fact]
    public void ElephantAnimationSpraysWater()
    {
        Animate(AniInterfaceControl.GameScene.Africa, 2);
        Wait(2.1f);
        Assert.True(Saw("[audio] pingtu_daxiang"));
        Assert.NotNull(Find("SpoutWater1(Clone)"));
    }

    [Fact]
    public void WordButtonSaysTheNameAndOnlyOneExists()
    {
        Open(AniInterfaceControl.GameScene.Ocean, 5);
        Tap(J, -3.4f);
        Assert.True(Saw("[audio] word_Seahorse"));
        // Asking for word 9 while a word is shown must still leave a single object tagged ui_word,
        // and the button then says the new word.
        AniWord.get(9);
        Engine.Frames(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("ui_word"));
        Tap(J, -3.4f);
        Assert.True(Saw("[audio] word_Elephant"));
        Forget();
        // Re-initialised with id 25, the word button logs no audio line when tapped.
        Find("WordAnimalsName9(Clone)").GetComponent<AniWord>().OnInitScript(25);
        Tap(J, -3.4f);
        Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("[audio]"));
    }

    [Fact]
    public void BackButtonReturnsTheCameraAndUpdateGivesAFreshPicture()
    {
        Open(AniInterfaceControl.GameScene.Forest, 0);
        Solve(0, 2);
        // Update is tapped after two of four pieces are placed; 2.5 s later there are four loose
        // pieces again and the picture is bomb1 once more.
        Tap(J + 1.5f, 3.4f);
        Assert.True(Saw("AniJigsawEvent OnButtonUpdate"));
        Wait(2.5f);
        Assert.Equal(4, Object.FindObjectsOfType<AniCatchTatter>().Length);
        Assert.Equal("bomb1(Clone)", Bomb().name);

        Animator monkey = Find("Ani1(Clone)").GetComponent<Animator>();
        // The placed monkey's animator is held at speed 0 while the camera is away at the jigsaw.
        Assert.Equal(0f, monkey.speed);
        Tap(J - 1.5f, 3.4f);
        Assert.True(Saw("[audio] button_fanhui_dianji"));
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        // Back returns the camera to the origin, starts a level load and lets the monkey's
        // animator run again at speed 1.
        Assert.True(AniSceneLoading.IsLevelLoading());
        Assert.Equal(1f, monkey.speed);
    }
}
