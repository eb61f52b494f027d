// Stand-in for the Unity engine's physics, animation, audio and gizmo types: only the members that
// src/ and stubs/ call. There is no physics, renderer or sound here: what would play or draw is
// kept and written to standard output. Not the engine.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Marks an object for the trigger check in Engine.Frame.
    /// </summary>
    public class Collider : Component
    {
    }

    public class Animator : Component
    {
        public string playing;

        public void Play(string stateName)
        {
            playing = stateName;
            Debug.Log(name + " plays " + stateName);
        }
    }

    public class Animation : Component
    {
        public string playing;

        public bool Play(string animation)
        {
            playing = animation;
            Debug.Log(name + " plays " + animation);
            return true;
        }
    }

    /// <summary>
    /// A named blank placeholder: no sound data.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log(name + " plays " + clip.name);
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Console.WriteLine("Gizmos line " + from + " to " + to + " in " + color);
        }
    }
}
