// Stand-in for the Unity engine (not Unity's code): the speaker is a printed line, "[audio] <clip>",
// for every sound started; a source plays for its clip's length unless it loops.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A blank clip of lengthSamples / frequency seconds.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        float startTime;
        bool playing;

        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
        }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            startTime = Time.time;
            Engine.Print("[audio] " + clip.name);
        }

        public void Stop() { playing = false; }
        public void Pause() { playing = false; }

        public void PlayOneShot(AudioClip oneShot)
        {
            Engine.Print("[audio] " + oneShot.name);
        }

        /// <summary>Plays the clip on a "One shot audio" object that goes when the clip ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject g = new GameObject("One shot audio");
            g.transform.position = position;
            AudioSource s = g.AddComponent<AudioSource>();
            s.clip = clip;
            s.Play();
            Destroy(g, clip.length);
        }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            AudioSource s = (AudioSource)copy;
            s.clip = clip; s.loop = loop; s.volume = volume;
            base.CopyTo(copy, map);
        }
    }
}
