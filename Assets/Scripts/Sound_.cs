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
        GetComponent<AudioSource>().Play();
    }

    public virtual void Stop_()
    {
        GetComponent<AudioSource>().Stop();
    }
}
