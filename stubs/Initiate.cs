// A stand-in for the Initiate scene-fade package: it says which scene it fades to.
using UnityEngine;

public static class Initiate
{
    public static void Fade(string scene, Color color, float speed) => System.Console.WriteLine($"Fading to {scene}");
}
