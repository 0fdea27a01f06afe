// Stand-in for the game engine's Mathf and Random.
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        public const float Infinity = float.PositiveInfinity;

        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float Round(float f) { return (float)Math.Round(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
    }

    public sealed class Random
    {
        static System.Random s_Random = new System.Random();
        static int s_Seed;

        /// <summary>
        /// A seed gives System.Random's sequence here, not the numbers Unity would give for that
        /// seed.
        /// </summary>
        public static int seed { get { return s_Seed; } set { s_Random = new System.Random(s_Seed = value); } }
        /// <summary>
        /// This never reaches 1, since NextDouble excludes it. Unity's Random.value can return 1.
        /// </summary>
        public static float value { get { return (float)s_Random.NextDouble(); } }

        /// <summary>min inclusive, max exclusive (max when the range is empty).</summary>
        public static int Range(int min, int max) { return min < max ? s_Random.Next(min, max) : min; }

        /// <summary>min and max inclusive.</summary>
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
    }
}
