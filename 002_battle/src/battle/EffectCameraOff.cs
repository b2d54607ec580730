/*
 * Deactivates its own GameObject whenever the main-camera-on UI event fires; the action returned
 * by the event registration is kept and invoked through DoOnceNull on destroy.
 */
using UnityEngine;
using System;

namespace battle
{
    public class EffectCameraOff : MonoBehaviour
    {
        public EffectCameraOff()
        {
        }


        void Awake()
        {
            this.cancel += UIEventSystem.UIEventMgr.Register(eCameraMgr.mainCameraOn.ToString(), this.MainCameraOn);
        }

        void MainCameraOn(string type, object obj)
        {
            this.gameObject.SetActive(false);
        }

        void OnDestroy()
        {
            this.cancel.DoOnceNull();
        }
        private Action cancel;


    }
}
