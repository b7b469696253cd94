using System;
using UnityEngine;

/// <summary>
/// The music on the Sounds object.
/// </summary>
[Serializable]
public class Sound_ : MonoBehaviour
{
    public virtual void Play_()
    {
        ((AudioSource)GetComponent(typeof(AudioSource))).Play();
    }

    public virtual void Stop_()
    {
        ((AudioSource)GetComponent(typeof(AudioSource))).Stop();
    }
}
