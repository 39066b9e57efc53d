// Stand-in for the Unity engine (not Unity's code): an animator without a state machine. The host
// gives it clips, each played while a parameter has a value, or once after its trigger, else the
// first clip; the clip's clock runs at speed, loops, and sends each event it passes to the object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length = 1;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent e) { events.Add(e); }
    }

    public class Animator : Behaviour
    {
        class State
        {
            public AnimationClip clip;
            public string parameter;
            public int value;
            public bool trigger;
        }

        List<State> states = new List<State>();
        Dictionary<string, int> parameters = new Dictionary<string, int>();
        readonly HashSet<string> triggers = new HashSet<string>();
        State current;
        float clock;
        public float speed = 1;

        /// <summary>Plays clip while the int or bool parameter has value (a bool as 1 or 0); the first clip added is the default.</summary>
        public void AddClip(AnimationClip clip, string parameter = null, int value = 0)
        {
            states.Add(new State { clip = clip, parameter = parameter, value = value });
        }

        /// <summary>Plays clip once after SetTrigger(trigger).</summary>
        public void AddTriggerClip(AnimationClip clip, string trigger)
        {
            states.Add(new State { clip = clip, parameter = trigger, trigger = true });
        }

        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { int v; parameters.TryGetValue(name, out v); return v; }
        public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
        public void SetTrigger(string name) { triggers.Add(name); }

        State Choose()
        {
            if (current != null && current.trigger) return current;
            State fired = states.FirstOrDefault(s => s.trigger && triggers.Remove(s.parameter));
            return fired ?? states.FirstOrDefault(s => !s.trigger && s.parameter != null && GetInteger(s.parameter) == s.value)
                         ?? states.FirstOrDefault(s => !s.trigger);
        }

        internal void Advance(float dt)
        {
            State next = Choose();
            if (next == null) return;
            float from = clock;
            if (next != current) { current = next; clock = 0; from = -1e-4f; }
            clock += dt * speed;
            float length = current.clip.length;
            if (clock < length) { Fire(from, clock); return; }
            Fire(from, length);
            if (current.trigger) { current = null; clock = 0; return; }
            clock -= length;
            Fire(-1e-4f, clock);
        }

        void Fire(float from, float to)
        {
            foreach (AnimationEvent e in current.clip.events.Where(e => e.time > from && e.time <= to).OrderBy(e => e.time).ToList())
            {
                if (!Alive(gameObject) || current == null) return;
                gameObject.SendMessage(e.functionName);
            }
        }

        internal override void CopyTo(Component copy, Func<object, object> map)
        {
            Animator a = (Animator)copy;
            a.states = states;
            a.parameters = new Dictionary<string, int>(parameters);
            a.speed = speed;
            base.CopyTo(copy, map);
        }
    }
}
