/*
 * Plays one looping background clip through an AudioSource on the same GameObject. Instance finds
 * an existing manager in the scene or creates one on a new GameObject. Awake adds the AudioSource
 * if it is missing and keeps the component across scene loads. Play, stop, volume and mute all
 * read that AudioSource on each call, so Awake must run before any of them.
 */
using System;
using UnityEngine;

public class BGSoundManager : MonoBehaviour
{
    private static BGSoundManager _instance;

    public static BGSoundManager Instance
    {
        get
        {
            // The scene is searched only while no instance is cached; a new GameObject is made
            // only if that search also finds nothing.
            if (_instance == null)
            {
                _instance = (BGSoundManager) UnityEngine.Object.FindObjectOfType(typeof(BGSoundManager));
            }
            if (_instance == null)
            {
                GameObject target = new GameObject("BGSoundManager");
                _instance = target.AddComponent<BGSoundManager>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        if (!base.GetComponent<AudioSource>())
        {
            base.gameObject.AddComponent<AudioSource>();
        }
        UnityEngine.Object.DontDestroyOnLoad(this);
    }

    public void PlayAudioClip(AudioClip audioClip)
    {
        // A playing clip is stopped before the swap, so the new clip starts from its beginning.
        if (base.GetComponent<AudioSource>().isPlaying)
        {
            base.GetComponent<AudioSource>().Stop();
        }
        base.GetComponent<AudioSource>().clip = audioClip;
        base.GetComponent<AudioSource>().loop = true;
        base.GetComponent<AudioSource>().Play();
    }

    public void StopPlaying()
    {
        if (base.GetComponent<AudioSource>().isPlaying)
        {
            base.GetComponent<AudioSource>().Stop();
        }
    }

    public void SetVolume(float percent)
    {
        // Takes a percentage: 50 becomes 0.5 and 100 becomes 1.0.
        base.GetComponent<AudioSource>().volume = percent * 0.01f;
    }

    public bool IsMute
    {
        get
        {
            return base.GetComponent<AudioSource>().mute;
        }
        set
        {
            base.GetComponent<AudioSource>().mute = value;
        }
    }
}
