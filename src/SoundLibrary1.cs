/*
 * Plays one of five clips through a single shared AudioSource, with one public method per clip;
 * each call replaces the source's clip, which stops any sound still playing from it.
 */
using UnityEngine;

public class SoundLibrary1 : MonoBehaviour
{
    public AudioClip pillsUp;
    public AudioClip pillsOpen;
    public AudioClip gulp;
    public AudioClip doorsOpen;
    public AudioClip car;

    /// <summary>
    /// Must be assigned before any Play method is called.
    /// </summary>
    public AudioSource audioSource;

    public void PlayPillsUp()
    {
        audioSource.clip = pillsUp;
        audioSource.Play();
    }

    public void PlayPillsOpen()
    {
        audioSource.clip = pillsOpen;
        audioSource.Play();
    }

    public void PlayGulp()
    {
        audioSource.clip = gulp;
        audioSource.Play();
    }

    public void PlayDoorsOpen()
    {
        audioSource.clip = doorsOpen;
        audioSource.Play();
    }

    public void PlayCar()
    {
        audioSource.clip = car;
        audioSource.Play();
    }

}
