/*
 * Keeps one music player alive across scene loads, found or created on first access to Instance,
 * and replaces and plays the clip on its own AudioSource.
 */
using UnityEngine;

// A small persistent object that plays music
public class MusicManager : MonoBehaviour
{
    protected static MusicManager instance;
    public static MusicManager Instance
    {
        get
        {
            if(!instance)
            {
                instance = FindObjectOfType<MusicManager>();

                if(!instance)
                {
                    // Added with an AudioSource because SetAudioClip reads the source from this
                    // same object.
                    GameObject obj = new GameObject("MUSIC MANAGER", typeof(MusicManager), typeof(AudioSource));
                    instance = obj.GetComponent<MusicManager>();
                }

                instance.Init();
            }

            return instance;
        }
    }

    // doesn't unload when changing scenes
    public void Init()
    {
        DontDestroyOnLoad(gameObject);
    }


    public void SetAudioClip(AudioClip clip)
    {
        var audio = GetComponent<AudioSource>();
        audio.clip = clip;
        audio.Play();
    }
}
