// Stands in for the Unity engine: plain values, time, input, settings and the editor's gizmos.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right => new(1, 0);
        public static Vector3 left => new(-1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            var length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static float value => (float)random.NextDouble();

        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + value * (max - min);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { LeftArrow, RightArrow, Space }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => Host.up.Contains(key);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new();

        /// <summary>
        /// Values live only in this dictionary for the run, while Unity's PlayerPrefs keep them
        /// between runs.
        /// </summary>
        public static void SetInt(string key, int value) => values[key] = value;

        public static int GetInt(string key) => values.GetValueOrDefault(key);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    // The editor's drawing: one console line a shape.
    public static class Gizmos
    {
        /// <summary>
        /// Shapes are written to the console here; Unity draws them in the editor's scene view.
        /// </summary>
        public static void DrawWireCube(Vector3 center, Vector3 size) => Console.WriteLine($"wire cube at {center}, size {size}");

        public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"wire sphere at {center}, radius {radius}");
    }
}
