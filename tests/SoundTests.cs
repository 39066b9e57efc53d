/*
 * Exercises the game's sound layer: one-shot effects, looping channels, a sound tied to a
 * GameObject, missing clips and the fading background music. The constructor calls
 * AniSound.OnInitScript after the World base reset, so each test starts with sound set up. The
 * Playing helper uses LINQ Single, so it returns the one AudioSource whose clip has the given name
 * and throws if none or several match.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One-shots, channels and the background music.</summary>
public class SoundTests : World
{
    public SoundTests() { AniSound.OnInitScript(); }

    static AudioSource Playing(string clip)
    {
        return UnityEngine.Object.FindObjectsOfType<AudioSource>().Single(s => s.clip != null && s.clip.name == clip);
    }

    [Fact]
    public void OneShotPrintsItsClip()
    {
        AniSound.daoju_dianji();
        Assert.True(Saw("[audio] daoju_dianji"));
    }

    [Fact]
    public void ChannelPlaysStopsPausesAndResumes()
    {
        // Channel 1 plays its clip looped. Stopping and resuming it prints the clip a second time,
        // and PauseAll and ResumeAll act on the channel as well.
        AniSound.Single.Play("pingtu_zhu", 1);
        AudioSource channel = Playing("pingtu_zhu");
        Assert.True(channel.loop && channel.isPlaying);
        AniSound.pingtu_zhu_Stop();
        Assert.False(channel.isPlaying);
        AniSound.Single.Resume(1);
        Assert.True(channel.isPlaying);
        Assert.Equal(2, Count("[audio] pingtu_zhu"));
        AniSound.Single.PauseAll();
        Assert.False(channel.isPlaying);
        AniSound.Single.ResumeAll();
        Assert.True(channel.isPlaying);
        SCSound.SetChannelVolume(1, 0.25f);
        Assert.Equal(0.25f, SCSound.GetChannelVolume(1));
        // A channel outside 0..15 stands for the last one.
        Assert.Equal(SCSound.GetChannelVolume(15), SCSound.GetChannelVolume(99));
    }

    [Fact]
    public void SoundBoundToAnObjectLoopsUntilTheObjectGoes()
    {
        // The bound sound is still playing after 2 s. Once the object is destroyed and a frame
        // passes, its AudioSource is gone too, which Unity's bool test reports as false.
        GameObject crocodile = new GameObject("crocodile");
        AniSound.pingtu_eyu(crocodile);
        AudioSource bound = Playing("pingtu_eyu");
        Wait(2);
        Assert.True(bound.isPlaying);
        Object.Destroy(crocodile);
        Engine.Frames(1);
        Assert.False(bound);
    }

    [Fact]
    public void MissingClipIsLogged()
    {
        AniSound.Single.Play("no_such_clip");
        Assert.True(Saw("no_such_clip no found"));
    }

    [Fact]
    public void MusicFadesOutThenInAndIgnoresTheSameClip()
    {
        // The first clip gets 1.1 s to reach full volume. The switch to bgm_03 then fades the old
        // clip to about half at 0.26 s. At 0.52 s the new clip has started near zero, and by 1.12
        // s it is back at 1.
        AniSound.bgm_02();
        Wait(1.1f);
        BackGroundMusicScript music = BackGroundMusicScript.getBackGroundMusicScript();
        Assert.True(AniSound.Single.IsBackgroundMusicPlaying());
        Assert.Equal(1f, AniSound.Single.GetBackgroundMusicVolume());

        AniSound.bgm_03();
        Wait(0.26f);
        Assert.InRange(music.getBackgroundMusicVolume(), 0.4f, 0.6f);
        Assert.False(Saw("[audio] bgm_03"));
        Wait(0.26f);
        Assert.True(Saw("[audio] bgm_03"));
        Assert.InRange(music.getBackgroundMusicVolume(), 0f, 0.1f);
        Wait(0.6f);
        Assert.Equal(1f, music.getBackgroundMusicVolume());

        // Asking again for the clip already playing neither prints it again nor dips the volume.
        AniSound.bgm_03();
        Wait(1);
        Assert.Equal(1, Count("[audio] bgm_03"));
        Assert.Equal(1f, music.getBackgroundMusicVolume());
    }

    [Fact]
    public void MusicPausesResumesStopsAndTheSameClipStartsAgain()
    {
        AniSound.bgm_04();
        Wait(1.1f);
        AniSound.Single.PauseBackgroundMusic();
        Assert.False(AniSound.Single.IsBackgroundMusicPlaying());
        AniSound.Single.ResumeBackgroundMusic();
        Assert.True(AniSound.Single.IsBackgroundMusicPlaying());
        AniSound.Single.SetBackgroundMusicVolume(0.5f);
        Assert.Equal(0.5f, AniSound.Single.GetBackgroundMusicVolume());

        // After a stop the same clip must start again, and Forget clears the earlier line so the
        // check sees only the new start.
        AniSound.Single.StopBackgroundMusic();
        Assert.False(AniSound.Single.IsBackgroundMusicPlaying());
        Forget();
        AniSound.bgm_04();
        Wait(1.1f);
        Assert.True(Saw("[audio] bgm_04"));
        Assert.True(AniSound.Single.IsBackgroundMusicPlaying());
    }
}
