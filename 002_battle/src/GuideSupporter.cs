//引导的业务层实现， View外部的关于游戏和UI的接口
using System.Collections.Generic;
using FRP;
using GameFramework;
using UnityEngine;

//遮罩界面实现
public class GuideSupporter : GuidanceImpl.GuidanceSupport {
    /// <summary>
    /// View IDs ignored when picking the top view or listing active views; adding an ID already in
    /// the set leaves it unchanged.
    /// </summary>
    HashSet<ViewID> skipTable = new HashSet<ViewID>();
    // 要求具体的ViewID字符串,因为暂时戏份需求是能把上层UI立即关闭，所以加上一个跳过表，现在用途是跳过loading，等等界面
    public GuideSupporter() {
        skipTable.Add(ViewID.UIWaiting);
        skipTable.Add(ViewID.NewUIWaiting);
        skipTable.Add(ViewID.GuidanceView);
        skipTable.Add(ViewID.UIGambleMask);
        skipTable.Add(ViewID.FloatTips);
        skipTable.Add(ViewID.UI_loading);
        skipTable.Add(ViewID.MsgTips);
        skipTable.Add(ViewID.FightUpTipView);
        skipTable.Add(ViewID.UI_BattleUnits);
        skipTable.Add(ViewID.UIDynamicText);
        skipTable.Add(ViewID.UI_loading);
    }

    protected Transform UIRoot {
        get { return GameFramework.UIManager.Instance.UIRoot; }
    }

    protected Transform UINormalViewRoot {
        get { return GameFramework.UIManager.Instance.GetTargetRoot(UIViewType.Normal); }
    }
    protected Transform UIPopUpViewRoot {
        get { return GameFramework.UIManager.Instance.GetTargetRoot(UIViewType.PopUp); }
    }
    protected Transform UIFixedViewRoot {
        get { return GameFramework.UIManager.Instance.GetTargetRoot(UIViewType.Fixed); }
    }
    protected Transform UI3DLayerRoot {
        get { return GameFramework.UIManager.Instance.UI3DLayerRoot; }
    }
    public static GuideSupporter Instance {
        get {
            // Resolved through SingletonPool each time the property is read.
            return SingletonPool.Get<GuideSupporter>();
        }
    }

    // 指定gameobject是否是NGUI层的界面，如果是的话则返回此gameobject上最上方的嵌套层depth
    public bool is2D(GameObject go, out int depth) {
        // Starts at int.MinValue so any panel depth wins. Only path nodes whose parent is the
        // Normal, PopUp or Fixed root are checked for a UIPanel; if none has one, depth comes back
        // as int.MinValue.
        int highestDepth = int.MinValue;
        bool returnBool = false;
        if (null != go && null != UIRoot) {
            returnBool = GameObjectExtension.isAncestor(UIRoot.gameObject, go, (pathNode) => {
                var pRoot = pathNode.parent();
                if (pRoot == UINormalViewRoot.gameObject
                    || pRoot == UIPopUpViewRoot.gameObject || pRoot == UIFixedViewRoot.gameObject) {
                    var pan = pathNode.GetComponent<UIPanel>();
                    if (null != pan && pan.depth > highestDepth) {
                        highestDepth = pan.depth;
                    }
                }
            });
        }
        depth = highestDepth;
        return returnBool;
    }

    public bool isManaged3D(GameObject go) {
        // True only for a non-null object under the 3D layer root, and only while UIRoot exists.
        return null != go && null != UIRoot && GameObjectExtension.isAncestor(UI3DLayerRoot.gameObject, go);
    }

    public void GetEventStream(out IEventStream<ViewID> activeEventSubscriber,
        out IEventStream<ViewID> deactiveEventSubscriber,
        out IEventStream<ViewID> onhideEventSubscriber) {
        // Hands out the static UIBaseView streams for view activation, deactivation and hiding.
        activeEventSubscriber = UIBaseView.OnActiveEventStream;
        deactiveEventSubscriber = UIBaseView.OnDeActiveEventStream;
        onhideEventSubscriber = UIBaseView.OnHideEventStream;
    }

    public GameObject FindTarget(string gameObjectName, out bool is2D, out GameObject targetRoot) {
        // Passes true for isVisible.
        return FindTarget(gameObjectName, out is2D, out targetRoot, true);
    }

    // 这里有个前提，就是所有模块的名字应该相异，如果GameObject不是NGUI界面，要能找到基于真实场景的GameObject
    public GameObject FindTarget(string gameObjectName, out bool is2D,
        out GameObject targetRoot, bool isVisible) {
        // Search order is the NGUI root, then the 3D layer root, then the whole scene by name, and
        // is2D stays true only when the first search succeeds. If nothing is found, targetRoot
        // keeps the last root searched, and is2D is false whenever the 3D root was searched.
        is2D = true;
        GameObject targetGameObject = null;
        targetRoot = null;
        // bgGameObject是自动创建的，应该查找invisible的界面
        if(gameObjectName == GuideView.GuidanceView.BgWidgetName){
            isVisible = false;
        }
        if (null != UIRoot) {
            targetGameObject = UIRoot.gameObject.FindChildRecursive(
                gameObjectName, isVisible);
            targetRoot = UIRoot.gameObject;
        }

        if (null == targetGameObject &&
            null != UI3DLayerRoot) {
            targetGameObject = UI3DLayerRoot.gameObject.FindChildRecursive(
                gameObjectName, isVisible);
            targetRoot = UI3DLayerRoot.gameObject;
            is2D = false;
        }

        if (null == targetGameObject) {
            // GameObject.Find only returns active objects, so isVisible plays no part at this
            // step.
            targetGameObject = GameObject.Find(gameObjectName);
            if (null != targetGameObject) {
                targetRoot = NGUITools.GetRoot(targetGameObject);
                is2D = false;
            }
        }

        return targetGameObject;
    }

    // 界面是否已经打开
    public bool IsVisible(string vidStr) {
        ViewID vid = ViewID.Invaild;
        // A string that does not parse logs an error and counts as not visible.
        if (EnumerationHelper.IntEnumHelper.tryParse(vidStr, true, ref vid)) {
            return IsVisible(vid);
        } else {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, @"parse view id {0} failed! IsVisible return false",vidStr);
            return false;
        }
    }
    // 界面是否已经打开
    public bool IsVisible(ViewID vid) {
        // Visible means the manager holds the view and its GameObject is truly active.
        View view = UIManager.Instance.GetView(vid);
		if (null != view
			&& view.gameObject.IsTruelyActive()) {
			return true;
		}
		return false;
    }

	/// <summary>
	/// Visits only the direct children of root that are truly active and carry both a UIPanel and a
	/// UIBaseView, stopping at the first child for which traverseAct returns true.
	/// </summary>
	private void TraverseViewInLayer(Transform root, System.Func<UIPanel,UIBaseView, bool> traverseAct) {
		if (null == root || null == traverseAct) {
			return;
		}

		foreach (Transform child in root) {
                if (!child.IsTruelyActive()) {
				continue;
			}

            var pan = child.GetComponent<UIPanel>();
            var view = child.GetComponent<UIBaseView>();
			if (null != view
				&& null != pan
				&& traverseAct(pan, view)) {
				break;
			}
		}
	}

    // 取得最顶层的ViewID，复制遍历和排序，注意性能
    private ViewID GetTopViewIdInLayer(Transform root, System.Action<UIPanel, UIBaseView> traverseAct = null) {
        var vid = ViewID.Invaild;
        int maxDepth = int.MinValue;
        UIBaseView top = null;

        // Ties go to the later child, because >= replaces the current top on equal depth; for
        // example, two views at depth 5 leave the second one as top. Skipped views still reach
        // traverseAct.
        TraverseViewInLayer(root, (pan, view) => {
            // 遍历过滤列表
            if (!canSkipView(view.ID)) {
                if (pan.depth >= maxDepth) {
                    maxDepth = pan.depth;
                    top = view;
                 }
            }
            if (null != traverseAct) {
                    traverseAct(pan, view);
                }
            return false;
        });

        if (null != top) {
            vid = top.ID;
        }
        return vid;
    }
    // 得到显示在最顶层的非点击穿星界面的ViewID们，即那些不需要stop策略的UI的ID，如果只有一个就应该返回包含一个项的列表。
    private List<ViewID> GetTopViewIdInLayer(Transform root, out int NonGetThroughCount) {
		// Returns every active, unlocked, non-skipped view in the layer rather than a single top
		// view. The out count holds how many non-skipped visited views have a collider mode other
		// than None, meaning they block clicks.
		int tmp = 0;
		List<ViewID> result = GetActiveViewIdListInLayer(root, (pan, view) => {
            if (!canSkipView(view.ID) && 
                view.ColliderMode != UIViewColliderMode.None) {
				tmp++;
			}
		});
		NonGetThroughCount = tmp;
		return result;
	}

    public bool canSkipView(ViewID vid){
        return skipTable.Contains(vid);
    }

    private bool IsTopViewInLayer(Transform root, ViewID vid, out int nonThroughCount){
		// A view counts as top here if it is anywhere in the active list, not only the highest
		// one.
		return GetTopViewIdInLayer(root, out nonThroughCount).Contains(vid);
	}

	private bool IsTopViewInLayer(Transform root, ViewID vid){
        // Same membership test without the blocking count.
        var list = GetActiveViewIdListInLayer(root);
        return list.Contains(vid);
	}

	public ViewID GetCurrentTopNormalViewID()
    {
		// Highest-depth non-skipped view in the Normal layer, or ViewID.Invaild when there is
		// none.
		return GetTopViewIdInLayer(UINormalViewRoot);
    }

    public bool isNormalView(ViewID vid) {
        bool result = false;

        // Stops at the first match; locked and skipped views can match too.
        TraverseViewInLayer(UINormalViewRoot, (pan, view) => {
            if (view.ID == vid) {
                result = true;
                return true;
            }
            return false;
        });
        
        return result;
    }
	
	public bool IsTopNormalView(ViewID vid)
    {
		return IsTopViewInLayer(UINormalViewRoot,vid);
    }
    
	//现在的逻辑假设引导不会被弹框等挡住,客户端和服务器逻辑太复杂了
	/* 规则是：
 * 首先看pop层，如果pop界面不为空且dy顶端的就是目标界面，则返回true；
 * 如果pop层顶端界面非点击穿透界面且top ！= 目标界面，则返回false；
 * 再看fixed层，如果目标界面是top，则返回true；
 * 最后看normal层，如果 目标界面是top则返回true，否则返回false
 */
    public bool CheckClickableView(ViewID vid){
        int throughCount;
        // throughCount is filled even when this returns false, and any blocking view in the PopUp
        // layer then hides the layers below.
        if (IsTopViewInLayer(UIPopUpViewRoot, vid, out throughCount)){
            return true;
        }

        if (throughCount > 0){
            return false;
        }

        // Views in the Fixed layer do not stop the Normal layer check that follows.
        if (IsTopViewInLayer(UIFixedViewRoot, vid)){
            return true;
        }

        return IsTopNormalView(vid);
    }

    // 得到当前的可点击的UI，数组第一个总是最顶端的可点击界面（如果没有可点击项就返回invaildID) 
    public ViewID[] GetClickables(){
        ViewID[] result = null;

        // Result order is PopUp, then Fixed, then Normal, each in child order; an ID active in
        // more than one layer appears once per layer.
        List<ViewID> popViewIdList = GetActiveViewIdListInLayer(UIPopUpViewRoot);
        List<ViewID> fixedViewIdList = GetActiveViewIdListInLayer(UIFixedViewRoot);
        List<ViewID> normalViewIdList = GetActiveViewIdListInLayer(UINormalViewRoot);

        int popViewCount = popViewIdList.Count;
        int fixedViewCount = fixedViewIdList.Count;
        int normalViewCount = normalViewIdList.Count;
        int totalCount = popViewCount + fixedViewCount + normalViewCount;
        if(totalCount > 0){
			result = new ViewID[totalCount];
            int i = 0;
            FillClickablesArr(popViewIdList, ref i, ref result);
            FillClickablesArr(fixedViewIdList, ref i, ref result);
            FillClickablesArr(normalViewIdList, ref i, ref result);
        } else {
			// With no active views the result is a one-item array holding ViewID.Invaild, never an
			// empty array.
			result = new ViewID[1];
			result[0] = ViewID.Invaild;
        }

        return result;
    }

    private void FillClickablesArr(List<ViewID> viewIdList, ref int i, ref ViewID[] clickables) {
        // Writes from position i onward and advances i, so consecutive calls append; the caller
        // sized the array to fit all three lists.
        for (int j = 0, toPos = viewIdList.Count; j < toPos; ++j) {
            clickables[i++] = viewIdList[j];
        }
    }

    private List<ViewID> GetActiveViewIdListInLayer(Transform root, System.Action<UIPanel, UIBaseView> traverseAct = null) {
		List<ViewID> viewIdList = new List<ViewID>();

        TraverseViewInLayer(root, (pan, view) => {
            var vid = view.ID;
			// Locked, skipped and already listed IDs are left out, but traverseAct still sees
			// every visited view.
			if (!view.IsLock && !canSkipView(vid) && !viewIdList.Contains(vid)) {
                viewIdList.Add(vid);
            }
            if (null != traverseAct) {
                traverseAct(pan, view);
            }
            return false;
        });
        return viewIdList;
    }
}
