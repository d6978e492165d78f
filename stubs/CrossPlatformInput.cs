// Stand-in for the Standard Assets' CrossPlatformInputManager: axes and buttons that the host
// sets through the manager's own setters and the scripts read.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        // Each held button with the frame of its press.
        static readonly Dictionary<string, int> held = new Dictionary<string, int>();

        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetButton(string name) => held.ContainsKey(name);
        public static bool GetButtonDown(string name) => held.TryGetValue(name, out int frame) && frame == Time.frameCount;

        public static void SetAxis(string name, float value) => axes[name] = value;
        // A press counts from the next frame stepped; pressing a held button again does nothing.
        public static void SetButtonDown(string name) => held.TryAdd(name, Time.frameCount + 1);
        public static void SetButtonUp(string name) => held.Remove(name);

        internal static void Reset()
        {
            axes.Clear();
            held.Clear();
        }
    }
}
