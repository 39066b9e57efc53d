/*
 * Each test spawns single animals by id in the "Animals" scene and plays frames one at a time,
 * then checks the Animator's "runstate" integer, the audio lines logged, the effects the animals
 * create and the pause while off screen. The constructor gives every test a fresh host and scene.
 * Stay turns one state into a measured duration, which the range assertions check with some slack
 * for frame steps.
 */
using UnityEngine;
using Xunit;

/// <summary>The placed animals' states, effects and the ocean fish.</summary>
public class AnimalTests : World
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so this start and load run once per test and no
    /// state carries between tests.
    /// </summary>
    public AnimalTests()
    {
        Host.Start();
        Load("Animals");
    }

    /// <summary>
    /// Moves the spawned animal to (x, 0, 0) and returns its Animator, the only part most tests
    /// read.
    /// </summary>
    static Animator Spawn(int id, float x = 0)
    {
        GameObject g = AniInterfaceControl.getAnimalFromId(id);
        g.transform.position = new Vector3(x, 0, 0);
        return g.GetComponent<Animator>();
    }

    /// <summary>Plays until the animal enters the state, then returns how long it stays there.</summary>
    static float Stay(Animator animator, int state, float limit = 60)
    {
        // until is computed once, so the limit covers both the wait to enter and the stay: an
        // animal that enters at 50 s of a 60 s limit can report at most about 10 s.
        float until = Time.time + limit;
        while (animator.GetInteger("runstate") != state && Time.time < until) Engine.Frames(1);
        // Fails here if the state was never reached within the limit, so a missing state is not
        // read as a zero-length stay.
        Assert.Equal(state, animator.GetInteger("runstate"));
        float start = Time.time;
        while (animator.GetInteger("runstate") == state && Time.time < until) Engine.Frames(1);
        return Time.time - start;
    }

    [Fact]
    public void RabbitRunsThenIdlesThreeToEightSecondsWithItsSound()
    {
        Animator rabbit = Spawn(3);
        Wait(1.1f);
        Assert.Equal(2, rabbit.GetInteger("runstate"));
        Assert.True(Saw("[audio] chanjing_tuzi"));
        // Waits for idle state 0 and measures it; the upper bound 9 leaves slack over eight
        // seconds for whole frames.
        Assert.InRange(Stay(rabbit, 0), 3, 9);
        Assert.Equal(2, rabbit.GetInteger("runstate"));
    }

    [Fact]
    public void BearSleepsAtLeastSixSeconds()
    {
        Animator bear = Spawn(5);
        // The limit is raised to 120 s so that waiting to reach state 1 still leaves time to
        // measure the stay.
        Assert.InRange(Stay(bear, 1, 120), 6, 13);
        Assert.True(Saw("[audio] changjing_xiong"));
    }

    [Fact]
    public void DuckNeverLeavesItsRunState()
    {
        Animator duck = Spawn(14);
        // A duck that never leaves state 2 returns whatever remains of the 20 s limit, so 18 or
        // more means it stayed for nearly all of it.
        Assert.True(Stay(duck, 2, 20) >= 18);
    }

    [Fact]
    public void CowAndDogStayInStateOneForTheirMinimum()
    {
        Assert.InRange(Stay(Spawn(15), 1), 2, 4);
        Assert.True(Saw("[audio] chanjing_niu"));
        Assert.InRange(Stay(Spawn(16, 2), 1), 5, 10);
        Assert.True(Saw("[audio] changjing_gou"));
    }

    [Fact]
    public void SceneBaseAnimalRunsFiveToTenSeconds()
    {
        Animator lion = Spawn(7);
        Assert.InRange(Stay(lion, 1), 5, 10);
        Assert.True(Saw("[audio] changjing_shizi"));
    }

    [Fact]
    public void ElephantSpraysWaterThatGoesAfterFiveSeconds()
    {
        Spawn(9);
        Wait(2.1f);
        GameObject water = Find("SpoutWater(Clone)");
        Assert.Equal(new Vector3(3.2f, -1.6f, 0), water.transform.position);
        Assert.True(Saw("[audio] changjing_daxiang"));
        Wait(5);
        // water still holds the destroyed object, and a destroyed Unity object tests false, so
        // this checks it is gone about five seconds after it appeared.
        Assert.False(water);
    }

    [Fact]
    public void CrocodileRippleRemovesItselfWhenItsClipEnds()
    {
        Spawn(10);
        Wait(1.6f);
        GameObject ripple = Find("Ani10Ripple(Clone)");
        Assert.Equal(new Vector3(4.7f, -3.38f, 1f), ripple.transform.position);
        Wait(1.1f);
        Assert.False(ripple);
    }

    [Fact]
    public void AnimatorIsHeldOffScreenAndRestartedInView()
    {
        Animator rabbit = Spawn(3);
        Engine.Frames(2);
        // x 30 puts the rabbit far to the side of the camera, which should hold its animator at
        // speed 0.
        rabbit.transform.position = new Vector3(30, 0, 0);
        Engine.Frames(1);
        Assert.Equal(0f, rabbit.speed);
        int state = rabbit.GetInteger("runstate");
        // While held, runstate must not change at all over three seconds.
        Wait(3);
        Assert.Equal(state, rabbit.GetInteger("runstate"));
        rabbit.transform.position = Vector3.zero;
        Engine.Frames(1);
        Assert.Equal(1f, rabbit.speed);
    }

    [Fact]
    public void FishDriftWithinTheirBoundsChangingSpeedAndFacing()
    {
        Transform whale = Spawn(19).transform, fish = Spawn(22).transform;
        bool flipped = false, turned = false;
        float lastStep = -1;
        int speeds = 0;
        Vector3 last = whale.position;
        for (int i = 0; i < 3000; i++)
        {
            Engine.Frames(1);
            Vector3 p = whale.position;
            Assert.InRange(p.x, -3.12f, 3.12f);
            Assert.InRange(p.y, -1.84f, 1.84f);
            // A step counts as new only when the per-frame distance differs by more than 0.001
            // from the last: steps 0.020, 0.0205, 0.030 give one change, at 0.030.
            float step = Mathf.Abs((p - last).magnitude - lastStep) > 0.001f ? (p - last).magnitude : lastStep;
            if (step != lastStep) { speeds++; lastStep = step; }
            last = p;
            flipped |= whale.localScale.x < 0;
            turned |= fish.localEulerAngles.y == 180;
            // The small fish turns through a y rotation of 180 and never through a negative x
            // scale, unlike the whale.
            Assert.True(fish.localScale.x > 0);
        }
        Assert.True(flipped);
        Assert.True(turned);
        // The first frame also counts, because lastStep starts at -1, so more than 3 means at
        // least three later changes of speed.
        Assert.True(speeds > 3);
    }
}
