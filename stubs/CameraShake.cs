// A stand-in for the DitzeGames camera shake package: there is no camera here, so it says that the camera shakes.
using UnityEngine;

namespace DitzeGames.Effects
{
    public class CameraShake : MonoBehaviour
    {
        public void Shake() => System.Console.WriteLine("The camera shakes");
    }
}
