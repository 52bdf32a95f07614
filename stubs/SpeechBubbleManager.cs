// A stand-in for the VikingCrew speech bubble package: it writes each bubble, its position and its text, to standard output.
using UnityEngine;

namespace VikingCrew.Tools.UI
{
    public class SpeechBubbleManager
    {
        public enum SpeechbubbleType { NORMAL }

        public static SpeechBubbleManager Instance { get; } = new SpeechBubbleManager();

        public void AddSpeechBubble(Vector3 position, string text, SpeechbubbleType type) =>
            System.Console.WriteLine($"Bubble at {position}: {text.Replace("\n", " / ")}");
    }
}
