using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Delayed calls and audio fades run as coroutines on game time.
/// </summary>
public static class Utilities
{
    private static FadeRunner _fadeRunner;

    public static void Invoke(MonoBehaviour monoBehaviour, UnityAction action, float delay)
    {
        monoBehaviour.StartCoroutine(InvokeAfterDelay(action, delay));
    }
    // Runs on the fades' object, so the call outlives its caller.
    public static void Invoke(UnityAction action, float delay)
    {
        Invoke(GetFadeRunner(), action, delay);
    }
    private static IEnumerator InvokeAfterDelay(UnityAction action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
    public static void StartFade(AudioSource audioSource, float duration, float targetVolume)
    {
        GetFadeRunner().StartCoroutine(Fade(audioSource, duration, targetVolume));
    }
    // Fades run on an object of their own, so they go on after the caller is destroyed.
    private static FadeRunner GetFadeRunner()
    {
        if (!_fadeRunner)
        {
            _fadeRunner = new GameObject("Utilities").AddComponent<FadeRunner>();
        }
        return _fadeRunner;
    }
    private static IEnumerator Fade(AudioSource audioSource, float duration, float targetVolume)
    {
        float currentTime = 0;
        float startVolume = audioSource.volume;
        while (currentTime < duration)
        {
            currentTime += Time.deltaTime;
            audioSource.volume = Mathf.Lerp(startVolume, targetVolume, currentTime / duration);
            yield return null;
        }
    }
    private class FadeRunner : MonoBehaviour
    {
    }
}
