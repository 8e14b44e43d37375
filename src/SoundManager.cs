/*
 * Keeps one sound effect player across scenes: Awake keeps the first instance and destroys later
 * copies, and getInstance returns it. Play loads a clip from Resources only when the name differs
 * from the last one and plays it as a one-shot, so effects can overlap; Clean stops sound and
 * clears the name so the next Play reloads.
 */
using System;
using UnityEngine;

// The game's sound effects, one instance kept across scenes, in the pattern of SoundWordManager.
[Serializable]
public class SoundManager : MonoBehaviour
{
    [NonSerialized]
    private static SoundManager instance;
    public AudioSource audioMgr;
    private AudioClip clip;
    private string curMusicName;
    private bool allowPlay;

    public SoundManager()
    {
        curMusicName = string.Empty;
        allowPlay = true;
    }

    public static SoundManager getInstance()
    {
        return instance;
    }

    /// <summary>One of the three explosion sounds, picked at random.</summary>
    public static string getRandomBomb()
    {
        // Range with int bounds excludes the top, so the name is bom-1, bom-2 or bom-3.
        return "bom-" + UnityEngine.Random.Range(1, 4);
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

    public virtual void Play(string fileName)
    {
        if (!allowPlay)
        {
            return ;
        }

        if (!fileName.Equals(curMusicName))
        {
            clip = Resources.Load("audio/" + fileName) as AudioClip;
            curMusicName = fileName;
        }

        audioMgr.PlayOneShot(clip);
    }

    public virtual void Clean()
    {
        audioMgr.Stop();
        curMusicName = string.Empty;
    }
}
