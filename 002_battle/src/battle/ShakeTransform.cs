/*
 * Prefab event that, on the first update after each resume, asks CameraShakeForLogic to shake the
 * transform returned by FindRoot. It passes its delay, count, position amplitude and curve.
 */
using UnityEngine;

namespace battle
{
    public class ShakeTransform : PrefabEvent
    {
        public float delay;

        private bool haveEffect;
        public int shakeCount = 4;
        public Vector3 shakePosition = new Vector3(0.1f, 0, 0);
        public AnimationCurve shakeCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 1), new Keyframe(1, 1) });

        protected override  void  OnResume()
        {
            haveEffect = false;
        }

        protected override  void  OnUpdate()
        {
            if (haveEffect)
                return;
            var tmpTm = FindRoot();
            haveEffect = true;
            // The x and y of shakePosition are swapped before it is passed on.
            Vector3 pos = new Vector3(this.shakePosition.y, this.shakePosition.x, this.shakePosition.z);
            CameraShakeForLogic.Instance.Shake(tmpTm, this.delay, this.shakeCount, pos, this.shakeCurve);
        }
    }
}
