// Plain stand-in for the Unity engine: the frame loop that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static int frame;
        internal static readonly List<(MonoBehaviour owner, string method, int frame)> invokes = new List<(MonoBehaviour, string, int)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();

        /// <summary>
        /// Runs frames of Time.deltaTime until that much game time has passed, at least one: new
        /// components' Start, then Update, due Invoke calls, coroutines, then animators.
        /// </summary>
        public static void Run(float seconds)
        {
            // Unlike Unity, frames advance only inside Run, each of a fixed length, so game time
            // stands still between the host's calls.
            for (int i = Math.Max(1, FrameAfter(seconds) - frame); i > 0; i--)
            {
                frame++;
                var components = GameObject.scene.SelectMany(g => g.components).ToList();
                var behaviours = components.OfType<MonoBehaviour>().ToList();
                foreach (var behaviour in behaviours.Where(b => !b.started))
                {
                    if (IsRunning(behaviour))
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                }
                foreach (var behaviour in behaviours.Where(b => b.started))
                {
                    if (IsRunning(behaviour))
                    {
                        behaviour.Call("Update");
                    }
                }
                foreach (var call in invokes.Where(c => c.frame <= frame).ToList())
                {
                    invokes.Remove(call);
                    if (call.owner != null)
                    {
                        call.owner.Call(call.method);
                    }
                }
                foreach (var coroutine in coroutines.Where(c => c.frame <= frame).ToList())
                {
                    coroutines.Remove(coroutine);
                    Step(coroutine.owner, coroutine.routine);
                }
                foreach (var animator in components.OfType<Animator>())
                {
                    animator.Update(Time.deltaTime);
                }
            }
        }

        internal static int FrameAfter(float seconds)
        {
            return frame + (int)Math.Ceiling(seconds / Time.deltaTime - 0.001);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner != null && routine.MoveNext())
            {
                // Unlike Unity, where WaitForSeconds and other yield instructions set the wait,
                // the routine here resumes on the next frame whatever it yields.
                coroutines.Add((owner, routine, frame + 1));
            }
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }
    }
}
