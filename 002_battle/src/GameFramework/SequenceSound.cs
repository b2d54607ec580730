/*
 * Plays a comma-separated list of sound effects, each entry carrying its own delay, and reports
 * when none are left. ParseSound turns a string such as "hit|0.2,boom" into one AudioObject per
 * entry holding a path and a delay. AllFinish must then be called once per frame: it reads the
 * shared audioState callback to stop, pause or resume every entry, then advances each by
 * Time.deltaTime. An entry is dropped once its clip has played plus half a second, or once its
 * AudioSource is gone or renamed. Clean stops whatever is playing but leaves the list in place.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFramework
{
public class SequenceSound
{
    #region audio object
    /// <summary>
    /// Tracks one scheduled effect. runTime counts toward DelayTime first, then is reset to zero
    /// when the sound starts, so afterwards it measures playback time.
    /// </summary>
    class AudioObject
    {
        AudioSource audio;
        /// <summary>
        /// Name of the source when it was assigned; later calls compare against it and treat a
        /// different name as the source no longer belonging to this entry.
        /// </summary>
        string name;
        bool isPause;
        float runTime;

        AudioSource Audio
        {
            set
            {
                // Null or destroyed sources are ignored, so a failed PlayEffectSound leaves audio
                // unset, which OnUpdate then reports as finished.
                if (!value)
                    return;

                audio = value;
                name = audio.name;
            }

        }

        public string SoundPath { private get; set; }
        public float DelayTime { private get; set; }

        /// <summary>
        /// Returns true when the entry is finished and should be removed. Example: with DelayTime
        /// 0, the first call starts the sound and resets runTime; a 2 s clip is then reported
        /// finished once the accumulated frame time reaches 2.5 s.
        /// </summary>
        public bool OnUpdate(float runTime)
        {
            // Time stops advancing only while a started sound is paused.
            if (!audio || !isPause)
            {
                this.runTime += runTime;
            }

            if (this.runTime >= DelayTime && !audio)
            {
                Audio = SoundManager.Instance.PlayEffectSound(SoundPath, true, false);
                this.runTime = 0.0f;
            }


            // A missing source, or one whose name no longer matches, means this entry can no
            // longer control it, so it counts as finished.
            if (!audio || !audio.name.Equals(name))
                return true;

            AudioClip AClip = audio.clip;
            if (!AClip)
                return true;

            // Playback is allowed half a second beyond the clip length before the source is
            // stopped and its clip released.
            if (AClip.length + 0.5f <= this.runTime)
            {
                audio.Stop();
                audio.clip = null;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stop, Pasue and Resume act only on a source that still carries the recorded name, so a
        /// source taken over by another sound is left alone.
        /// </summary>
        public void Stop()
        {
            if (audio && audio.name.Equals(name))
            {
                audio.Stop();
                audio.clip = null;
            }
        }

        public void Pasue()
        {
            if (audio && audio.name.Equals(name))
            {
                isPause = true;
                audio.Pause();
            }
        }

        public void Resume()
        {
            if (audio && audio.name.Equals(name))
            {
                isPause = false;
                audio.UnPause();
            }
        }


    }
    #endregion

    /// <summary>
    /// Null until ParseSound gets a non-empty string; each ParseSound call replaces the whole list.
    /// </summary>
    private List<AudioObject> audioObjectList;

    /// <summary>
    /// Queried per entry on every AllFinish call: -1 stops and drops the entry, 0 pauses it, 1
    /// resumes it, and any other value leaves it as it is.
    /// </summary>
    private readonly Func<int> audioState;

    public SequenceSound(Func<int> audioState)
    {
        this.audioState = audioState;
    }

    /// <summary>
    /// Example: "hit|0.2,boom" gives two entries, hit with delay 0.2 and boom with delay 0, both
    /// prefixed with AppConst.SoundRootPath. An unparsable delay stays 0, because TryParse outputs
    /// 0 on failure. Empty names, such as the one after a trailing comma, are skipped.
    /// </summary>
    public void ParseSound(string protoSound)
    {
        if (string.IsNullOrEmpty(protoSound))
            return;

        string[] soundParent;
        soundParent = protoSound.Split(new char[] { ',' });

        int length = soundParent.Length;
        audioObjectList = new List<AudioObject>(length);

        for (int i = 0; i < length; i++)
        {
            string[] soundChild = soundParent[i].Split(new char[] { '|' });

            float time = 0.0f;
            string name = string.Empty;
            int childIndex = soundChild.Length;
            if (childIndex == 1)
            {
                name = soundChild[0];
            }
            else if (childIndex >= 2)
            {
                name = soundChild[0];
                float.TryParse(soundChild[1], out time);
            }

            if (string.IsNullOrEmpty(name))
                continue;

            AudioObject sound = new AudioObject();
            sound.SoundPath = AppConst.SoundRootPath + name;
            sound.DelayTime = time;

            audioObjectList.Add(sound);
        }

    }

    /// <summary>
    /// Returns true when no entries remain. The loop runs backwards so that RemoveAt does not shift
    /// an unvisited entry into the current index.
    /// </summary>
    public bool AllFinish()
    {
        if (audioObjectList == null || audioObjectList.Count <= 0)
            return true;

        float deltaTime = Time.deltaTime;

        for (int i = audioObjectList.Count - 1; i >= 0; i--)
        {
            AudioObject script = audioObjectList[i];

            if (script == null)
            {
                audioObjectList.RemoveAt(i);
                continue;
            }

            if (audioState != null)
            {
                int state = audioState();
                switch (state)
                {
                    case -1:
                        {
                            script.Stop();
                            audioObjectList.RemoveAt(i);
                            continue;
                        }
                    case 0:
                        {
                            script.Pasue();
                        }
                        break;
                    case 1:
                        {
                            script.Resume();
                        }
                        break;
                }
            }

            if (script.OnUpdate(deltaTime))
            {
                audioObjectList.RemoveAt(i);
            }
        }

        return audioObjectList.Count <= 0;
    }

    /// <summary>
    /// Entries stay in the list after this; the next AllFinish finds their clip cleared and removes
    /// them.
    /// </summary>
    public void Clean()
    {
        if (audioObjectList == null || audioObjectList.Count <= 0)
            return;

        for (int i = audioObjectList.Count - 1; i >= 0; i--)
        {
            AudioObject script = audioObjectList[i];

            if (script != null)
            {
                script.Stop();
            }
        }
    }
}
}
