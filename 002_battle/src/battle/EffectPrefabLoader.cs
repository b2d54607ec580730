/*
 * Static helpers that load effect prefabs from the battle pool and position them on a character.
 * Load builds the asset path, either shared or per model, and names the instance. InitBindInfo and
 * InitFlyBindInfo reset the local transform, then either hand placement to an FxBindInfo component
 * or fall back to a bone or the character's position. InitBindInfo parents the object to the bone,
 * while InitFlyBindInfo and InitLinkBindInfo only copy a position.
 */
using UnityEngine;
using GameFramework;
using CONFIG_battle;


namespace battle
{

	/// <summary>
	/// 特效加载类
	/// </summary>
	public class EffectPrefabLoader
	{
		public EffectPrefabLoader()
		{
		}

		/// <summary>
		/// 加载通用特效
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="skillId"></param>
		/// <param name="effectName"></param>
		/// <returns></returns>
		public static GameObject Load(Character owner, int skillId, string effectName)
		{
			if (string.IsNullOrEmpty(effectName))
			{
				Debug.LogError("[EffectPrefabLoader] Load Prefab error! Unit Id : " + owner.ModelId + ", skillid : " + skillId + ", effectName is NullOrEmpty");
				return null;
			}

			string assetName;
			// Names containing "Common" or a slash resolve under the shared prefab folder. Other
			// names go under a folder named by the owner's ModelId; for example, "hit" for ModelId
			// 1001 becomes Assets/Effect/Prefab/1001/hit.prefab.
			if (effectName.Contains("Common") || effectName.Contains("/"))
			{
				assetName = "Assets/Effect/Prefab/" + effectName + ".prefab";
			}
			else
			{
			assetName = "Assets/Effect/Prefab/" + owner.ModelId + "/" + effectName + ".prefab";
			}

			GameObject gameObject = Pools.CreateFromBattlePool(assetName, null, false, false);
			if(gameObject != null)
			{
				// The instance is named with a ModelId prefix, although callers such as EffectLoop
				// overwrite the name afterwards.
				gameObject.name = owner.ModelId + "_" + effectName;
				ScenceChange scenceChange = gameObject.GetComponent<ScenceChange>();
				// A ScenceChange component, when present, is told which character the effect
				// belongs to.
				if (scenceChange)
				{
					scenceChange.SetOwner(owner);
				}
			}

			return gameObject;
		}

		/// <summary>
		/// 绑定当前characterObject
		/// </summary>
		/// <param name="attacker"></param>
		/// <param name="owner"></param>
		/// <param name="effectObject"></param>
		/// <param name="bindPoint"></param>
		public static void InitBindInfo(Character attacker, Character owner, GameObject effectObject, string bindPoint)
		{
			// The local transform is reset before binding, so the placement below starts from
			// identity.
			effectObject.transform.localPosition = Vector3.zero;
			effectObject.transform.localEulerAngles = Vector3.zero;
			effectObject.transform.localScale = Vector3.one;

			FxBindInfo fxBindInfo = effectObject.GetComponent<FxBindInfo>();
			if(fxBindInfo != null)
			{
				Transform bindingTransform = null;
				if (owner.UnitInfo != null)
				{
					bindingTransform = owner.UnitInfo.FindBoneByName(fxBindInfo.bindpoint);
				}
				// FxBindInfo gets the owner's transform, the bone named by its own bindpoint field
				// rather than the bindPoint argument, and whether the attacker is in the red camp.
				fxBindInfo.Init(owner.transform, bindingTransform, attacker.m_playerCamp == BattleCommon.ePlayerCamp.BPC_RED);
			}
			else
			{
				effectObject.transform.forward = owner.transform.forward;
			
				Transform bindingTransform = null;
				if (owner.UnitInfo != null)
				{
					bindingTransform = owner.UnitInfo.FindBoneByName(bindPoint);
				}
				// With a bone, the object is parented and zeroed locally so it follows the bone.
				// Without one, it is only placed at the owner's position and takes the owner's
				// scale.
				if (bindingTransform != null)
				{
					effectObject.transform.parent = bindingTransform.transform;
					effectObject.transform.localPosition = Vector3.zero;
					effectObject.transform.localEulerAngles = Vector3.zero;
					effectObject.transform.localScale = Vector3.one;
				}
				else
				{
					effectObject.transform.position = owner.transform.position;
					effectObject.transform.localScale = owner.transform.localScale;
				}
			}
		}

		public static void InitLinkBindInfo(Character owner, GameObject effectObject)
		{
			effectObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			effectObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			effectObject.transform.localScale = new Vector3(1f, 1f, 1f);
			effectObject.transform.forward = owner.transform.forward;
			// Requires owner.UnitInfo and a bone named "hit". The object is moved to that bone's
			// position without being parented.
			Transform bindingTransform = owner.UnitInfo.FindBoneByName("hit"); //受击点
			effectObject.transform.position = bindingTransform.transform.position;
		}

		public static void InitFlyBindInfo(Character owner, GameObject effectObject, string bindPoint)
		{
			effectObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			effectObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			effectObject.transform.localScale = new Vector3(1f, 1f, 1f);

			FxBindInfo fxBindInfo = effectObject.GetComponent<FxBindInfo>();
			if (fxBindInfo != null)
			{
				Transform bindingTransform = null;
				if (owner.UnitInfo != null)
				{
					bindingTransform = owner.UnitInfo.FindBoneByName(fxBindInfo.bindpoint);
				}
				// The camp check here uses the owner, whereas InitBindInfo uses the attacker.
				fxBindInfo.Init(owner.transform, bindingTransform, owner.m_playerCamp == BattleCommon.ePlayerCamp.BPC_RED);
			}
			else
			{
				effectObject.transform.forward = owner.transform.forward;

				// As in InitBindInfo, UnitInfo is checked for null on this path.
				Transform bindingTransform = owner.UnitInfo != null ? owner.UnitInfo.FindBoneByName(bindPoint) : null;

				if (bindingTransform != null)
				{
					// Only the start position is copied, so the flying object can move away from
					// the bone afterwards.
					effectObject.transform.position = bindingTransform.transform.position;
				}
				else
				{
					effectObject.transform.position = new Vector3(owner.transform.position.x, owner.transform.position.y, owner.transform.position.z);
				}
			}
		}
	}
}
