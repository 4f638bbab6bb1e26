using UnityEngine;

/// <summary>
/// Holds the game's sounds, each known by its clip's name, and keeps its object across scene
/// loads. A name that it does not hold is logged and changes nothing.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource[] sounds;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Play(string name)
    {
        AudioSource sound = Find(name);
        if (sound != null)
        {
            sound.Play();
        }
    }

    public void StopPlaying(string name)
    {
        AudioSource sound = Find(name);
        if (sound != null)
        {
            sound.Stop();
        }
    }

    public void SceneSwitchSoundOn()
    {
        Play("SceneSwitch");
    }

    public void SceneSwitchSoundOff()
    {
        StopPlaying("SceneSwitch");
    }

    AudioSource Find(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.clip.name == name)
            {
                return sound;
            }
        }
        Debug.Log("Sound not found: " + name);
        return null;
    }
}
