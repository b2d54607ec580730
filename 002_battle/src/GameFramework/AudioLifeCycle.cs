/*
 * Holds a cached audio clip and its last use time, which SoundManager checks for expiry.
 */
namespace GameFramework {
    using UnityEngine;

    class AudioLifeCycle
    {
        public AudioClip AudioResource { get; set; } 
        public long LastUseTime { get; set; }

        public AudioLifeCycle()
        {

        }
    }
}
