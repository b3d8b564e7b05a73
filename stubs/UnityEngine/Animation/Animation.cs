// Stand-in for Unity's animation types: nothing moves on screen, but the legacy Animation plays its
// clips' states over the stand-in engine's time and sends their AnimationEvents by name, an Animator
// keeps its parameters, and an AnimationCurve has no keys.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName { get; set; }

        public int intParameter { get; set; }

        public float time { get; set; }
    }

    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> added = new List<AnimationEvent>();

        public AnimationEvent[] events => added.ToArray();

        public float length { get; set; } = 1f;

        public float frameRate { get; set; } = 30f;

        public void AddEvent(AnimationEvent evt)
        {
            added.Add(evt);
        }
    }

    public class AnimationState
    {
        internal AnimationClip clip;

        public float speed { get; set; } = 1f;

        public float time { get; set; }

        public float length => clip.length;

        public string name { get; internal set; }
    }

    public class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        readonly Queue<string> queued = new Queue<string>();
        AnimationState playing;

        public AnimationClip clip { get; set; }

        public AnimationState this[string name] => State(name);

        /// <summary>The default clip plays from its start each time the object is shown.</summary>
        void OnEnable()
        {
            if (clip != null)
            {
                Rewind(clip.name);
                Play(clip.name);
            }
        }

        AnimationState State(string name)
        {
            AnimationState state = states.FirstOrDefault(s => s.name == name);
            if (state == null && clip != null && clip.name == name)
            {
                AddClip(clip, name);
                state = states.Last();
            }
            return state;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { clip = clip, name = newName });
        }

        public AnimationClip GetClip(string name)
        {
            return State(name)?.clip;
        }

        public bool Play(string animation)
        {
            AnimationState state = State(animation);
            if (state == null)
            {
                return false;
            }
            queued.Clear();
            playing = state;
            return true;
        }

        public AnimationState PlayQueued(string animation)
        {
            if (playing == null)
            {
                Play(animation);
            }
            else
            {
                queued.Enqueue(animation);
            }
            return State(animation);
        }

        /// <summary>
        /// Switches at once with no blend, whereas Unity fades to the new clip over 0.3 seconds by
        /// default.
        /// </summary>
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void Rewind(string name)
        {
            AnimationState state = State(name);
            if (state != null)
            {
                state.time = 0f;
            }
        }

        void Update()
        {
            if (playing == null)
            {
                return;
            }
            AnimationState state = playing;
            float from = state.time;
            state.time += Time.deltaTime * state.speed;
            foreach (AnimationEvent evt in state.clip.events)
            {
                if (evt.time >= from && evt.time < state.time || evt.time == 0f && from == 0f)
                {
                    gameObject.SendMessage(evt.functionName, evt.intParameter);
                }
            }
            if (state.time >= state.length)
            {
                state.time = 0f;
                playing = null;
                if (queued.Count > 0)
                {
                    Play(queued.Dequeue());
                }
            }
        }
    }

    public enum AvatarIKGoal
    {
        LeftHand = 2,
        RightHand = 3
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        readonly List<string> layers = new List<string>();

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        public void SetFloat(string name, float value)
        {
            parameters[StringToHash(name)] = value;
        }

        public void SetFloat(int id, float value)
        {
            parameters[id] = value;
        }

        public void SetBool(int id, bool value)
        {
            parameters[id] = value;
        }

        /// <summary>
        /// Changes no state here, whereas Unity's Animator moves the given layer to the hashed
        /// state.
        /// </summary>
        public void Play(int stateNameHash, int layer)
        {
        }

        /// <summary>
        /// A name not seen before is added and given the next index, so this never returns -1,
        /// which Unity returns for a layer the controller lacks.
        /// </summary>
        public int GetLayerIndex(string layerName)
        {
            if (!layers.Contains(layerName))
            {
                layers.Add(layerName);
            }
            return layers.IndexOf(layerName);
        }

        /// <summary>
        /// The IK setters store and apply nothing here, whereas Unity applies these goals to the
        /// avatar when they are called from OnAnimatorIK.
        /// </summary>
        public void SetIKPositionWeight(AvatarIKGoal goal, float value)
        {
        }

        public void SetIKRotationWeight(AvatarIKGoal goal, float value)
        {
        }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition)
        {
        }

        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation)
        {
        }
    }

    /// <summary>A curve with no keys (the settings assets that would hold them are not in the first commit):
    /// it evaluates to 0, as Unity's empty curve does.</summary>
    public class AnimationCurve
    {
        public float Evaluate(float time)
        {
            return 0f;
        }
    }
}
