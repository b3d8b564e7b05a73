// Stand-in for Unity's Time, Debug and the yield instructions: time advances by a fixed step each
// frame that the stand-in engine runs; Debug writes lines to the console.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public const float Step = 1f / 30f;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime => Step * timeScale;

        public static float time { get; private set; }

        public static float realtimeSinceStartup { get; private set; }

        public static int frameCount { get; private set; }

        /// <summary>
        /// Unlike Unity, deltaTime and realtimeSinceStartup here follow the fixed 1/30 s step, not
        /// the real clock.
        /// </summary>
        internal static void Advance()
        {
            frameCount++;
            time += deltaTime;
            realtimeSinceStartup += Step;
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild => true;

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            // The context object is ignored here.
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }
}
