// A plain stand-in for the Unity engine (not Unity's code): its static services, physics and immediate-mode GUI.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            // Fixed at 0.02 seconds a frame, unlike Unity's measured frame time.
            get { return 0.02f; }
        }

        public static float time
        {
            get { return Runner.frames * deltaTime; }
        }
    }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            return Runner.Axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so each run draws the same numbers, where Unity seeds itself differently
        /// each run.
        /// </summary>
        private static System.Random s_Generator = new System.Random(1);

        public static int Range(int min, int max)
        {
            return max > min ? s_Generator.Next(min, max) : min;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Editor drawing: nothing to draw here.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 800; }
        }

        public static int height
        {
            get { return 600; }
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Runner.levelToLoad = index;
        }

        public static void Quit()
        {
            Runner.Quit = true;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest collider along the ray, but for those that hold its origin and those on layer 2 ("Ignore Raycast").
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            direction = direction.normalized;
            foreach (Collider collider in Runner.Active<Collider>())
                if (collider.gameObject.layer != 2 && !collider.Holds(origin, Vector3.zero)
                    && collider.Intersects(origin, direction, out float distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.transform = collider.transform;
                    hitInfo.point = origin + direction * distance;
                }
            return hitInfo.transform != null;
        }
    }

    public class GUIStyle
    {
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle();
    }

    public class GUILayoutOption
    {
    }

    // No pixels: each text drawn is recorded with GUI.color (Runner.Drawn).
    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();

        public static void Box(Rect position, string text)
        {
            Runner.Draw(text);
        }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void FlexibleSpace() { }

        public static void Label(string text)
        {
            Runner.Draw(text);
        }

        public static void Box(string text, params GUILayoutOption[] options)
        {
            Runner.Draw(text);
        }

        /// <summary>
        /// Reports a press when text equals Runner.pressed, not from a mouse click as in Unity.
        /// </summary>
        public static bool Button(string text)
        {
            Runner.Draw(text, true);
            return text == Runner.pressed;
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }
    }
}
