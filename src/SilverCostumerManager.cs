/*
 * Swaps the music while this customer is present and sends it away if it is not served in time.
 * Start fades the standard song and, unless the happy-hour song is playing, pauses the standard
 * song and plays the silver one. It also schedules RunAway. RunAway and OnDestroy both fade the
 * silver song out and bring the standard song back.
 */
using System.Collections.Generic;
using UnityEngine;

public class SilverCostumerManager : MonoBehaviour
{
    private AudioSource standardSong;
    private AudioSource silverSong;
    private AudioSource happyHourSong;
    // Start is called before the first frame update
    void Start()
    {
        standardSong = GameObject.FindWithTag("Standard Song").GetComponent<AudioSource>();
        silverSong = GameObject.FindWithTag("Silver Song").GetComponent<AudioSource>();
        happyHourSong = GameObject.FindWithTag("Happy Hour Song").GetComponent<AudioSource>();
        Utilities.StartFade(standardSong, 3, 0);
        if (!happyHourSong.isPlaying)
        {
            standardSong.Pause();
            silverSong.Play();
        }        
        // Integer Range gives a whole number of seconds from 15 to 29.
        Invoke("RunAway", Random.Range(15, 30));
    }
    private void RunAway()
    {
        // A customer whose mission is completed stays, and the music is left alone.
        if (!GetComponent<CustomerMissionManager>().GetDidMissionCompleted())
        {
            Utilities.StartFade(silverSong, 3, 0);
            Utilities.Invoke(silverSong.Stop, 3);
            if (!happyHourSong.isPlaying)
            {
                standardSong.Play();
            }
            Utilities.StartFade(standardSong, 3, 0.7f);
            // Removing the customer from the player's mission list before sending it to the exit
            // stops it from being treated as an open order.
            GameObject.FindWithTag("Player").GetComponent<InputManager>().GetMissions().Remove(gameObject);
            gameObject.tag = "Untagged";
            GetComponent<CustomerMovementManager>().MakeCustomerExitBar();
            if (gameObject.GetComponent<shaderGlow>())
            {
                Destroy(GetComponent<shaderGlow>());
            }
            foreach (SkinnedMeshRenderer renderer in gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                // Keeps only the first material on each skinned mesh, so any extra materials are
                // dropped while the customer walks out.
                if (renderer.materials.Length > 1)
                {
                    renderer.materials = new Material[] { renderer.materials[0] };
                }
            }
        }
    }
    private void OnDestroy()
    {
        Utilities.StartFade(silverSong, 3, 0);
        Utilities.Invoke(silverSong.Stop, 3);
        // Also checks standardSong because RunAway may have restarted it already. While the
        // happy-hour song plays, the standard song is not restarted.
        if (!happyHourSong.isPlaying && !standardSong.isPlaying)
        {
            standardSong.Play();
        }
        Utilities.StartFade(standardSong, 3, 0.7f);
    }
}
