/*
 * A clickable hero head in the lineup list. Awake finds and caches its child widgets, hides the
 * death and searching marks and forwards clicks to a callback set from outside. UpdateWithData
 * then fills icon, quality, career, level, team badge and stars from an IHeroData.
 */
using System;
using GameFramework;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using Common;
using CONFIG_role;

namespace Embattle {
	public class PartHeadItem : MonoBehaviour {

		public const String PartPath = "Assets/UIPrefab/MainCity/Copy/PART_Hero_Head_Big.prefab";

		private GameObject headGO;
		private UISprite qualitySprite;
		private UISprite careerSprite;
		private GameObject selectGO;
		private UILabel levelLabel;
		private UISprite teamSprite;
		private UIGrid starGrid;


		/// <summary>
		/// Stays null until set; clicks are ignored while it is null.
		/// </summary>
		private Action clickCallback;

		public Action ClickCallback {
			set {
				clickCallback = value;
			}
		}

		private GameObject death;
		private GameObject search;

		/// <summary>
		/// Child paths must match the prefab layout, since each widget is looked up by name once
		/// here and reused on every update.
		/// </summary>
		private void Awake() {

			var cacheGO = gameObject;
			headGO = cacheGO.FindCom("Head/HeadPic");
			qualitySprite = cacheGO.FindThenScript<UISprite>("Head/HeadBox");
			careerSprite = cacheGO.FindThenScript<UISprite>("IconOfPor");
			selectGO = cacheGO.FindCom("XuanZhong");
			levelLabel = cacheGO.FindThenScript<UILabel>("LevelVal");
			teamSprite = cacheGO.FindThenScript<UISprite>("Dui");
			starGrid = cacheGO.FindThenScript<UIGrid>("Star");

			death = cacheGO.FindCom("Death");
			death.SetActive(false);

			search = cacheGO.FindCom("Searching");
			search.SetActive(false);

			gameObject.SetOnClick((a) => {
				if (clickCallback != null) {
					clickCallback();
				}
			});

		}


		//每次更新

		public void UpdateWithData(IHeroData data, Boolean isSelect, int teamIdx) {
			//-head
			var tmpCfg = ICfgHelper<RoleCfgHelper, CONFIG_role.RoleCfg>.instance.GetCfg(data.TemplateId);
			// Uses the role config for the hero's template to pick the head icon; the config must
			// exist for that template.
			GameUtil.LoadHeadIcon(headGO, tmpCfg.battleIcon, ViewID.Invaild);

			qualitySprite.spriteName = SpriteUtil.GetHeroQuality(data.QualityId);
			RoleQualityCfg cfg = ICfgHelper<RoleQualityCfgHelper,
				RoleQualityCfg>.instance.GetCfg(data.QualityId);
			// When no quality config is found, the career icon keeps its previous sprite.
			if (cfg != null) {
				careerSprite.spriteName = cfg.careerIcon;
			}

			//-选中状态 外面控制

			selectGO.SetActive(isSelect);

			//-level
			levelLabel.text = data.Level.ToString();

			//-水滴队伍标志
			if (data.TeamId >= 0 && teamIdx >= 0) {

				teamSprite.gameObject.SetActive(true);
				teamSprite.spriteName = "ect_ChuZhan_0" + (teamIdx + 1);
			} else {
				teamSprite.gameObject.SetActive(false);
			}
			//-星
			PartStar.UpdateStarShow(starGrid, data.StarLevel, data.StarLevel,
				EStarSizeType.STAR_MIDDLE);
		}

	}
}
