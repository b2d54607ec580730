/*
 * Extension helpers that turn a FashionUsed record of worn suit, wing and pet ids into model ids,
 * configs and a UI icon. An id counts as set only when its Specified flag is true and, for model
 * lookups, the id is above 0. Otherwise the helpers return 0, null or a supplied default. Model
 * ids come from FashionCommonCfg, FashionResCfg and PetModelCfg, and the icon comes from the
 * FashionIconCfg pair index.
 */
using CONFIG_fashion;
using NSGameData;
using UnityEngine;


public static class FashionHelperExt
{
	public const string WingHangPath = "wingpoint";

	/// <summary>
	/// Gap in UI units that SetUserFashionIcon adds between the pin position and the icon.
	/// </summary>
	public const float SeperationWidth = 15.0f;

	public static int GetSuitModelId(this FashionService.FashionUsed used)
	{
		if (used != null && (used.SuitIdSpecified && used.SuitId > 0))
		{
			int modelId = CONFIG_fashion.FashionCommonCfg.GetMainRoleModelID(used.SuitId);
			if (modelId > 0)
			{
				return modelId;
			}
			GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "FashionCommonCfg not found for suitid:{0}", new object[]
			{
				used.SuitId
			});
		}
		return 0;
	}

	public static int GetSuitModelId(this FashionService.FashionUsed used, eCareerType career, eSex gender)
	{
		return GetSuitModelIdWithDefault(used, career, gender, 0);
	}

	/// <summary>
	/// Returns defaultVal when no suit is worn. An error is logged only when a suit is set but its
	/// config is missing or gives a model id of 0 or less.
	/// </summary>
	public static int GetSuitModelIdWithDefault(this FashionService.FashionUsed used, eCareerType career, eSex gender, int defaultVal)
	{
		if (used != null && (used.SuitIdSpecified && used.SuitId > 0))
		{
			FashionCommonCfg commonCfg = FashionCommonCfg.GetByKey(used.SuitId);
			int modelId = (commonCfg != null) ? commonCfg.GetModelID(career, gender) : 0;
			if (modelId > 0)
			{
				return modelId;
			}
			GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "unable to parse suitid:{0}", new object[]
			{
				used.SuitId
			});
		}
		return defaultVal;
	}

	public static int GetMainRoleModelId(this FashionService.FashionUsed used)
	{
		return used.GetSuitModelIdWithDefault(GameData.MainRole.Career, GameData.MainRole.Sex, GameData.MainRole.ModelID);
	}

	/// <summary>
	/// The parameter order here is gender, then career, unlike GetSuitModelIdWithDefault. If both
	/// the suit lookup and modelId give 0 or less, the main role's model id is returned instead.
	/// </summary>
	public static int GetMainRoleModelId(this FashionService.FashionUsed used, eSex gender, eCareerType career, int modelId)
	{
		int suitModelIdWithDefault = used.GetSuitModelIdWithDefault(career, gender, modelId);
		if (suitModelIdWithDefault <= 0)
		{
			return GameData.MainRole.ModelID;
		}
		return suitModelIdWithDefault;
	}

	public static int GetWingModelID(this FashionService.FashionUsed data)
	{
		string text;
		return data.GetWingModelID(out text);
	}

	/// <summary>
	/// Resolves the wing's common config, then its resource config with no career or sex.
	/// actionName is filled only when both are found; in every other case 0 is returned.
	/// </summary>
	public static int GetWingModelID(int WingId, out string actionName)
	{
		actionName = string.Empty;
		if (WingId <= 0)
		{
			return 0;
		}
		FashionCommonCfg commonCfg = CONFIG_fashion.FashionCommonCfg.GetByKey(WingId);
		if (commonCfg != null)
		{
			FashionResCfg cfg = FashionResCfg.GetCfg(commonCfg.id, eCareerType.None, eSex.None);
			if (cfg != null)
			{
				actionName = commonCfg.actionName;
			}
			return (cfg == null) ? 0 : cfg.model;
		}
		return 0;
	}

	public static int GetWingModelID(this FashionService.FashionUsed data, out string actionName)
	{
		if (data == null || (!data.WingIdSpecified || data.WingId <= 0))
		{
			actionName = string.Empty;
			return 0;
		}
		return FashionHelperExt.GetWingModelID(data.WingId, out actionName);
	}

	public static int GetPetModelId(this FashionService.FashionUsed used)
	{
		if (used != null && (used.PetIdSpecified && used.PetId > 0))
		{
			// The pet model id is returned without checking it against PetModelCfg; GetPetModelCfg
			// does that check and logs when it fails.
			return FashionCommonCfg.GetPetModelID(used.PetId);
		}
		return 0;
	}

	public static PetModelCfg GetPetModelCfg(this FashionService.FashionUsed used)
	{
		if (used != null && (used.PetIdSpecified && used.PetId > 0))
		{
			int petModelID = FashionCommonCfg.GetPetModelID(used.PetId);
			PetModelCfg petModelCfg = PetModelCfg.GetByKey(petModelID);
			if (petModelCfg != null)
			{
				return petModelCfg;
			}
			GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "unable to parse petID:{0}", new object[]
			{
				used.PetId
			});
		}
		return null;
	}

	/// <summary>
	/// Returns the raw id whenever Specified is set, even if it is 0 or negative; GetWingID and
	/// GetPetID behave the same way.
	/// </summary>
	public static int GetSuitID(this FashionService.FashionUsed data)
	{
		if (data == null || !data.SuitIdSpecified)
		{
			return 0;
		}
		return data.SuitId;
	}

	public static int GetWingID(this FashionService.FashionUsed data)
	{
		if (data == null || !data.WingIdSpecified)
		{
			return 0;
		}
		return data.WingId;
	}

	public static int GetPetID(this FashionService.FashionUsed data)
	{
		if (data == null || !data.PetIdSpecified)
		{
			return 0;
		}
		return data.PetId;
	}

	public static FashionIconCfg GetFashionIconCfg(this FashionService.FashionUsed used, eSex gender)
	{
		FashionIconCfg result = null;
		// Only SuitIdSpecified is checked. The suit id is used as the fashionID, and a missing
		// pair yields null after FashionIconCfg.Get logs its warning.
		if (used != null && used.SuitIdSpecified)
		{
			result = FashionIconCfg.Get(gender, used.SuitId);
		}
		return result;
	}

	public static void SetUserFashionIcon(this GameObject fashionIcon, FashionService.FashionUsed used, eSex gender, float? pinPosition = null)
	{
		if (fashionIcon != null)
		{
			UISprite component = fashionIcon.GetComponent<UISprite>();
			FashionIconCfg fashionIconCfg = used.GetFashionIconCfg(gender);
			if (fashionIconCfg != null)
			{
				component.spriteName = fashionIconCfg.icon;
				fashionIcon.FastVisible(true);
				if (pinPosition != null && pinPosition != null)
				{
					Transform transform = fashionIcon.transform;
					Vector3 localPosition = transform.localPosition;
					// Places the icon's local x to the right of the pin. With pin 100 and sprite
					// width 41, integer division gives a half width of 20, so x = 100 + 20 + 15 =
					// 135.
					int halfWidth = (!(component != null)) ? 0 : (component.width / 2);
					localPosition.x = pinPosition.Value + halfWidth + SeperationWidth;
					transform.localPosition = localPosition;
				}
			}
			else
			{
				// Without a matching config the icon is hidden and its sprite name is left
				// unchanged.
				fashionIcon.FastVisible(false);
			}
		}
	}
}
