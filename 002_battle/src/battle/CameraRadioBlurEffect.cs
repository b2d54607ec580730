/*
 * Plays a radial blur on a camera through a RadioBlurHandler component. SetEffectCamera must run
 * first to attach the handler and its material. SetParamList then builds the blur curve and arms
 * the effect, and the next Update starts the blur once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace battle
{
    public class CameraRadioBlurEffect : IStageEffectInterface
    {
        private RadioBlurHandler handler;

        private bool begin = false;
        
        public void Update()
        {
            if (begin == true)
            {
                handler.PlayFxBlur();
                begin = false;
            }

        }

        /// <summary>
        ///  设置 相机
        /// </summary>
        /// <param name="camera"></param>
        public void SetEffectCamera(Camera camera)
        {
            // Reuses an existing handler, so calling this again on the same camera does not add a
            // second one.
            handler = camera.transform.GetComponent<RadioBlurHandler>();
            if (handler == null)
            {
                handler = camera.gameObject.AddComponent<RadioBlurHandler>();
            }
            handler.CurMaterial = (Material)AssetManager.Instance.LoadRes("Assets/Effect/Materials/MaterialRadioBlurWithMask.mat", typeof(Material));
            return;
        }
        
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="paramList"></param>
        public void SetParamList(List<string> paramList)
        {
	        // Six numbers are read as three time and value pairs. For example, 0, 0, 0.2, 1, 0.5,
	        // 0 rises to 1 at 0.2 and falls back to 0 at 0.5.
	        Keyframe keyframe1= new Keyframe(float.Parse(paramList[0]), float.Parse(paramList[1]));
	        Keyframe keyframe2= new Keyframe(float.Parse(paramList[2]), float.Parse(paramList[3]));
	        Keyframe keyframe3= new Keyframe(float.Parse(paramList[4]), float.Parse(paramList[5]));

            Keyframe[] key ={keyframe1, keyframe2, keyframe3};
            handler.blurCurve = new AnimationCurve(key);
            // Only arms the effect; PlayFxBlur is called from the next Update.
            begin = true;
        }
    }
}
