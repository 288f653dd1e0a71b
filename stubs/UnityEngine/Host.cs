// Stand-in for the Unity engine: what the host does that no script calls, the frame loop, scene data
// and a fresh start. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Host {
        /// <summary>
        /// One frame: Awake, then Start, once for behaviours that have not run yet, then FixedUpdate and
        /// Update, on active objects, skipping what is destroyed during the frame.
        /// </summary>
        public static void RunFrame() {
            List<MonoBehaviour> fresh = Behaviours().Where(b => !b.started).ToList();
            fresh.ForEach(b => b.started = true);
            Send(fresh, "Awake");
            Send(fresh, "Start");
            List<MonoBehaviour> all = Behaviours().ToList();
            Send(all, "FixedUpdate");
            Send(all, "Update");
        }

        private static IEnumerable<MonoBehaviour> Behaviours() {
            return GameObject.live.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>());
        }

        private static void Send(List<MonoBehaviour> behaviours, string message) {
            foreach (MonoBehaviour behaviour in behaviours) {
                if (GameObject.live.Contains(behaviour.gameObject)) {
                    behaviour.GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
        }

        /// <summary>Sets a component's field as the scene data does, before its first frame.</summary>
        public static T SetField<T>(this T component, string field, object value) where T : Component {
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
            return component;
        }

        /// <summary>No objects, no scenes, and every static as the engine starts it.</summary>
        public static void Reset() {
            GameObject.live.Clear();
            SceneManager.Reset();
            Input.gyro = new Gyroscope();
            Input.acceleration = Vector3.zero;
            Input.buttonsDown.Clear();
            Time.deltaTime = 0f;
            Physics.gravity = new Vector3(0f, -9.81f, 0f);
            Application.quitRequested = false;
            Screen.sleepTimeout = 0;
            RenderSettings.ambientIntensity = 1f;
        }
    }
}
