/*
 * Component on each pooled sound object that records its AudioSource, a priority of -1 until set,
 * and a last use time. Objects sort most recently used first, and on equal times a playing source
 * comes before a stopped one.
 */
using UnityEngine;

public class SoundProperty : MonoBehaviour, System.IComparable<SoundProperty>
{
    private int priority = -1;

    public AudioSource AudioResource { get; set; }
    
    /// <summary>
    /// 音效优先级
    /// </summary>
    public int Priority {
        get {
            return priority;
        }
        set {
            priority = value;
        }
    }

    public long LastUseTime { get; set; } 
    
    public int CompareTo(SoundProperty other)
    {
        long otherTime = other.LastUseTime;
        if (LastUseTime > otherTime)
        {
            return -1;
        }
        else if (LastUseTime < otherTime)
        {
            return 1;
        }
        else
        {
            // Equal times read AudioResource on both objects, so both must have it set.
            if (!AudioResource.isPlaying && other.AudioResource.isPlaying)
            {
                return 1;
            }
            if(AudioResource.isPlaying && !other.AudioResource.isPlaying)
            {
                return -1;
            }
        }
        return 0;
    }
}
