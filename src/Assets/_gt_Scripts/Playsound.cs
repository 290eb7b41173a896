/*
 * Plays one of three assigned clips as a one-shot through this object's AudioSource, fetching that
 * AudioSource on every call.
 */
using UnityEngine;

public class Playsound : MonoBehaviour
{

    public AudioClip sfx;
    public AudioClip sfxnr2;
    public AudioClip sfxnr3;

    public void PlaySoundFx()
    {
        GetComponent<AudioSource>().PlayOneShot(sfx);
    }

    public void PlaySoundFx2()
    {
        GetComponent<AudioSource>().PlayOneShot(sfxnr2);
    }

    public void PlaySoundFx3()
    {
        GetComponent<AudioSource>().PlayOneShot(sfxnr3);
    }

}
