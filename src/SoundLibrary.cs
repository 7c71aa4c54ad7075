/*
 * Gives each stored clip its own parameterless play method, and all of them go through the one
 * audioSource. Every method swaps that source's clip and then calls Play, so only one of these
 * sounds plays at a time and a newer call cuts off the one before it.
 */
using UnityEngine;

public class SoundLibrary : MonoBehaviour
{
    /// <summary>
    /// Directional box clips, one per direction, each paired with a matching method below.
    /// </summary>
    public AudioClip boxUp;
    public AudioClip boxDown;
    public AudioClip boxLeft;
    public AudioClip boxRight;

    /// <summary>
    /// The same four directions again, for the closing clips.
    /// </summary>
    public AudioClip closeUp;
    public AudioClip closeDown;
    public AudioClip closeLeft;
    public AudioClip closeRight;

    public AudioClip touchBox;
    public AudioClip pas;
    public AudioClip buttonClick;
    public AudioClip scribble;
    public AudioClip doorsOpen;
    public AudioClip popOne;
    public AudioClip popTwo;
    public AudioClip popThree;
    public AudioClip pesHracka;
    public AudioClip panenkaPop;

    /// <summary>
    /// Shared by every method in this class; it must be assigned before any of them is called.
    /// </summary>
    public AudioSource audioSource;

    /// <summary>
    /// Order matters: Play starts whatever clip is current, so the clip is set first.
    /// </summary>
    public void PlayBoxUp()
    {
        audioSource.clip = boxUp;
        audioSource.Play();
    }

    public void PlayBoxDown()
    {
        audioSource.clip = boxDown;
        audioSource.Play();
    }

    public void PlayBoxLeft()
    {
        audioSource.clip = boxLeft;
        audioSource.Play();
    }

    public void PlayBoxRight()
    {
        audioSource.clip = boxRight;
        audioSource.Play();
    }

    public void PlayCloseUp()
    {
        audioSource.clip = closeUp;
        audioSource.Play();
    }

    public void PlayCloseDown()
    {
        audioSource.clip = closeDown;
        audioSource.Play();
    }

    public void PlayCloseLeft()
    {
        audioSource.clip = closeLeft;
        audioSource.Play();
    }

    public void PlayCloseRight()
    {
        audioSource.clip = closeRight;
        audioSource.Play();
    }

    public void PlayTouchBox()
    {
        audioSource.clip = touchBox;
        audioSource.Play();
    }

    public void PlayPas()
    {
        audioSource.clip = pas;
        audioSource.Play();
    }

    public void PlayButtonClick()
    {
        audioSource.clip = buttonClick;
        audioSource.Play();
    }

    public void PlayScribble()
    {
        audioSource.clip = scribble;
        audioSource.Play();
    }

    public void PlayDoorsOpen()
    {
        audioSource.clip = doorsOpen;
        audioSource.Play();
    }

    public void PlayPopOne()
    {
        audioSource.clip = popOne;
        audioSource.Play();
    }

    public void PlayPopTwo()
    {
        audioSource.clip = popTwo;
        audioSource.Play();
    }

    public void PlayPopThree()
    {
        audioSource.clip = popThree;
        audioSource.Play();
    }

    public void PlayPesHrack()
    {
        audioSource.clip = pesHracka;
        audioSource.Play();
    }

    /// <summary>
    /// Every clip field has exactly one wrapper like this, so adding a clip means adding a matching
    /// method.
    /// </summary>
    public void PlayPanenkaPop()
    {
        audioSource.clip = panenkaPop;
        audioSource.Play();
    }
}
