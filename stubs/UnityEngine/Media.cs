// A plain stand-in for the Unity engine's GUI, sound and animation: each keeps what the scripts asked
// of it for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Font : Object
    {
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public Font font;
    }

    public static class GUI
    {
        // The labels drawn in this frame.
        public static readonly List<(Rect rect, string text, GUIStyle style)> labels = new List<(Rect, string, GUIStyle)>();

        public static void Label(Rect position, string text, GUIStyle style) => labels.Add((position, text, style));
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        // The clips played, oldest first.
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Animator : Component
    {
        // The state now playing.
        public string state;

        public void Play(string stateName) => state = stateName;
    }
}
