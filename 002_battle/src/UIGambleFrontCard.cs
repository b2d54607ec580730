/*
 * Builds the two views for one gamble type. The back card sits under layout p1 and holds the
 * ordinary or advanced content item. The front card sits under p2 and shows the price and, except
 * for the advanced draw, a free-draw red dot. It subscribes to the guarantee-count stream and the
 * per-type data stream, and gathers their unsubscribes in cancel for the owning view. It ends with
 * the front card inactive, the back card active and the content already filled.
 */
using FP;
using UnityEngine;
using GameFramework;



public class UIGambleFrontCard : FRP.DestroyObservable
{
    private const float timed = 0.225f;
    private const float angleY = 90.0f;
    public readonly System.Action cancel = null;
    
    public readonly IGambleItem contentCard = null;
    public UIGambleFrontCard(Tuple<GameObject, GameObject> cardPariLayout, GambleService.EGambleType gambleType, FRP.IEventStream<UIGambleDataVo> FrontCardDataSource)
    {
        // destObs comes from the DestroyObservable base. The check runs before any object lookups.
        if (destObs == null || FrontCardDataSource == null)
        {
            throw new System.Exception("DestroyingObservable or FrontCardDataSource is null!");
        }

        GameObject backGo = cardPariLayout.p1;
        var backCardRoot = backGo.FindCom(UIGambleUtils.getUIStrID(gambleType));

        backCardRoot.SetVisible(false);    //隐藏

        if (gambleType != GambleService.EGambleType.ADVANCED)
        {
            contentCard = new UIGambleOrdinaryItem(backCardRoot, gambleType);
        }
        else
        {
            contentCard = new UIGambleAdvancedItem(backCardRoot, gambleType);
            // The hot-hero panel stays hidden until ShowHotSpotUi runs after the view's fade-in.
            _goHotSpotUI = backCardRoot.transform.FindChild("HotSpotUI").gameObject; //热点英雄
            if (_goHotSpotUI != null)
            {
                _goHotSpotUI.SetActive(false);
            }
        }

        UILabel guaranteeTip = backCardRoot.FindThenScript<UILabel>("Tips");
        if(guaranteeTip != null)
        {
            // SubscribeAndFire fills the tip straight away from the current counts. A closing
            // notification is ignored.
            cancel += UIGambleDataMgr.instance.GuaranteeLeftCount.SubscribeAndFire((lst, isClose) =>
            {
                if(isClose)
                {
                    return;
                }
                guaranteeTip.text = UIGambleDataMgr.GetGuaranteeTip(lst, gambleType);
            });
        }

        UITexture bgTexture = backCardRoot.FindThenScript<UITexture>("DiBan");

        GambleCfg cfg = ICfgHelper<GambleCfgHelper, GambleCfg>.instance.getGambleCfg(gambleType);
        bgTexture.color = cfg.parsedBackBgColor; //DiBan背景颜色
        
        GameObject panel = backCardRoot.FindCom("Sprite");
        if (panel != null)
        {
            UIEventListener eventListener = panel.GetEvtListener();
            // Tapping the back card's "Sprite" opens the preview window for this type.
            eventListener.onClick = ShowPreviewWin;
        }

        gambleTy = gambleType;

        GameObject frontCardLayout = cardPariLayout.p2;
        GameObject frontCardRoot = frontCardLayout.FindCom(UIGambleUtils.getUIStrID(gambleType));

        frontCardRoot.SetVisible(true); //显示
        bgTexture = frontCardRoot.FindThenScript<UITexture>("DiBan");
        bgTexture.color = cfg.parsedFrontBgColor; //DiBan背景颜色
        
        GameObject jinbiGo = frontCardRoot.FindCom(UIGambleUtils.GetUIStrID(UIResStr.JinBiTiao));//money
        GameObject moneySpriteGo = jinbiGo.FindCom(UIGambleUtils.GetUIStrID(UIResStr.MoneySprite));//money
        UILabel jinbiLabel = jinbiGo.GetComponent<UILabel>();
        UISprite moneySprite = moneySpriteGo.GetComponent<UISprite>();

        // The advanced front card has no red dot, so the null here skips the toggle below.
        var hongDianGo = (gambleType == GambleService.EGambleType.ADVANCED? null : frontCardRoot.FindCom(UIGambleUtils.GetUIStrID(UIResStr.HongDian)));

        cancel += FrontCardDataSource.Subscribe((onceDataVo, isClose) =>
        {
            if(isClose)
            {
                cancel.DoOnceNull();
                return;
            }

            if (frontCardRoot != null)
            {
                if (onceDataVo != null)
                {


                    moneySprite.spriteName = onceDataVo.moneyIcon;
                    jinbiLabel.text = onceDataVo.moneyValueLabel;
                    if (hongDianGo != null)
                    {
                        // The red dot shows only while a free draw is available.
                        hongDianGo.SetActive(onceDataVo.isCanFree);
                    }
                }
                else
                {
                    GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "null data of type UIGambleDataVo pushed in");
                }
            }
            else
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "observer implementation bug: game object destroy not notified!");
            }
        }
        );

        // The last steps leave the front card inactive and the back card active. UpdateItem fills
        // the back card's content at once, without waiting for a stream push.
        frontCardRoot.SetActive(false);
        backCardRoot.SetActive(true);
        contentCard.UpdateItem();
    }
    public enum UIResStr
    {
        JinBiTiao,
        MoneySprite,
        HongDian
    }

    #region hotspot
    private GameObject _goHotSpotUI;

    /// <summary>
    /// Uses Unity's object-to-bool test; only advanced cards have the panel. Each call restarts the
    /// slide-in tween from its starting point.
    /// </summary>
    public void ShowHotSpotUi()
    {
        if(_goHotSpotUI)
        {
            _goHotSpotUI.SetActive(true);
            TweenPosition tween = _goHotSpotUI.GetComponent<TweenPosition>();
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }

    #endregion
    GambleService.EGambleType gambleTy;
    private void ShowPreviewWin(GameObject go)
    {
        // This can be null when there is no preview data or no match; it is passed on unchanged.
        var previewData = UIGambleDataMgr.instance.GetPreviewData(gambleTy);
        UIGamblePreview.Show(previewData, InitPreviewWinEvent);
    }
    /// <summary>
    /// The local cancel releases this subscription when the preview window closes, so no
    /// subscription is left over from an earlier opening.
    /// </summary>
    void InitPreviewWinEvent(IUIGamblePreview view)
    {
        System.Action cancel = null;
        cancel += view.OnClose.Subscribe((_, __) =>
        {
            cancel = cancel.DoOnceNull();
        });
    }
}
