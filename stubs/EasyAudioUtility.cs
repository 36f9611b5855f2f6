// A stand-in for the outside audio helper that MusicBG calls: plays and stops the AudioSource of the
// child object of the given name. Nothing is heard.
using UnityEngine;

public class EasyAudioUtility : MonoBehaviour
{
    public static EasyAudioUtility instance;

    void Awake()
    {
        instance = this;
    }

    public void Play(string name)
    {
        Source(name)?.Play();
    }

    public void Stop(string name)
    {
        Source(name)?.Stop();
    }

    AudioSource Source(string name)
    {
        for (int i = 0; i < transform.childCount; i++)
            if (transform.GetChild(i).name == name) return transform.GetChild(i).GetComponent<AudioSource>();
        return null;
    }
}
