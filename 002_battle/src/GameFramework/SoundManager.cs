/*
 * Plays background music and effects through a pool of child objects, each with an AudioSource and
 * a SoundProperty, and caches loaded clips by name with their last use time. A path-based play
 * turns the path into a name and takes the clip from the cache, or loads and caches it. It then
 * claims a pooled object whose source has no clip. Each play stamps priority and time on that
 * object and runs a ducking pass. Every 5 seconds Update trims the pool toward 10 and drops clips
 * idle for 120 s. A scene-load event resets pool, cache, background and sequences.
 */
namespace GameFramework
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 名称：声音管理器
    /// 描述：用于添加，播放，停止，全局音效操作
    /// name:SoundManager
    /// describe:used to add,play,stop.AudioSource operation of global
    /// </summary>
    public class SoundManager : Manager
    {
        /// <summary>
        /// Fades one AudioSource out on timer ticks. Each TimerUpdate adds volumeSpeed to the
        /// volume, then stops the source and clears its clip once the volume reaches 0 or
        /// durationTimes counted ticks have run. Example with the fallback -0.1 and 10 from volume
        /// 1: the tenth tick stops it even if float rounding left a tiny positive volume. From
        /// volume 0.3 it stops after about three ticks.
        /// </summary>
        public class StopAudioTweenOut : ITimerBehaviour {
            private AudioSource aSource;
            private string name;
            private int runTimes = 0;
            private readonly float volumeSpeed;
            private readonly int durationTimes;

            public StopAudioTweenOut(float volumeSpeed, int durationTimes) {
                this.volumeSpeed = volumeSpeed;
                this.durationTimes = durationTimes;
            }

            /// <summary>
            /// Assigning hands a new source to the fade: any source still held is stopped and its
            /// clip cleared at once, and the tick count restarts. Setting null only stops the held
            /// source.
            /// </summary>
            public AudioSource Sound {
                set {
                    if (aSource) {
                        aSource.Stop();
                        aSource.clip = null;
                    }
                    runTimes = 0;
                    aSource = value;
                    // The name is remembered because pooled objects are renamed to their clip's
                    // name when reused. TimerUpdate stops touching the source once that name
                    // changes.
                    name = !aSource ? string.Empty : aSource.name;
                }
            }

            public void TimerUpdate() {
                if (!aSource || !aSource.name.Equals(name)) {
                    return;
                }

                // A paused or stopped source keeps its volume and uses up no ticks.
                if (!aSource.isPlaying) {
                    return;
                }

                runTimes++;
                aSource.volume += volumeSpeed;
                if (aSource.volume <= 0 || runTimes >= durationTimes)
                {
                    aSource.Stop();
                    aSource.clip = null;

                    // Dropping the reference makes later ticks return early until Sound is set
                    // again.
                    aSource = null;
                }
            }
        }

        public const float destroyAudioDelay = 0.5f;
        private const string DEFAULT_AUDIOSOURCE_NAME = "Audio";
        private static SoundManager m_Instance;
        private AudioSource bgSound;
        /// <summary>
        /// Public field behind curBgSoundPath. The path is kept even while background sound is
        /// disabled, so it can be played later.
        /// </summary>
        public string m_curBgSoundPath = string.Empty;
        private string curBgSoundPath { get { return m_curBgSoundPath; } set { m_curBgSoundPath = value; } }
        private Transform soundPool;
        private AudioListener m_AudioListener;
        /// <summary>
        /// The only fade instance, so at most one source fades at a time.
        /// </summary>
        private StopAudioTweenOut timer;
        /// <summary>
        /// Sequences started by PlayProtoSound. Update removes each one once AllFinish reports
        /// true, and Clean stops and removes them all.
        /// </summary>
        List<SequenceSound> m_SeqSoundList = new List<SequenceSound>();
        private float m_fCurrEffectAudioVol = 1.0f;
        private float m_fCurrBgAudioVol = 1.0f;

        //检测声源时间
        private float checkRunTime = 0;
        /// <summary>
        /// Seconds between the pool and clip cache checks that run from Update.
        /// </summary>
        private const float interval = 5f;
        /// <summary>
        /// 声源存活周期,2分钟卸载
        /// </summary>
        private const long audioResourceAliveTime = 120L;
        /// <summary>
        /// 声源存活周期,60秒卸载
        /// </summary>
        private const long audioAliveTime = 60L;
        /// <summary>
        /// Number of pooled objects created in Awake, and the size the pool is trimmed back toward.
        /// </summary>
        private const int poolSize = 10;
        /// <summary>
        /// Loaded clips keyed by the clip's own name, each with its last use time in whole seconds
        /// since startup.
        /// </summary>
        private Dictionary<string, AudioLifeCycle> audioClipPool = new Dictionary<string, AudioLifeCycle>(); //声源管理池
        /// <summary>
        /// Pooled sound objects. An object is free for reuse when its source has no clip.
        /// </summary>
        private List<SoundProperty> audioCacheObjPool = new List<SoundProperty>(poolSize); //可复用的音效对象池
        /// <summary>
        /// Pending delayed ducking pass. Each play that starts a source cancels the previous one.
        /// </summary>
        private TimerTask checkSoundReduceTask;

        public bool IsEnableBgSound { get; set; }

        public bool IsEnableEffectSound { get; set; }

        public static SoundManager Instance {
            get {
                // Fetched from AppFacade on first use and cached.
                if (!m_Instance) {
                    m_Instance = AppFacade.Instance.GetManager<SoundManager>("SoundManager");
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// The pool must exist before any Start or play call claims an object from it.
        /// </summary>
        private void Awake() {
            InitSoundPool();
            InitAudioListener();
        }
        void Start() {
            // The TWEEN_OUT_SOUND config sets the fade step, tick count and timer interval.
            // Without it the fade uses -0.1 per tick, 10 ticks and a 0.1 interval.
            CONFIG_Sound.SoundPriority normal=CONFIG_Sound.SoundPriority.GetSoundPriotity(CONFIG_Sound.SoundPriority.SoundType.TWEEN_OUT_SOUND);
            if (normal == null)
            {
                timer = new StopAudioTweenOut(-0.1f, 10);
                timerManager.AddTimerEvent(new TimerInfo(timer,0.1f, 0f));
            }
            else
            {
                timer = new StopAudioTweenOut(normal.VolumeChangeSpeed, normal.DurationTimes);
                timerManager.AddTimerEvent(new TimerInfo(timer, normal.ChangeTimerSpeed, 0f));
            }
         
            //注册清除缓存事件
             UIEventSystem.UIEventMgr.Register(InterLayer.LoadSceneEvent.startToLoad.ToString(), (string eveType, object paramObj) =>
             {
                 if (audioClipPool.Count > 0)
                 {
                     audioClipPool.Clear();
                 }
                 int cacheLen = audioCacheObjPool.Count;
                 if (cacheLen>0)
                 {
                     int index = cacheLen - 1;
                     int deleteSize = 0;
                     for (; index>= 0;index--,deleteSize++)
                     {
                         SoundProperty disturbObj = audioCacheObjPool[index];
                         if (deleteSize >= poolSize)
                         {
                             UnityEngine.GameObject.Destroy(disturbObj.gameObject);
                             audioCacheObjPool.RemoveAt(index);
                         }
                         else
                         {
                             AudioSource aSource = disturbObj.AudioResource;
                             if (!aSource)
                             {
                                 continue;
                             }
                      
                             disturbObj.name = DEFAULT_AUDIOSOURCE_NAME;

                              //清空音频资源
                             aSource.Stop();
                             // Reset objects get the background volume here. PlaySound sets the
                             // proper volume again when one is reused.
                             aSource.volume = m_fCurrBgAudioVol;
                             aSource.clip = null;
                         }
                     }
                 }

                 // With the background reference and path cleared, ResumeBgSound after the load
                 // plays nothing, since an empty path makes PlaySound return null. Setting
                 // timer.Sound to null stops any source still fading.
                 curBgSoundPath = string.Empty;
                 bgSound = null;
                 Clean();
                 if (timer!=null)
                 {
                     timer.Sound = null;
                 }
             });
        }

        void Update() {
            // Walking backwards keeps RemoveAt from skipping the next sequence.
            for (int i = m_SeqSoundList.Count - 1; i >= 0; i--) {
                if (m_SeqSoundList[i].AllFinish()) {
                    m_SeqSoundList.RemoveAt(i);
                }
            }

            // Everything below runs once per 5 seconds of summed frame time.
            checkRunTime += Time.deltaTime;
            if (checkRunTime < interval)
            {
                return;
            }

            checkRunTime = 0;

            CheckSoundTimeOut();
            CheckAudioClicpTimeOut();

        }

         /// <summary>
         /// Returns the first pooled object, scanning from index 0, whose source is missing or has
         /// no clip. A source that has finished but still holds its clip is not free until a
         /// ducking map build or a stop clears the clip. When nothing is free a new object is
         /// created and appended, so the pool can grow past 10 until CheckSoundTimeOut trims it.
         /// </summary>
         private SoundProperty FindFreeSoundObj()
        {
            int index = 0, cacheLen = audioCacheObjPool.Count;
            for (; index < cacheLen;index++)
            {
                SoundProperty soundObj=audioCacheObjPool[index];
                AudioSource aSource = soundObj.AudioResource;
                if (!aSource)
                {
                    return soundObj;
                }
                AudioClip audioClip = aSource.clip;
                if (!audioClip)
                {
                    return soundObj;
                }
            }

            SoundProperty _soundProperty = NewSoundPropertyObj(DEFAULT_AUDIOSOURCE_NAME, soundPool);
            audioCacheObjPool.Add(_soundProperty);
            
            //创建一个新的音效对象，并添加到对象池中
            return _soundProperty;
        }

        /// <summary>
        /// Groups the pooled sources that are playing a clip by their priority, skipping priority
        /// -1 and priorities with no config entry. Building the map also strips every non-playing
        /// source of its clip, which frees its object. Objects named like the background source are
        /// spared, so a paused background can still resume.
        /// </summary>
        private Dictionary<int,List<AudioSource>> GetSoundMapByPriority() {
            Dictionary<int, List<AudioSource>> soundMap = new Dictionary<int, List<AudioSource>>();
            int index = 0, cacheLen = audioCacheObjPool.Count;
            for (; index < cacheLen; index++)
            {
                SoundProperty soundObj = audioCacheObjPool[index];
                AudioSource aSource = soundObj.AudioResource;
                if (!aSource)
                {
                    continue;
                }

                if (!aSource.isPlaying)
                {
                    // The background object carries its clip's name, so any other stopped object
                    // named after the same clip is spared too.
                    if (bgSound && bgSound.name.Equals(soundObj.name))
                    {
                        continue;
                    }
                    aSource.clip= null;
                    continue;
                }

                AudioClip audioClip = aSource.clip;
                if (!audioClip)
                {
                    continue;
                }

                int priority = soundObj.Priority;
                if (priority < 0)
                {
                    continue;
                }

                CONFIG_Sound.SoundPriority soundPriority = CONFIG_Sound.SoundPriority.GetSoundPriotityByPriority(priority);
                if (soundPriority == null)
                {
                    continue;
                }
                
                List<AudioSource > audioSourceList;
                if(soundMap.ContainsKey(priority))
                {
                    audioSourceList=soundMap[priority];
                    
                }
                else
                {
                    audioSourceList = new List<AudioSource>();
                    soundMap.Add(priority,audioSourceList);
                }

                audioSourceList.Add(aSource);            
            }

            return soundMap;
        }

        /// <summary>
        /// 声音缓存，根据优先级，减低底优先级的声音音量
        /// </summary>
        private void ReduceLowPriorityVoiceVolume() {
            Dictionary<int, List<AudioSource>> soundMap=GetSoundMapByPriority();
            if (soundMap == null || soundMap.Count <= 0)
            {
                return;
            }

            foreach (KeyValuePair<int, List<AudioSource>> keyValuePair in soundMap)
            {
                List<AudioSource> audioSourceList = keyValuePair.Value;
                if (audioSourceList == null || audioSourceList.Count <= 0)
                {
                    continue;
                }

                CONFIG_Sound.SoundPriority soundPriority = CONFIG_Sound.SoundPriority.GetSoundPriotityByPriority(keyValuePair.Key);
                if (soundPriority == null)
                {
                    continue;
                }

                List<int> reducePriorityList = soundPriority.GetCheckPriorityList();
                // Groups that nothing can duck keep their volume. The pass only drops destroyed
                // entries and clears the clips of stopped sources.
                if (reducePriorityList == null || reducePriorityList.Count <= 0)
                {
                    
                    //底优先级无需处理，但要检查本级音频资源
                    int index = 0;
                    while (index < audioSourceList.Count)
                    {
                        AudioSource aSource = audioSourceList[index];
                        
                        // A removal keeps the index in place, and only live entries advance it, so
                        // no entry is skipped.
                        if (!aSource)
                        {
                            audioSourceList.RemoveAt(index);
                            continue;
                        }
                        else
                        {
                            index++;
                        }

                        if (!aSource.isPlaying)
                        {
                            aSource.clip = null;
                        }

                    }
                    continue;
                }     

                bool isReduceVolume= false;
                for (int i = 0, topSize = reducePriorityList.Count; i < topSize;i++ )
                {
                    int topKey = reducePriorityList[i];
                    // Negative keys and groups with nothing playing are skipped. The ducking list
                    // may name groups that are absent from the map.
                    if (topKey < 0 || !soundMap.ContainsKey(topKey))
                    {
                        continue;
                    }

                    List<AudioSource> topAudioSourceList = soundMap[topKey];
                    if (topAudioSourceList == null || topAudioSourceList.Count <= 0)
                    {
                        continue;
                    }

                    int topIndex = 0;
                    // All entries are scanned even after a match, so destroyed ones are removed
                    // and stopped ones lose their clip.
                    while (topIndex < topAudioSourceList.Count)
                    {
                        AudioSource aSource = topAudioSourceList[topIndex];

                        if (!aSource)
                        {
                            topAudioSourceList.RemoveAt(topIndex);
                            continue;
                        }
                        else
                        {
                            topIndex++;
                        }

                        if (!aSource.isPlaying)
                        {
                            aSource.clip = null;
                            continue;
                        }

                        AudioClip topAudioClip = aSource.clip;
                        if (!topAudioClip)
                        {
                            continue;
                        }

                        //说明有高级的音频资源需要降低
                        isReduceVolume = true;
                    }
                }                

                //遍历本级的音频资源进行删除或音量减少
                int curIndex = 0;
                while (curIndex < audioSourceList.Count)
                {
                    AudioSource aSource = audioSourceList[curIndex];

                    if (!aSource)
                    {
                        audioSourceList.RemoveAt(curIndex);
                        continue;
                    }
                    else
                    {
                        curIndex++;
                    }

                    if (!aSource.isPlaying)
                    {
                        aSource.clip = null;
                        continue;
                    }

                    // Restoring uses the background volume for the background source and the effect volume otherwise.
                    aSource.volume = isReduceVolume ? soundPriority.reduceVolume : (aSource == bgSound ? m_fCurrBgAudioVol : m_fCurrEffectAudioVol);
                }
            }
        }
        /// <summary>
        /// 超时无运行之清空对应声道引用
        /// </summary>
        /// <param name="aliveTime"></param>
        private void CheckSoundTimeOut( float aliveTime = audioAliveTime)
        {
            int aLen = audioCacheObjPool.Count;
            if (aLen <= poolSize)
            {
                return;
            }

            audioCacheObjPool.Sort();
            // Times are whole seconds. Objects never played have LastUseTime 0, so after 60
            // seconds of runtime they count as expired, and they sort last.
            long curTime = (long)Time.realtimeSinceStartup;
            for (int i = audioCacheObjPool.Count-1; i >= 0; i--)
            {
                SoundProperty soundObj = audioCacheObjPool[i];
                if (soundObj.AudioResource.isPlaying)
                {
                    continue;
                }

                if (curTime - soundObj.LastUseTime >= audioAliveTime)
                {

                    audioCacheObjPool.RemoveAt(i);
                    UnityEngine.GameObject.Destroy(soundObj.gameObject);

                    if (audioCacheObjPool.Count <= poolSize)
                    {
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Creates the SoundPool container and fills the pool with its 10 starting objects. All are
        /// named Audio and have no clip, so all start out free.
        /// </summary>
        private void InitSoundPool() {
            soundPool = new GameObject("SoundPool").transform;
            // Transform.FindChild returns null when there is no "UI Root" child, and the pool then
            // sits under the manager's own object, which is kept across scene loads.
            soundPool.parent = transform.FindChild("UI Root") ?? transform;
            soundPool.localPosition = Vector3.zero;
            soundPool.localScale = Vector3.one;
            soundPool.localRotation=Quaternion.identity;
            //默认增长池里个数为10
            for (int i = 0; i < poolSize; i++){
                audioCacheObjPool.Add(NewSoundPropertyObj(DEFAULT_AUDIOSOURCE_NAME,soundPool));
            }
        }

        /// <summary>
        /// Builds one pooled object: a new GameObject with an AudioSource and a SoundProperty
        /// pointing at it, parented with a reset local transform.
        /// </summary>
        private SoundProperty NewSoundPropertyObj(string poolName,Transform parent)
        {
            Transform go=new GameObject(poolName).transform;
            AudioSource aSource= go.gameObject.AddComponent<AudioSource>();
            SoundProperty soundProperty = go.gameObject.AddComponent<SoundProperty>();
            soundProperty.AudioResource = aSource;
            go.parent=parent;
            go.localPosition=Vector3.zero;
            go.localScale=Vector3.one;
            go.localRotation=Quaternion.identity;
            return soundProperty;
            
        }
        /// <summary>
        /// 通过对象池获得音频资源
        /// </summary>
        /// <param name="soundName"></param>
        /// <returns></returns>
        private AudioClip GetAudioClipByPool(string soundName)
        {
            if (audioClipPool.ContainsKey(soundName))
            {
                AudioLifeCycle audioLifeCycle = audioClipPool[soundName];
                audioLifeCycle.LastUseTime = (long)Time.realtimeSinceStartup;
                return audioLifeCycle.AudioResource;
            }
            return null;
        }

        /// <summary>
        /// 通过声音路径获取声源名字
        /// </summary>
        /// <param name="soundPath"></param>
        /// <returns></returns>
        private string SubSoundName(string soundPath)
        {
            int firstPos = soundPath.LastIndexOf('/');
            int startPos = 0;
            if (firstPos != -1)
            {
                startPos = firstPos + 1;
            }
            else
            {
                startPos = firstPos = firstPos+1;;
            }

            int strSize = 0;
            int lastPos = soundPath.LastIndexOf(".");
            if(lastPos!=-1)
            {
                strSize =lastPos-startPos;
            }

            if (strSize <= 0)
            {
                return soundPath;
            }

            return soundPath.Substring(startPos, strSize);
        }

        /// <summary>
        /// 加载声音资源并放入声源池
        /// </summary>
        /// <param name="soundPath"></param>
        /// <returns></returns>
        private AudioClip PutAudioClipIntoPool(string soundPath)
        {
            AudioClip audioClip = AssetUtil.LoadRescouce(soundPath, typeof(AudioClip), false) as AudioClip;
            if (!audioClip)
            {
                return null;
            }
            PutAudioClipIntoPool(audioClip.name, audioClip);
            return audioClip;
        }
        /// <summary>
        /// 将声音资源放入声源池中
        /// </summary>
        /// <param name="soundName"></param>
        /// <param name="audioClip"></param>
        private void PutAudioClipIntoPool(string soundName, AudioClip audioClip)
        {
            AudioLifeCycle audioLifeCycle = new AudioLifeCycle();
            audioLifeCycle.AudioResource = audioClip;
            audioLifeCycle.LastUseTime = (long)Time.realtimeSinceStartup;

            if (audioClipPool.ContainsKey(soundName))
            {
                audioClipPool[soundName] = audioLifeCycle;
            }
            else
            {
                audioClipPool.Add(soundName, audioLifeCycle);
            }
        }
        /// <summary>
        /// 检查声音资源池中 声源是否需要移除
        /// </summary>
        private void CheckAudioClicpTimeOut()
        {
            if (audioClipPool.Count <= 0)
            {
                return;
            }
            long curTime = (long)Time.realtimeSinceStartup;
            List<string> removeResourceName=new List<string>();

            foreach (KeyValuePair<string, AudioLifeCycle> keyValue in audioClipPool)
            {
                AudioLifeCycle audioLifeCycle = keyValue.Value;
                long lastUseTime =audioLifeCycle.LastUseTime;
                // The stamp is cut to whole seconds, so a clip cached during the first second of
                // runtime has 0 and is never expired here.
                if (lastUseTime <= 0)
                {
                    continue;
                }

                //说明所剩存活时间已无足够，必须卸载
                if (curTime - lastUseTime >= audioResourceAliveTime)
                {
                    removeResourceName.Add(keyValue.Key);
                }
            }

            if (removeResourceName.Count <= 0)
            {
                return;
            }

            for (int i = 0, cacheSize = removeResourceName.Count; i < cacheSize;i++ )
            {
                string key = removeResourceName[i];
                if (audioClipPool.ContainsKey(key))
                {
                    audioClipPool.Remove(key); 
                }                
            }
        }

        public float GetEffectVol()
        {
            return m_fCurrEffectAudioVol;
        }
        public float GetBgVol()
        {
            return m_fCurrBgAudioVol;
        }


        /// <summary>
        /// A new effect volume applies to sounds started later and to sources the next ducking pass
        /// restores. Sources already playing keep theirs until then.
        /// </summary>
        public void SetEffectVol(float fValue)
        {
            m_fCurrEffectAudioVol = fValue;
        }
        /// <summary>
        /// The current background source, if any, changes at once.
        /// </summary>
        public void SetBgVol(float fValue)
        {
            m_fCurrBgAudioVol = fValue;
            
            if(bgSound!=null)
            {
                bgSound.volume = m_fCurrBgAudioVol;
            }
        }


        /// <summary>
        /// 初始化音频监听器
        /// </summary>
        private void InitAudioListener()
        {
            IsEnableBgSound = true;
            IsEnableEffectSound = true;
            m_AudioListener = gameObject.GetComponent<AudioListener>();
            if (m_AudioListener == null)
            {
                gameObject.AddComponent<AudioListener>();
            }
        }

        /// <summary>
        /// 停止播放背景音乐
        /// </summary>
        public void StopBgSound()
        {
            if (bgSound && bgSound.isPlaying) {
                bgSound.Stop();
            }
        }

        /// <summary>
        /// 暂停背景音乐
        /// </summary>
        public void PauseBgSound()
        {
            if (bgSound && bgSound.isPlaying) {
                bgSound.Pause();
            }
        }

        /// <summary>
        /// 继续播放背景音乐
        /// </summary>
        public void ResumeBgSound()
        {
            if (!bgSound){
                PlayBgSound(curBgSoundPath,true);
            } else if (!bgSound.isPlaying) {
                bgSound.volume = m_fCurrBgAudioVol;
                bgSound.Play();
            }
        }

        /// <summary>
        /// 开启背景声音
        /// </summary>
        public void EnableBgSound()
        {
            // The flag is set before resuming because PlayBgSound returns early while it is false.
            IsEnableBgSound = true;
            ResumeBgSound();
        }

        /// <summary>
        /// 关闭背景声音
        /// </summary>
        public void DisableBgSound()
        {
            // Pausing keeps the source and its clip, so ResumeBgSound can play it again without
            // reloading.
            IsEnableBgSound = false;
            PauseBgSound();
        }

        /// <summary>
        /// 开启音效
        /// </summary>
        public void EnableEffectSound()
        {
            IsEnableEffectSound = true;
        }

        /// <summary>
        /// 关闭音效
        /// </summary>
        public void DisableEffectSound()
        {
            IsEnableEffectSound = false;
        }

        /// <summary>
        /// 播放声音，提供声音路径
        /// </summary>
        /// <param name="soundPath">声音路径：以AS3格式路径描述，例如sound.main</param>
        /// <param name="bLoop">是否是循环播放</param>
        public void PlayBgSound(string soundPath,bool bLoop = true)
        {
            if (!IsEnableBgSound) {
                curBgSoundPath = soundPath;
                return;
            }
            if (bgSound && curBgSoundPath.Equals(soundPath)) {
                ResumeBgSound();
                return;
            }
            if (bgSound) {
                bgSound.Stop();
                bgSound.clip = null;
            }
            curBgSoundPath = soundPath;
            bgSound =PlaySound(soundPath, CONFIG_Sound.SoundPriority.SoundType.BG_SOUND, false,false,bLoop); ;
            
        }

        /// <summary>
        /// 播放一个音频
        /// </summary>
        /// <param name="voicePath"></param>
        /// <param name="autoRelease">播放完是否自动释放音频</param>
        public AudioSource PlayEffectSound(string soundPath, bool autoRelease = true,bool isBattle=false, bool loop = false)
        {
            // Returns null while effects are disabled. Otherwise it returns PlaySound's source,
            // which is also null when the clip cannot be found or loaded.
            if (!IsEnableEffectSound)
            {
                return null;
            }
            return PlaySound(soundPath,CONFIG_Sound.SoundPriority.SoundType.EFFECT_SOUND, autoRelease,isBattle,loop);
        }

        /// <summary>
        /// 播放特定资源加载完成的声音音效
        /// </summary>
        /// <param name="audioClip"></param>
        /// <param name="autoRelease"></param>
        /// <returns></returns>
        public AudioSource PlayEffectSound(AudioClip audioClip, bool autoRelease = true)
        {
            // The clip overload skips the path lookup and cache, and always plays with isBattle
            // false.
            if (!IsEnableEffectSound)
            {
                return null;
            }
            if(audioClip==null)
            {
                return null;
            }
            return PlaySound(audioClip, CONFIG_Sound.SoundPriority.SoundType.EFFECT_SOUND, autoRelease, false);
        }

        /// <summary>
        /// 预加载一个声音
        /// </summary>
        /// <param name="soundPath"></param>
        public void PreloadSoundClip(string soundPath)
        {
        }

        /// <summary>
        /// 预加载剧情声音
        /// </summary>
        public void PreloadProtoSound(string protoSound)
        {
            //添加声音
            string[] protoSoundData = protoSound.Split(new char[] { ',' });
            // Each comma-separated entry gives its text before the first '|' as a path under
            // AppConst.SoundRootPath. For example, "a.ogg|2,b.ogg" asks for SoundRootPath +
            // "a.ogg" and SoundRootPath + "b.ogg".
            foreach (string soundData in protoSoundData)
            {
                string[] data = soundData.Split(new char[] { '|' });
                if (data.Length > 0)
                {
                   PreloadSoundClip(AppConst.SoundRootPath + data[0]);
                }
            }
        }

        /// <summary>
        /// 清除所有序列声音
        /// </summary>
        public void Clean()
        {
            // Each sequence is cleaned before the list is emptied, so none is left for Update to
            // check.
            for (int i = 0; i < m_SeqSoundList.Count; i++)
            {
                m_SeqSoundList[i].Clean();
            }
            m_SeqSoundList.Clear();
        }

        public void PlayProtoSound(string protoSound,Func<int> isPlaySound=null)
        {
            // An empty string starts nothing. Otherwise the parsed sequence stays in
            // m_SeqSoundList until Update sees it finished.
            if (string.IsNullOrEmpty(protoSound))
            {
                return;
            }

            SequenceSound seqSound = new SequenceSound(isPlaySound);
            seqSound.ParseSound(protoSound);
            m_SeqSoundList.Add(seqSound);
        }
        public void PlayVoiceSound(string voicePath, CONFIG_Sound.SoundPriority.SoundType type, bool autoRelease = true)
        {
            // Voice sounds share the effect switch. The type picks which priority config, and so
            // which stop and ducking rules, apply.
            if (!IsEnableEffectSound)
            {
                return;
            }
            PlaySound(voicePath, type, autoRelease, false);
        }

        private AudioSource PlaySound(string voicePath, CONFIG_Sound.SoundPriority.SoundType type, bool autoRelease,bool isBattle,bool isLoop=false)
        {
            if (string.IsNullOrEmpty(voicePath))
            {
                return null;
            }

            // The cache key is the file name without directory or extension. A miss loads the clip
            // by its full path and caches it.
            string soundName = SubSoundName(voicePath);
            AudioClip audioClip= GetAudioClipByPool(soundName);
            if (!audioClip)
            {
                //尝试加载
                audioClip = PutAudioClipIntoPool(voicePath);
                if (!audioClip)
                {
                    return null;
                }
            }
            
            return PlaySound(audioClip, type, autoRelease,isBattle,isLoop);
        }

        private AudioSource PlaySound(AudioClip audioClip, CONFIG_Sound.SoundPriority.SoundType type, bool autoRelease, bool isBattle,bool isLoop=false)
        {
           
            // Outside battle, a MM_OR_PLOT_SOUND or VOICE_NO_LOST sound first stops every playing
            // source in its own priority group; only that exact priority is checked. With a fade
            // timer each source is handed to it in turn. Each handoff stops the previous source at
            // once, so only the last one fades and the rest stop immediately.
            CONFIG_Sound.SoundPriority soundPriority = CONFIG_Sound.SoundPriority.GetSoundPriotity(type);
            if (!isBattle && soundPriority != null)
            {
                if (soundPriority.SoundTypeField == CONFIG_Sound.SoundPriority.SoundType.MM_OR_PLOT_SOUND
                    || soundPriority.SoundTypeField == CONFIG_Sound.SoundPriority.SoundType.VOICE_NO_LOST)
                {
                    /** 中低优先级的声音不处理 ，逻辑：发现有正在发声的高优先级和相同优先级声音，自动停止本次播放 */
                    int priority = soundPriority.priority;
                    Dictionary<int, List<AudioSource>> soundMap = GetSoundMapByPriority();
                    if (soundMap.ContainsKey(priority))
                    {//找相同组的音频组件

                        List<AudioSource> sourceList = soundMap[priority];

                        int index = 0;
                        while (index < sourceList.Count)
                        {
                            AudioSource source = sourceList[index];
                            // Destroyed entries are stepped over. Live ones are removed after
                            // handling, so the index stays put.
                            if (!source)
                            {
                                index++;
                            }
                            else
                            {
                                //停止卸载声音
                                if (timer == null)
                                {
                                    source.Stop();
                                    source.clip = null;
                                }
                                else
                                {
                                    timer.Sound = source;
                                }
                                sourceList.RemoveAt(index);
                            }
                        }
                    }
                }
            }

            // The object is renamed to the clip's name, which the fade timer and the background
            // name match rely on.
            SoundProperty soundProperty = FindFreeSoundObj();
            soundProperty.name = audioClip.name;

            AudioSource aSource = soundProperty.AudioResource;
            aSource.clip = audioClip;
            // Background sounds start at the background volume, others at the effect volume. The
            // ducking pass below may change it.
            aSource.volume = type == CONFIG_Sound.SoundPriority.SoundType.BG_SOUND ? m_fCurrBgAudioVol : m_fCurrEffectAudioVol;
            aSource.loop = isLoop;  

            // Priority -1, for a type without config, keeps the source out of every ducking group.
            soundProperty.Priority = soundPriority != null ? soundPriority.priority : -1;
            soundProperty.LastUseTime = (long)Time.realtimeSinceStartup;

            // Starting the source also schedules a ducking pass after the clip's length, so
            // volumes can be restored when it ends. The previous pending pass is cancelled first.
            if (!aSource.isPlaying)
            {
                aSource.Play();
                if (checkSoundReduceTask != null)
                {
                    checkSoundReduceTask.Cancel();
                }
                checkSoundReduceTask=timerManager.CallDelay(audioClip.length, ReduceLowPriorityVoiceVolume, null);
            }
            
            // This immediate pass may change the volume just set, ducking the new sound or others
            // at once.
            ReduceLowPriorityVoiceVolume();
          
            return aSource;
        }
    }
}
