/********************************************************************
	purpose:	提供RecyclePart的闭包，和一个临时动态数据传入方法
*********************************************************************/
using UnityEngine;


namespace FRP
{
	///  <summary>  
	/// PartPool中被清理时会释放已经被RemoveAllCallbacks释放的Action引用，veryGood
	/// 对于使用者来说也不需要关注内存回收、数据分层等问题
	///  </summary>  
	public abstract class FRPSimplePart<IData>:RecycleComponent
	{
        // Part绑定的数据类型，cast之后才可以安全使用。
        public abstract void UpdateDataAndUI(IData data, int index);

        /// <summary>
        /// Looks up the config for the id cast to int and returns its Path, or an empty string when
        /// there is no config.
        /// </summary>
        protected static string GetPrefab(ViewID PartViewID)
        {
            var cfg = PrefabMapHelper.Instance.GetCfg((int)PartViewID);
            return cfg != null ? cfg.Path : string.Empty;
        }

		#region Unity
        /// <summary>
        /// OnAwake runs before InitCallbacks, so subclass setup is done before the callbacks are
        /// wired.
        /// </summary>
        void Awake()
        {
            OnAwake();
            InitCallbacks();
        }
        protected virtual void OnAwake() { }
        protected virtual void InitCallbacks() { }

		public virtual void ClearCallbacks()
		{

		}

        /// <summary>
        /// Clears the callbacks, then destroys only this component; OnGC clears the callbacks
        /// without destroying anything.
        /// </summary>
        public override void Recycle()
        {
			ClearCallbacks ();
            Destroy(this);
        }

        public override void OnGC()
        {
            ClearCallbacks();
        }
		#endregion
	}
}
