/*
 * Keeps one sound player alive across scene loads and plays named clips on request. Awake makes
 * the first instance the shared one and destroys later copies. getInstance returns that instance,
 * or null before any Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundWordManager : MonoBehaviour
{
    [NonSerialized]
    private static SoundWordManager instance;
    public AudioSource audioMgr;
    private AudioClip clip;
    private string curMusicName;
    private bool allowPlay;

    public SoundWordManager()
    {
        curMusicName = string.Empty;
        allowPlay = true;
    }

    public static SoundWordManager getInstance()
    {
        return instance;
    }

    public virtual void Awake()
    {
        if (instance != null && instance != this)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            instance = this;
            audioMgr = (AudioSource) GetComponent(typeof (AudioSource));
        }

        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }

    public virtual bool getAllowPlay()
    {
        return allowPlay;
    }

    public virtual void setAllowPlay(bool allowPlayNew)
    {
        allowPlay = allowPlayNew;
    }

    public virtual void Play(string fileName)
    {
        // With playing turned off, nothing is loaded and nothing plays.
        if (!allowPlay)
        {
            return ;
        }

        // The clip is reloaded from "audio/" only when the name changes; Clean empties the cached
        // name, so the next Play reloads even the same name.
        if (!fileName.Equals(curMusicName))
        {
            clip = Resources.Load("audio/" + fileName) as AudioClip;
            curMusicName = fileName;
        }

        audio.PlayOneShot(clip);
    }

    public virtual void Clean()
    {
        audioMgr.Stop();
        curMusicName = string.Empty;
    }
}
