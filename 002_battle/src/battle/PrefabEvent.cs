/*
 * Base component that turns Unity's lifecycle messages into virtual hooks for subclasses. Start
 * marks the prefab as loaded and calls OnResume. After that, each enable calls OnResume and each
 * disable calls OnPause, and OnUpdate and OnLateUpdate run only while the prefab is loaded and
 * active. Unity calls OnEnable before the first Start, so the first OnResume comes from Start.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// Prefab事件组件，提供prefab的统一事件处理接口
    /// </summary>
    public class PrefabEvent : MonoBehaviour
    {
        protected bool m_Active = false;
        private bool m_IsAlreadyLoaded = false;


        protected Transform FindRoot()
        {

            Transform item = this.transform;

            // Walks up from this object, itself included, to the nearest ancestor with a
            // Character. If none is found before the root, the root is returned whether or not it
            // has one.
            while (item != this.transform.root)
            {
                if (item.GetComponent<Character>() != null)
                    break;

                item = item.parent;
            }

            return item;
        }

        void Awake()
        {
            this.OnAwake();
        }

        void OnDestroy()
        {
            this.OnDestory();
        }


        void Start()
        {
            this.m_IsAlreadyLoaded = true;

            this.m_Active = true;
            this.OnResume();
        }


        void OnEnable()
        {
            if (this.m_IsAlreadyLoaded)
                this.OnResume();
            this.m_Active = true;
        }

        void OnDisable()
        {
            // Disabling before Start skips OnPause, which matches the skipped OnResume.
            if (this.m_IsAlreadyLoaded)
                this.OnPause();
            this.m_Active = false;

        }

        void Update()
        {
            if (this.m_IsAlreadyLoaded && this.m_Active)
                this.OnUpdate();
        }


        void LateUpdate()
        {
            if (this.m_IsAlreadyLoaded && this.m_Active)
                this.OnLateUpdate();
        }

        /// <summary>
        /// Stops the per-frame hooks without disabling the component; the next OnEnable turns them
        /// back on.
        /// </summary>
        protected void Deactive()
        {
            m_Active = false;
        }

        /// <summary>
        /// Only forwards to OnReActive; it does not set m_Active again.
        /// </summary>
        public void ReActive()
        {
            this.OnReActive();
        }

        //prefab消熄时触发Destory事件
        protected virtual void OnDestory()
        {

        }

        //prefab加载时第一个调用的函数，可以在Awake函数中获取组建和初始化状态
        protected virtual void OnAwake()
        {

        }

        protected virtual void OnReActive()
        {

        }

        //prefab第一次激活时触发Start事件，可以在该事件中获取配置好的参数
        protected virtual void OnResume()
        {

        }

        //prefab每帧调用Update事件
        protected virtual void OnUpdate()
        {

        }

        //prefab每帧调用LateUpdate事件,在OnUpdate之后触发
        protected virtual void OnLateUpdate()
        {

        }

        //prefab被关闭触发Pause事件
        protected virtual void OnPause()
        {

        }
    }
}
