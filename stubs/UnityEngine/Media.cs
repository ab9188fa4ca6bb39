// Plain stand-in for the Unity engine: animation, sound, art and the Android bridge. There are no
// clips, sounds, pictures or device here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Texture : Object { }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Each state's clip length in seconds, as a controller would hold it; other states last 1 s.</summary>
        public readonly Dictionary<string, float> stateLengths = new Dictionary<string, float>();
        private string state = "", nextState = "";

        /// <summary>As in the engine, the state changes when the animator next updates: each frame, or by Update.</summary>
        public void Play(string stateName)
        {
            nextState = stateName;
        }

        public void Update(float deltaTime)
        {
            state = nextState;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float length;
            return new AnimatorStateInfo { length = stateLengths.TryGetValue(state, out length) ? length : 1 };
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("PlayOneShot " + clip.name);
        }
    }

    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>The device's Java side is not here: a host registers answers under "class.method".</summary>
        public static readonly Dictionary<string, Func<object[], object>> answers = new Dictionary<string, Func<object[], object>>();

        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (!answers.TryGetValue(className + "." + methodName, out var answer))
            {
                throw new InvalidOperationException("No Android device here answers " + className + "." + methodName);
            }
            return (T)answer(args);
        }
    }
}
