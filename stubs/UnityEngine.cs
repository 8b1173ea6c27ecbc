// Stand-in for the engine's scripting API (UnityEngine), which is not rebuilt: the members that
// src/ calls, plus what a host needs to make objects and components. Each thing a player would see
// or hear is printed on a line of its own; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string can be set as a tag in this stub; Unity throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            if (!Engine.building)
            {
                Console.WriteLine(name + (value ? " shown" : " hidden"));
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Calls the method of that name on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            // A message that no script handles is passed over silently here; Unity's SendMessage
            // reports an error for it by default.
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Engine.Send(script, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Engine.objects)
            {
                if (obj.name == name && obj.activeInHierarchy)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// An undefined tag just gives null here, unlike Unity, which throws for a tag that is
        /// missing from the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject obj in Engine.objects)
            {
                if (obj.tag == tag && obj.activeInHierarchy)
                {
                    return obj;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }
    }

    // A child keeps its offset from its parent: its place and turn are kept relative to the parent.
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        // Setting the parent keeps the place and turn in the world.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keptPosition = position;
                Quaternion keptRotation = rotation;
                parentTransform = value;
                position = keptPosition;
                rotation = keptRotation;
            }
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Setting velocity moves nothing in this stub, where Unity's physics would move the body.
        /// </summary>
        public Vector3 velocity;
    }

    public class Animation : Component
    {
        public string playing { get; private set; }

        /// <summary>
        /// Always returns true and records the name, whereas Unity returns false and plays nothing
        /// when there is no clip of that name.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            PlayClipAtPoint(clip, transform.position);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (!AudioListener.pause)
            {
                Console.WriteLine("sound: " + clip.name);
            }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // Kept in a file in the folder the program runs in, so progress survives a restart.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        public static int GetInt(string key)
        {
            foreach (string line in Lines())
            {
                if (line.StartsWith(key + "="))
                {
                    return int.Parse(line.Substring(key.Length + 1));
                }
            }
            return 0;
        }

        public static void SetInt(string key, int value)
        {
            List<string> lines = new List<string>();
            foreach (string line in Lines())
            {
                if (!line.StartsWith(key + "="))
                {
                    lines.Add(line);
                }
            }
            lines.Add(key + "=" + value);
            File.WriteAllLines(FileName, lines);
        }

        static string[] Lines()
        {
            return File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0];
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }

        public static void Quit()
        {
            Console.WriteLine("quitting");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            // Only prints the address, where Unity would open it in the system's browser.
            Console.WriteLine("open URL: " + url);
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape is defined, so the host's key command can press no other key; Unity's
        /// KeyCode names every key.
        /// </summary>
        Escape
    }

    // A key pressed by the host is down for the next frame only.
    public static class Input
    {
        internal static List<KeyCode> pressed = new List<KeyCode>();

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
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
}
