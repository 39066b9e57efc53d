/*
 * Plays background music through one AudioSource on a persistent object and crossfades when the
 * clip changes. getBackGroundMusicScript lazily creates that object with a looping source and
 * keeps a static reference to it. PlayMusic only records the new clip and target volume and enters
 * the fade-out state. Update then lowers the volume over half a second, swaps in and starts the
 * clip, and raises the volume again over another half second. A volume set directly during a fade
 * is overwritten on the next frame.
 */
using UnityEngine;

public class BackGroundMusicScript : MonoBehaviour {

    /// <summary>
    /// 挂载在会持续存在的物体上，负责背景音乐的播放操作
    /// </summary>

    #region MemberVariables

    private static BackGroundMusicScript _backGroundMusicScript = null;

    private AudioClip _clip;
    private MusicProcess _musicType;
    private float _Volume = 1;

    void Update() {
        if (_musicType == MusicProcess.VoiceDown) {
            // Example: with _Volume 1 and frame 0.25 of 0.5, the factor is 0.5, so the volume is
            // 0.5.
            audio.volume = Mathf.Lerp(_Volume, 0, frame > graduallyTime ? 1 : frame / graduallyTime);
            if (frame >= graduallyTime) {
                _musicType = MusicProcess.VoiceUp;
                frame = 0;
                // The new clip starts only after the fade-out has finished, so it begins at volume
                // 0.
                audio.clip = _clip;
                audio.Play();
            } else {
                frame += Time.deltaTime;
            }
        } else if (_musicType == MusicProcess.VoiceUp) { 
            audio.volume = Mathf.Lerp(0, _Volume, frame > graduallyTime ? 1 : frame / graduallyTime);
            if (frame >= graduallyTime) {
                _musicType = MusicProcess.None;
                frame = 0;

            } else {
                frame += Time.deltaTime;
            }
        }

    }
    private enum MusicProcess {
        None,
        VoiceDown,
        VoiceUp,
        MAX
    }
    private const float graduallyTime = 0.5f;
    private float frame = 0f;
    #endregion


    /// <summary>
    /// 获取存在于游戏世界中此实例的引用
    /// </summary>
    public static BackGroundMusicScript getBackGroundMusicScript()
    {
        if (_backGroundMusicScript == null)
        {
            GameObject backGroundMusicObject = new GameObject("BackGroundMusicObject");
            if (backGroundMusicObject.audio == null)
            {
                backGroundMusicObject.AddComponent<AudioSource>();
            }
            backGroundMusicObject.audio.loop = true;
            _backGroundMusicScript = backGroundMusicObject.AddComponent<BackGroundMusicScript>();
            // The object survives scene loads, so the music carries on across scenes.
            DontDestroyOnLoad(backGroundMusicObject);
        }
        return _backGroundMusicScript;
    }
    /// <summary>
    /// 播放背景音乐,参数为背景音乐片段,切换时先淡出再淡入
    /// </summary>
    public void PlayMusic(AudioClip clip,float maxVolume = 1)
    {
        // Passing the same clip again does nothing, so a running fade is not restarted and
        // maxVolume is not taken; clip must not be null because its instance ID is read.
        if (_clip == null || _clip.GetInstanceID() != clip.GetInstanceID())
        {
            _clip = clip;
			_musicType = MusicProcess.VoiceDown;
            frame = 0;
            _Volume = maxVolume;
        }

    }
    /// <summary>
    /// 设置背景音乐的音量[0 - 1]
    /// </summary>
    public void setBackgroundMusicVolume(float volume)
    {
        audio.volume = volume;
    }
    /// <summary>
    /// 获得背景音乐的音量
    /// </summary>
    public float getBackgroundMusicVolume()
    {
        return audio.volume;
    }
    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void pauseBackgroundMusic()
    {
        audio.Pause();
    }
    /// <summary>
    /// 恢复背景音乐
    /// </summary>
    public void resumeBackgroundMusic()
    {
        audio.Play();
    }
    /// <summary>
    /// 判断背景音乐是否正在播放
    /// </summary>
    public bool isBackgroundMusicPlaying()
    {
        return audio.isPlaying;
    }
    /// <summary>
    /// 完全停止背景音乐的播放
    /// </summary>
    public void stopBackgroundMusic()
    {
        audio.Stop();
        // Clearing _clip makes the next PlayMusic fade in even the clip that was just stopped.
        _clip = null;
    }
}
