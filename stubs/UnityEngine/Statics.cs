// Stand-in for the Unity engine: input, time and the other statics that src/ calls, which the host
// sets. Not Unity itself.
using System.Collections.Generic;

namespace UnityEngine {
    public class Gyroscope {
        public bool enabled;
        public Vector3 gravity;
    }

    public static class Input {
        public static Gyroscope gyro = new Gyroscope();
        public static Vector3 acceleration;
        /// <summary>The buttons that the host holds pressed down this frame.</summary>
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static bool GetButtonDown(string buttonName) {
            return buttonsDown.Contains(buttonName);
        }
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Physics {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
    }

    /// <summary>Quit only records the request; the host stops when it sees it.</summary>
    public static class Application {
        public static bool quitRequested;

        public static void Quit() {
            quitRequested = true;
        }
    }

    public static class Screen {
        public static int sleepTimeout;
    }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
    }

    public static class RenderSettings {
        public static float ambientIntensity = 1f;
    }
}
