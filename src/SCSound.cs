using UnityEngine;

/// <summary>
/// Lazily created singleton that plays clips loaded from Resources under defaultPath, on 16
/// numbered channels or as one-shots, and forwards background music calls to BackGroundMusicScript.
/// </summary>
public class SCSound  {


	/// <summary>
	/// " 播放一段声音" 
	/// </summary>
	/// <param name="file">File.</param>
	/// <param name="persistent">If set to <c>true</c>, the sound gets its own source that survives scene loads.</param>
    public void Play(string file,bool persistent = false)
    {
        //音乐管理
        PlaySound(file, persistent);
    }
	/// <summary>
	/// " 伴随着一个物体一起播放" 
	/// </summary>
	/// <param name="file">File.</param>
	/// <param name="gameobject">Gameobject.</param>
    public void Play(string file,GameObject gameobject)
    {
        //音乐管理
        PlaySound(file, gameobject);
    }

	/// <summary>
	/// " 在某一个声道循环播放" 
	/// </summary>
	/// <param name="file">File.</param>
	/// <param name="channel">0 - 15</param>
    public void Play(string file,int channel)
    {
        //音乐管理
        PlaySound(file,channel);

    }
	/// <summary>
	/// "停止某一个声道" 
	/// </summary>
	/// <param name="channel">Channel.</param>
	public void Stop(int channel){
		StopSound (channel);
	}
	/// <summary>
	/// " 暂停某一个声道" 
	/// </summary>
	/// <param name="channel">Channel.</param>
	public void Pause(int channel){
		PauseSound (channel);
	}
	/// <summary>
	/// "唤醒某一个声道" 
	/// </summary>
	/// <param name="channel">Channel.</param>
	public void Resume(int channel){
		ResumeSound (channel);
	}
	/// <summary>
	/// "停止所有声道" 
	/// </summary>
	public void StopAll(){
		for (int i = 0; i < getChannelLength(); i++) {

			Stop(i);
		}
	}
	/// <summary>
	/// "对所有声道,暂停操作" 
	/// </summary>
	public void PauseAll(){
		for (int i = 0; i < getChannelLength(); i++) {
			Pause(i);
		}
	}
	/// <summary>
	/// "唤醒所有声道" 
	/// </summary>
	public void ResumeAll(){
		for (int i = 0; i < getChannelLength(); i++) {
			
			ResumeSound(i);
		}
	}
	/// <summary>
	/// This Function is for the reserved functions,later it may be expand
	/// </summary>
	public void Play(){

    }

	/// <summary>
	/// " 获得某一个声道的音量大小" 
	/// </summary>
	/// <returns>The channel volume.</returns>
	/// <param name="channel">Channel.</param>
	public static float GetChannelVolume(int channel)
	{
		// Out-of-range channel numbers are clamped to the last channel by getChannelAudio, so this
		// never indexes outside the array.
		return Single.getChannelAudio(channel).volume;
	}
	/// <summary>
	/// " 设置某一个声道的音量大小" 
	/// </summary>
	/// <param name="channel">Channel.</param>
	/// <param name="volume">Volume.</param>
	public static void SetChannelVolume(int channel,float volume)
	{
		Single.getChannelAudio(channel).volume = volume;
	}



	/// <summary>
	/// " 播放背景音乐" 
	/// </summary>
	/// <param name="file">File.</param>
	/// <param name="v">V.</param>
	public void PlayBackgroundMusic(string file,float v)
	{
		
		AudioClip clip = getSoundClip (file);

		if (clip == null) {
			return;
		}

		// Missing clips leave the current background music untouched rather than stopping it.
		BackGroundMusicScript.getBackGroundMusicScript ().PlayMusic (clip,v);
    }
	/// <summary>
	/// " 暂停背景音乐" 
	/// </summary>
    public void PauseBackgroundMusic()
    {
        BackGroundMusicScript.getBackGroundMusicScript().pauseBackgroundMusic();
    }
	/// <summary>
	/// "唤醒背景音乐" 
	/// </summary>
    public void ResumeBackgroundMusic()
    {
        BackGroundMusicScript.getBackGroundMusicScript().resumeBackgroundMusic();
    }
	/// <summary>
	/// " 停止背景音乐"
	/// </summary>
    public void StopBackgroundMusic()
    {
        BackGroundMusicScript.getBackGroundMusicScript().stopBackgroundMusic();
    }
	/// <summary>
	/// " 判断背景音乐是否正在播放"
	/// </summary>
    public bool IsBackgroundMusicPlaying()
    {
        return BackGroundMusicScript.getBackGroundMusicScript().isBackgroundMusicPlaying();
    }
	/// <summary>
	/// 获得背景音乐音量.
	/// </summary>
    public float GetBackgroundMusicVolume()
    {
        return BackGroundMusicScript.getBackGroundMusicScript().getBackgroundMusicVolume();
    }
	/// <summary>
	/// 设置背景音乐音量.
	/// </summary>
    public void SetBackgroundMusicVolume(float volume)
    {
        BackGroundMusicScript.getBackGroundMusicScript().setBackgroundMusicVolume(volume);
    }

	private const int maxChannel = 16;
	private static SCSound _single;
	/// <summary>
	/// " 音乐切换频道"
	/// </summary>
	private GameObject[] channelList = new GameObject[maxChannel];
	/// <summary>
	/// " 脚本初始化数据"
	/// </summary>
	private void InitScriptData(){
	}



	/// <summary>
	/// With persistent false the clip plays at the world origin through PlayClipAtPoint; with true it
	/// gets its own source that survives scene loads and is destroyed one second after the clip
	/// ends. Returns the clip length, or 0 when not played.
	/// </summary>
	private float PlaySound(string file,bool persistent = true)
    {
		AudioClip clip = getSoundClip(file);
		if(clip != null)
		{
			if(!persistent)
			{
				AudioSource.PlayClipAtPoint(clip,Vector3.zero);
				return 0;
			}
			GameObject gameobject = NewSoundObject();
			Object.DontDestroyOnLoad(gameobject);
			gameobject.audio.PlayOneShot(clip);
			Object.Destroy(gameobject,clip.length + 1);
			return clip.length;
		}

        if (Debug.isDebugBuild)
        {
            Debug.Log(file + " no found");
        }
        return 0;


    }
	 
	/// <summary>
	/// The sound object is parented to the given object and loops, so it stops only when that
	/// object is destroyed; it is never tracked on a channel.
	/// </summary>
	private float PlaySound(string file,GameObject gameobject)
	{
        AudioClip clip = getSoundClip(file);
		if (clip != null)
        {
			GameObject obj = NewSoundObject();
			obj.transform.parent = gameobject.transform;
			AudioSource source = obj.audio;
            source.loop = true;
            source.clip = clip;
            source.Play();


			return clip.length;
		}

		return 0;
		
	}
	/// <summary>
	/// Stops whatever the channel was playing, then loops the new clip on it. An unknown file
	/// leaves the channel as it was.
	/// </summary>
	private float PlaySound(string file,int channel)
	{
        AudioClip clip = getSoundClip(file);
		if (clip != null)
        {
			
			// A negative or too-large channel here stops channel 15 (via clamping) but
			// CheckChannelState then refuses to play, so the call only silences the last channel.
			StopSound(channel);
			CheckChannelState(clip,channel,true);
			return 0;
			
		}
		
		return 0;

	}	




	private float PlaySound(int channel)
	{
		getChannelAudio (channel).Play ();
		return 0;
		
	}
	private float StopSound(int channel)
	{
		getChannelAudio (channel).Stop ();
		return 0;
		
	}
	private void PauseSound(int channel)
	{
		getChannelAudio (channel).Pause ();

	}
	/// <summary>
	/// Resume restarts through Play, so a channel that was stopped rather than paused also starts
	/// again from the beginning.
	/// </summary>
	private void ResumeSound(int channel)
	{
		PlaySound (channel);
	}

	/// <summary>
	/// Channel objects are created on first use; index outside 0..15 maps to 15. These objects are
	/// not marked DontDestroyOnLoad, so a scene change destroys them and the entry then reads as
	/// null and is recreated.
	/// </summary>
	private AudioSource getChannelAudio(int channel)
	{

		if (channel < 0 || channel >= maxChannel) {
			channel = maxChannel - 1;
		}
		
		if (channelList[channel] == null) {
			channelList[channel] = NewSoundObject();

		}
		return channelList[channel].audio;

	}
	private static int getChannelLength(){
        return maxChannel;

    }

	/// <summary>
	/// Unlike getChannelAudio, out-of-range channels are ignored here instead of clamped.
	/// </summary>
	private void CheckChannelState(AudioClip clip,int channel , bool loop = true)
	{
		if (channel < 0 || channel >= maxChannel) {
			return;
		}
		
		AudioSource s = getChannelAudio (channel);
		s.clip = clip;
		s.loop = loop;
		s.Play ();
	}

	private GameObject NewSoundObject()
	{
		GameObject obj = new GameObject("channel");
		obj.AddComponent<AudioSource> ();
		return obj;
	}

    private AudioClip getSoundClip(string str)
    {
        // defaultPath is prefixed, so file "a" loads Resources path "sound/a" by default.
        string mpath = defaultPath + str;
        AudioClip clip = Resources.Load(mpath, typeof(AudioClip)) as AudioClip;
        return clip;
    }
    private static string mDefaultPath = "sound/";
    /// <summary>
    /// Write-only from outside; changing it affects every later load.
    /// </summary>
    public static string defaultPath
    {
        set { mDefaultPath = value; }
        private get { return mDefaultPath; }






    }

	public static SCSound getSingleton()
	{
		return Single;
	}

	/// <summary>
	/// Created on first access; not a MonoBehaviour, so it lives for the whole app domain.
	/// </summary>
	public static SCSound Single
	{
		get
		{
			if (_single == null)
			{
				_single = new SCSound();
				_single.InitScriptData();

			}
			return _single;
		}
	}

}
