// Stand-in for the engine's MonoBehaviour, coroutines and Time: the stand-in player runs Awake,
// Start, Update and the coroutines frame by frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal static List<Routine> running = new List<Routine>();
        internal bool started;

        public static void print(object message)
        {
            Player.Log(message);
        }

        /// <summary>
        /// Finds the method by name, private ones too.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Run(new Routine { owner = this, body = (IEnumerator)method.Invoke(this, null), name = methodName });
        }

        /// <summary>
        /// Stops this script's routines that were started by that name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            running.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        /// <summary>
        /// Runs the routine to its first yield at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Run(new Routine { owner = this, body = routine });
        }

        void Run(Routine r)
        {
            if (r.Step())
            {
                running.Add(r);
            }
        }

        /// <summary>
        /// Resumes each routine whose wait is over; those of destroyed objects stop.
        /// </summary>
        internal static void RunCoroutines()
        {
            foreach (Routine r in running.ToArray())
            {
                if (r.owner.destroyed || (r.Due() && !r.Step()))
                {
                    running.Remove(r);
                }
            }
        }

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal string name;
            double until;
            int frame;

            internal bool Step()
            {
                if (!body.MoveNext())
                {
                    return false;
                }
                WaitForSeconds wait = body.Current as WaitForSeconds;
                until = wait == null ? -1 : Time.scaled + wait.seconds;
                frame = Time.frameCount;
                return true;
            }

            // null resumes on the next frame, WaitForSeconds once that much scaled time has passed.
            internal bool Due()
            {
                return until < 0 ? Time.frameCount > frame : Time.scaled >= until;
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Static, so it survives scene loads.
        /// </summary>
        public static float timeScale = 1;
        internal static double scaled;
        internal static int frameCount;
    }
}
