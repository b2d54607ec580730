/*
 * Drives the 3D scene behind a UI view. It finds models, animators and colliders under a root
 * object and plays one-shot clips for a monster stage, a camera move, a box and a buff. Update
 * polls those clips every frame and reports finished ones back to the view. FreshRoleAndOtenrModel
 * wires clicks on scene objects to UIMagicFamDekaronLogic, builds the hero and enemy models from
 * the model pool for the entry chapter, and places them under fixed slots. This class's own
 * SaveModel fills AllModels, which the stand, hide and destroy helpers later walk.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMagicFamDekaronScene
{
	private GameObject sceneBg;
	private UIMagicFamDekaronView showView;

	private Animator boat_Animator;
	private Animator camera_Animator;
	private Animator box_Animator;
	private Animator buff_Animator;

	/// <summary>
	/// Each flag is set when its clip starts. Update checks a clip only while its flag is true and
	/// clears the flag once that clip has finished.
	/// </summary>
	private bool Is_BoatAnimator = false;
	private bool Is_CameraAnimator = false;
	private bool Is_BoxAnimator = false;
	private bool Is_BuffAnimator = false;

	private GameObject dizuo_1;
	private GameObject dizuo_3;
	private GameObject dizuo_2;

	private GameObject MonsterModel;
	private GameObject BoxModel;
	private GameObject BuffModel;
	private GameObject sceneEffect;
	private Animator boxKeepAnimator;
	private BoxCollider modelBoxCollider;
	private BoxCollider modelBuffCollider;

	/// <summary>
	/// Filled only by SaveModel, with the monsters first and then the hero. Monster slots that have
	/// no model are stored as null, so every loop over this list skips nulls.
	/// </summary>
	private List<GameObject> AllModels = new List<GameObject>();

	private readonly string CameraAnimatorName = "shexiangji";
	private readonly string CameraBackAnimatorName = "shexiangji_fanhui";
	private readonly string BoatAnimatorName = "dianji";
	private readonly string BoatBackAnimatorName = "dianji_fanhui";
	private readonly string BoxAnimatorName = "baoxiang";
	private readonly string BoxBackAnimatorName = "baoxiang_fanhui";
	private readonly string BuffAnimatorName = "buff";
	private readonly string BuffBackAnimatorName = "baoxiang_fanhui";
	
	public UIMagicFamDekaronScene (GameObject root, UIMagicFamDekaronView view)
	{
		showView = view;
		sceneBg = root;
		BindElement ();
	}
	
	/// <summary>
	/// Runs once from the constructor and resolves everything by fixed child paths under the root.
	/// The three model groups start hidden, and the box and buff colliders start disabled.
	/// </summary>
	private void BindElement(){
		MonsterModel = sceneBg.FindCom("renwu");
		BoxModel = sceneBg.FindCom("xiangzi");
		BuffModel = sceneBg.FindCom("buff");
		MonsterModel.SetActive(false);
		BoxModel.SetActive(false);
		BuffModel.SetActive(false);

		camera_Animator = sceneBg.FindCom("Main Camera/Main Camera").GetComponent<Animator>();
		boat_Animator = sceneBg.FindCom("renwu/renwu").GetComponent<Animator>();
		box_Animator = sceneBg.FindCom("xiangzi/box").GetComponent<Animator>();
		buff_Animator = sceneBg.FindCom("buff/magic").GetComponent<Animator>();
		modelBoxCollider = sceneBg.FindCom("xiangzi/box").GetComponent<BoxCollider>();
		modelBuffCollider = sceneBg.FindCom("buff/magic").GetComponent<BoxCollider>();
		modelBoxCollider.enabled = false;
		modelBuffCollider.enabled = false;

		dizuo_1 = sceneBg.FindCom("renwu/renwu/fengkuang/dizuo_fengkuang");
		dizuo_3 = sceneBg.FindCom("renwu/renwu/jiandan/dizuo_jiandan");
		dizuo_2 = sceneBg.FindCom("renwu/renwu/kunnan/dizuo_kunnan");

		sceneEffect = sceneBg.FindCom("Main Camera/Main Camera/Particle System");
		boxKeepAnimator = sceneBg.FindCom("xiangzi/box/500014").GetComponent<Animator>();
		
		camera_Animator.enabled = true;
		boat_Animator.enabled = true;
	}
	
	/// <summary>
	/// Only the first and third bases are toggled here; dizuo_2 stays as it is.
	/// </summary>
	public void HideOtherDi()
	{
		dizuo_1.SetActive(false);
		dizuo_3.SetActive(false);
	}
	
	public void ShowOtherDi()
	{
		dizuo_1.SetActive(true);
		dizuo_3.SetActive(true);
	}
	
	/// <summary>
	/// Starts no animation. It hides the three model groups, turns on the camera particle effect,
	/// and returns whether the boat animator was found when the scene was bound.
	/// </summary>
	public bool showCameraAnimator()
	{
		if (boat_Animator)
		{
			MonsterModel.SetActive(false);
			BuffModel.SetActive(false);
			BoxModel.SetActive(false);
			sceneEffect.SetActive(true);
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public void WaitBoatAnimator()
	{
		MonsterModel.SetActive(false);
		BuffModel.SetActive(false);
		BoxModel.SetActive(false);
		sceneEffect.SetActive(true);
	}
	
	/// <summary>
	/// Update disables the boat animator after its clip ends, so both animators are re-enabled here
	/// before the clip plays again.
	/// </summary>
	public void showAnimatorFirst()
	{
        if (boat_Animator)
            {
	    		MonsterModel.SetActive(true);
	    BuffModel.SetActive(false);
	    BoxModel.SetActive(false);
                
                boat_Animator.enabled = true;
                camera_Animator.enabled = true;
                
                boat_Animator.Play (BoatAnimatorName);
                Is_BoatAnimator = true;
            }
	}
	
	/// <summary>
	/// Besides starting the camera clip, this resets every saved model to its "stand" state.
	/// </summary>
	public void showAnimatorSecond()
	{
		if(camera_Animator)
		{
			camera_Animator.Play (CameraAnimatorName);
			PlayStandAnimator();
			Is_CameraAnimator = true;
		}
	}
	
	public bool showBoxAnimator()
	{
		if (box_Animator)
		{
			MonsterModel.SetActive(false);
			BuffModel.SetActive(false);
			BoxModel.SetActive(false);
			sceneEffect.SetActive(true);
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public void WaitBoxAnimator()
	{
		if (box_Animator)
		{
			MonsterModel.SetActive(false);
			BuffModel.SetActive(false);
			BoxModel.SetActive(false);
			sceneEffect.SetActive(true);
		}
	}
	
	/// <summary>
	/// Unlike the wait and show checks, this does not test box_Animator before using it.
	/// </summary>
	public void showBoxAnimatorFirst()
	{
			MonsterModel.SetActive(false);
		    BuffModel.SetActive(false);
		    BoxModel.SetActive(true);
			box_Animator.enabled = true;
			box_Animator.Play (BoxAnimatorName);
			Is_BoxAnimator = true;
	}

	public bool showBuffAnimator()
	{
		if (buff_Animator)
		{
			MonsterModel.SetActive(false);
			BuffModel.SetActive(false);
			BoxModel.SetActive(false);
			sceneEffect.SetActive(true);
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public void WaitBuffAnimator()
	{
		if (buff_Animator)
		{
			MonsterModel.SetActive(false);
			BuffModel.SetActive(false);
			BoxModel.SetActive(false);
			sceneEffect.SetActive(true);
		}
	}
	
	public void showBuffAnimatorFirst()
	{
			MonsterModel.SetActive(false);
		    BuffModel.SetActive(true);
		    BoxModel.SetActive(false);
			buff_Animator.enabled = true;
			buff_Animator.Play (BuffAnimatorName);
			Is_BuffAnimator = true;
	}

	/// <summary>
	/// A state counts as finished only when layer 0 is in the named state and its normalizedTime is
	/// past 1. For example, 0.95 keeps waiting and 1.02 triggers. The IsName test keeps a lingering
	/// earlier state from being taken as the end.
	/// </summary>
	public void Update()
	{
		if(Is_BoatAnimator)
		{
			AnimatorStateInfo BoatAnimatorState = boat_Animator.GetCurrentAnimatorStateInfo(0);
			if(BoatAnimatorState.IsName(BoatAnimatorName) && BoatAnimatorState.normalizedTime > 1)
			{
				boat_Animator.enabled = false;
				Is_BoatAnimator = false;
				sceneEffect.SetActive(false);
				showView.showAnimatorEnd();
			}
		}

		// The camera clip has no view callback; finishing it only disables the animator and clears
		// its flag.
		if(Is_CameraAnimator)
		{
			AnimatorStateInfo CameraAnimatorState = camera_Animator.GetCurrentAnimatorStateInfo(0);
			if(CameraAnimatorState.IsName(CameraAnimatorName) && CameraAnimatorState.normalizedTime > 1)
			{
				camera_Animator.enabled = false;
				Is_CameraAnimator = false;
			}
		}
		
		// The box and buff clips end the same way: the effect is turned off, then the view shows
		// its circle effect and the open notice.
		if(Is_BoxAnimator)
		{
			AnimatorStateInfo BoxAnimatorState = box_Animator.GetCurrentAnimatorStateInfo(0);
			if(BoxAnimatorState.IsName(BoxAnimatorName) && BoxAnimatorState.normalizedTime > 1)
			{
				box_Animator.enabled = false;
				Is_BoxAnimator = false;
				sceneEffect.SetActive(false);
				showView.ShowCircleEffect();
				showView.ShowOpenNotice();
			}
		}

		if(Is_BuffAnimator)
		{
			AnimatorStateInfo BuffAnimatorState = buff_Animator.GetCurrentAnimatorStateInfo(0);
			if(BuffAnimatorState.IsName(BuffAnimatorName) && BuffAnimatorState.normalizedTime > 1)
			{
				buff_Animator.enabled = false;
				Is_BuffAnimator = false;
				sceneEffect.SetActive(false);
				showView.ShowCircleEffect();
				showView.ShowOpenNotice();
			}
		}
	}
	
	/// <summary>
	/// Returns every non-null saved model to the model pool, then clears the list so later stand or
	/// hide calls do not touch released objects.
	/// </summary>
	public void DestroyOtherModel()
	{
		if(AllModels.Count > 0)
		{
			foreach(GameObject item in AllModels)
			{
				if (null != item)
				{
					GameFramework.Pools.DeleteFromModelPool(item);
				}
			}
		}
		AllModels.Clear();
	}
	
	public void HideAllModel()
	{
		if(AllModels.Count > 0)
		{
			foreach(GameObject item in AllModels)
			{
				if (null != item)
				{
					item.SetActive(false);
				}
			}
		}
	}
	
	private void PlayStandAnimator()
	{
		if(AllModels.Count > 0)
		{
			for(int i = 0; i < AllModels.Count; i++)
			{
				if(null != AllModels[i])
				{
						AllModels[i].GetComponent<Animator>().Play("stand");
				}
			}
		}
	}
	
	/// <summary>
	/// Click handlers are assigned with "=", so calling this again replaces them instead of
	/// stacking them. If the chapter or its dungeon list is null, the method returns after wiring
	/// clicks and creates no models.
	/// </summary>
	public void FreshRoleAndOtenrModel()
	{
		//界面上的NPC模型上附加脚本
		UIEventListener.Get (sceneBg.FindCom ("renwu/renwu/fengkuang").gameObject).onClick = (GameObject go) => {
				UIMagicFamDekaronLogic.OnClickFengkuang();
			};
		UIEventListener.Get (sceneBg.FindCom ("renwu/renwu/kunnan").gameObject).onClick = (GameObject go) => {
				UIMagicFamDekaronLogic.OnClickKunnan();
			};
		UIEventListener.Get (sceneBg.FindCom ("renwu/renwu/jiandan").gameObject).onClick = (GameObject go) => {
				UIMagicFamDekaronLogic.OnClickJiandan();
			};
			
		UIEventListener.Get (sceneBg.FindCom ("xiangzi/box").gameObject).onClick = (GameObject go) => {
				UIMagicFamDekaronLogic.OnClickBox();
			};
		UIEventListener.Get (sceneBg.FindCom ("buff/magic").gameObject).onClick = (GameObject go) => {
				UIMagicFamDekaronLogic.OnClickBuff();
			};


		MagicChapterInfo chapter = MagicFamChapterDataHolder.Instance.getChapterInfo(UnendingWarLogic.entryChpterId);
		if (chapter == null)
		{
			return;
		}
		List<MSDungeonInfo> diArray = chapter.SelectableDungeons;
		if (diArray == null)
		{
			return;
		}
		
		// The hero prefab path is built from the model id of the fashion currently in use.
		int heroMainModelId = FashionHelperExt.GetMainRoleModelId(FashionMgr.GetFashionUsed());
		GameObject heroModel = GameFramework.Pools.CreateFromModelPool("Assets/Model/Charactor/Prefab/" + heroMainModelId + ".prefab");
		GameObject oldRole = sceneBg.FindCom ("ScenesBuilding/zhujue/202005_skin");
		
		// Slot order is jiandan, kunnan, fengkuang, and index i of modIds and monstModels maps to
		// parentArray[i].
		List<GameObject> monstModels = new List<GameObject>();
		//创建怪物模型
				var parentArray = new List<GameObject>()
				{
					sceneBg.FindCom("renwu/renwu/jiandan"),
					sceneBg.FindCom("renwu/renwu/kunnan"),
					sceneBg.FindCom("renwu/renwu/fengkuang"),
				};

		List<string> modIds = new List<string>();
		// With three or more dungeons, each dungeon gets its own slot in order. Any entries past
		// the third still create models, but resetMonstModel places only the first three.
		if (diArray.Count >= 3)
		{
			showView.ShowOtherDi();
			for (int i = 0;i < diArray.Count; i++)
			{
				if(null == diArray[i].EnimyTeam)
				{
					modIds.Add(string.Empty);
				}
				else if (diArray[i].EnimyTeam != null && diArray[i].EnimyTeam.Hero != null && diArray[i].EnimyTeam.Hero.Count > 0 && diArray[i].EnimyTeam.Hero[0].BaseInfo != null)
				{
					// Only the text before the first underscore of TmpId is used as the model id;
					// for example, "1234_2" gives "1234".
					var heroInfos = diArray[i].EnimyTeam.Hero[0].BaseInfo.TmpId.Split('_');
					modIds.Add(heroInfos[0]);
				}
				else
				{
					modIds.Add(string.Empty);
				}
			}
		}
		else if (diArray.Count > 0)
		{
			// With one or two dungeons, only the first dungeon is shown, in the middle slot (index
			// 1, kunnan), and slots 0 and 2 stay empty.
			showView.HideOtherDi();
			modIds.Add(string.Empty);
			
			// Hero[0] is read only when the Hero list has at least one entry; otherwise the slot
			// stays empty.
			if (diArray[0].EnimyTeam != null && diArray[0].EnimyTeam.Hero != null && diArray[0].EnimyTeam.Hero.Count > 0 && diArray[0].EnimyTeam.Hero[0].BaseInfo != null)
			{
				var heroInfos = diArray[0].EnimyTeam.Hero[0].BaseInfo.TmpId.Split('_');
				modIds.Add(heroInfos[0]);
			}
			else
			{
				modIds.Add(string.Empty);
			}
			
			modIds.Add(string.Empty);
		}
		// An empty id adds a null entry so the indexes stay lined up with parentArray.
		if (modIds.Count > 0)
		{
			for (int i = 0;i < modIds.Count; i++)
			{
				if (!string.IsNullOrEmpty(modIds[i]))
				{
					var model = GameFramework.Pools.CreateFromModelPool("Assets/Model/Charactor/Prefab/" + modIds[i] + ".prefab");
					BoxCollider mCollider = model.GetComponent<BoxCollider>();
					if (null != mCollider)
					{
						mCollider.enabled = false;
					}
					monstModels.Add(model);
				}
				else
				{
					monstModels.Add(null);
				}
			}
		}
		
		// The view gets the hero and the slot-aligned monster list, nulls included.
		if(showView)
		{
			showView.HideAllModel();
			showView.SaveModel(heroModel, monstModels);
		}
		
		resetMonstModel(monstModels, parentArray);
		resetHeroModel(heroModel, oldRole); 
	}
	
	/// <summary>
	/// Parents each non-null model under the slot with the same index, zeroes its local position
	/// and scales it to 0.01. Every switch case gives the same rotation of (0, -90, -90). The loop
	/// stops at the shorter list, and a null or empty parent list does nothing.
	/// </summary>
	public static void resetMonstModel(List<GameObject> model, List<GameObject> parent = null)
	{
		if(null != parent && parent.Count > 0)
		{
			for(int i = 0; i < model.Count && i < parent.Count; i ++)
			{
				if(null == model[i])
				{
					continue;
				}
				model[i].transform.parent = parent[i].transform;
						model[i].transform.localPosition = Vector3.zero;
						model[i].transform.localScale = Vector3.one * 0.01f;
						Vector3 rotation = Vector3.zero;
						switch (i)
						{
							case 0:
								rotation = new Vector3(0, -90, -90);
								break;
							case 1:
								rotation = new Vector3(0, -90, -90);
								break;
							case 2:
								rotation = new Vector3(0, -90, -90);
								break;
							default:
								rotation = new Vector3(0, -90, -90);
								break;
						}
						model[i].transform.localRotation = Quaternion.Euler(rotation);
			}
		}
	}
	
	/// <summary>
	/// Does nothing when the parent is null, for example when the zhujue path is not found, so the
	/// hero stays unparented. The "stand" clip is queued through ScheduleOnceEndFrame instead of
	/// played at once.
	/// </summary>
	public static void resetHeroModel(GameObject model, GameObject parent)
	{
		if(null != parent)
		{
			model.transform.parent = parent.transform;
			model.transform.localPosition = Vector3.zero;
			model.transform.localRotation = Quaternion.Euler(new Vector3(0, -90, 0));
			
			MultiTasks.AsynUITask.ScheduleOnceEndFrame(() => {
				model.GetComponent<Animator>().Play("stand");
			}, 9);
		}
	}

	/// <summary>
	/// Showing the background also puts every saved model back into its "stand" state.
	/// </summary>
	public void ShowSceneBG(bool show)
	{
		sceneBg.SetActive(show);
		if (show)
		{
			PlayStandAnimator();
		}
	}
	
	/// <summary>
	/// Appends without clearing, so repeated calls add to the list until DestroyOtherModel empties
	/// it. The hero is always added after that call's monsters.
	/// </summary>
	public void SaveModel(GameObject heroModel, List<GameObject> monstModels)
	{
		AllModels.AddRange(monstModels);
		AllModels.Add(heroModel);
	}
}
