/*
 * Base component that maps Unity's Start, Update and OnDestroy callbacks to the overridable
 * OnInit, OnUpdate and OnDispose hooks.
 */
using UnityEngine;

namespace battle
{
    public abstract class BaseAI : MonoBehaviour
    {
        const float _intervalTime = 0.3f;

        float _totalDeltaTime;
        protected float _deltaTime;

        void Start()
        {
            OnInit();
        }

        void Update()
        {
            // Cached before OnUpdate is called, so subclasses read this frame's delta from
            // _deltaTime.
            _deltaTime = Time.deltaTime;
            OnUpdate();
        }

        void OnDestroy()
        {
            OnDispose();
        }

        protected virtual void OnInit()
        {

        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnDispose()
        {

        }

        public virtual void Reset()
        {
            _totalDeltaTime = 0;
        }
    }
}
