using System;
using UnityEngine;

// The background music, one instance kept across scenes, in the pattern of SoundWordManager.
[Serializable]
public class AudioManager : MonoBehaviour
{
    [NonSerialized]
    private static AudioManager instance;
    public AudioSource audioMgr;
    private bool allowPlay;

    public AudioManager()
    {
        allowPlay = true;
    }

    public static AudioManager getInstance()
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

    public virtual void setAllowPlay(bool allowPlayNew)
    {
        allowPlay = allowPlayNew;
    }

    /// <summary>Starts a tune unless music is off; the tune already playing goes on.</summary>
    public virtual void Play(string fileName)
    {
        if (!allowPlay)
        {
            return ;
        }

        if (audioMgr.clip == null || !fileName.Equals(audioMgr.clip.name) || !audioMgr.isPlaying)
        {
            audioMgr.clip = Resources.Load("audio/" + fileName) as AudioClip;
            audioMgr.Play();
        }
    }

    public virtual void Stop()
    {
        audioMgr.Stop();
    }
}
