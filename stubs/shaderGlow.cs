// A stand-in for the shaderGlow package, a renderer effect: it holds the settings it is given and draws nothing.
using UnityEngine;

public class shaderGlow : MonoBehaviour
{
    public enum labelModes { whenGlowIsOn }
    public enum allowedModes { alwaysOn }

    public bool noOcclusion;
    public labelModes labelMode;
    public string labelToDisplay;
    public Color outlineColor;
    public Color glowColor;
    public bool outlined;
    public float glowIntensity;
    public float glowOpacity;
    public allowedModes glowMode;
}
