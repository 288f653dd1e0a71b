// Stand-in for the Unity engine: objects and components, only the members that src/ calls, each doing
// its small real work. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public class Object {
        public string name { get; set; }

        /// <summary>Sees only live, active objects.</summary>
        public static T FindObjectOfType<T>() where T : Object {
            return GameObject.live.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>Destroys a GameObject at once (Unity waits for the frame's end).</summary>
        public static void Destroy(Object target) {
            GameObject.live.Remove((GameObject) target);
        }

        /// <summary>Takes the object out of its scene, so that no unload destroys it.</summary>
        public static void DontDestroyOnLoad(Object target) {
            (target as GameObject ?? ((Component) target).gameObject).sceneIndex = -1;
        }
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal int sceneIndex = SceneManager.activeIndex;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>Belongs to the scene that is loading, else to the active scene.</summary>
        public GameObject(string name = "GameObject") {
            this.name = name;
            live.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        /// <summary>Adds first what the component's RequireComponent attributes name.</summary>
        public T AddComponent<T>() where T : Component {
            return (T) AddComponent(typeof(T));
        }

        private Component AddComponent(Type type) {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (!components.Any(required.type.IsInstanceOfType)) {
                    AddComponent(required.type);
                }
            }
            Component component = (Component) Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return live.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform : Component {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 up => rotation * Vector3.up;

        /// <summary>Turns by Euler degrees about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) {
            rotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    /// <summary>Moves nothing: it keeps the sum of the forces added, for the host to read or clear.</summary>
    public class Rigidbody : Component {
        public Vector3 force;

        public void AddForce(Vector3 added) {
            force += added;
        }
    }

    public class Collider : Component {
    }

    /// <summary>Made by the host when it delivers a contact with another object.</summary>
    public class Collision {
        public GameObject gameObject { get; }

        public Collision(GameObject other) {
            gameObject = other;
        }
    }

    public class MeshRenderer : Component {
        public bool enabled = true;
    }

    public class AudioClip : Object {
        public AudioClip(string clipName) {
            name = clipName;
        }
    }

    /// <summary>Plays nothing aloud; a clip plays until the host ends it with Stop.</summary>
    public class AudioSource : Component {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }
    }

    public class CanvasGroup : Component {
        public float alpha = 1f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public readonly Type type;

        public RequireComponent(Type requiredComponent) {
            type = requiredComponent;
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Image : Component {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}
