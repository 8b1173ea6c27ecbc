// Stand-in for the engine's player loop, which src/ never calls: it holds the loaded scene's
// objects, loads scenes through the host's builder and runs one frame when the host asks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        // True while the host builds a scene: nothing shown or hidden then is printed.
        public static bool building;
        public static bool quit;
        internal static List<GameObject> destroyed = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public IEnumerator body;
            public float wait;
        }

        public static void Load(int scene)
        {
            SceneManager.pending = -1;
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            building = true;
            SceneManager.sceneBuilder(scene);
            building = false;
            Console.WriteLine("scene " + scene + " loaded");
        }

        // One frame of the given length: Start, Update, coroutines, then what waits for the frame's
        // end. Returns true when it ended by loading a scene.
        public static bool Step(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && script.enabled && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && script.enabled && script.gameObject.activeInHierarchy)
                {
                    Send(script, "Update", null);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                routine.wait -= Time.deltaTime;
                if (routine.wait <= 0)
                {
                    Resume(routine);
                }
            }
            foreach (GameObject obj in destroyed)
            {
                objects.Remove(obj);
                Console.WriteLine(obj.name + " destroyed");
            }
            destroyed.Clear();
            Input.pressed.Clear();
            if (SceneManager.pending < 0)
            {
                return false;
            }
            Load(SceneManager.pending);
            return true;
        }

        internal static void StartCoroutine(IEnumerator body)
        {
            Routine routine = new Routine();
            routine.body = body;
            routines.Add(routine);
            Resume(routine);
        }

        // Runs the coroutine to its next yield; a WaitForSeconds counts game time.
        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wait = wait == null ? 0 : wait.seconds;
        }

        internal static void Send(MonoBehaviour script, string message, object argument)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { argument };
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
