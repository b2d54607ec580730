/*
 * Defines one buff exchange slot component and the data object that feeds the exchange window.
 * Each slot is bound once with bindElement, filled from the buff bonus config by show, and set to
 * exchangeable or already exchanged by updateState. On click, a slot sends a sweep or normal
 * exchange request and records its buff id as the latest exchange. The data object stores the ids,
 * per-slot exchangeable flags, the star count and that latest id, and Fire runs the function given
 * to Register.
 */
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class MagicFamBuffExchangeItem : MonoBehaviour
{
    private Transform me;

    private UISprite buffName;//buff名字　19/20＝小
    private UILabel buffDes;//buff简介　１９／２０＝小
    private UILabel buffProperty;//21/22/23=　不同buff改变的属性值

    private UITexture buffIcon;
    private UILabel buffCost;//消费星数

    private GameObject hasExchange;//已选择标签

    private int buffId;

    private UnityEngine.BoxCollider collider;//碰撞盒
    private UISprite btn_Sprite;//按钮背景图片

    private UILabel btn_Label;

    public bool IsSweep { get; set; }

    /// <summary>
    /// Must run before show or updateState, since it sets every element reference they use.
    /// </summary>
    public void bindElement()
    {
        me = transform;

        buffName = me.Find("Label").GetComponent<UISprite>();

        buffDes = me.Find("attribute").GetComponent<UILabel>();

        buffProperty = me.Find("atlas/number").GetComponent<UILabel>();

        buffIcon = me.Find("atlas/icon").GetComponent<UITexture>();

        buffCost = me.Find("spend/number").GetComponent<UILabel>();

        hasExchange = me.Find("HasExchange").gameObject;

        btn_Sprite = me.Find("BtnBuy/Background").GetComponent<UISprite>();

        collider = me.Find("BtnBuy").gameObject.GetComponent<UnityEngine.BoxCollider>();

        btn_Label = me.Find("BtnBuy/Label").GetComponent<UILabel>();

        // Clicking sends the request at once; the already-exchanged look only appears after new
        // data is pushed through updateState.
        UIEventListener.Get(me.Find("BtnBuy").gameObject).onClick = (GameObject a) => { OnClickBuffExchange(); };
    }

    private void OnClickBuffExchange()
    {
        Debug.Log("兑换的buffId为 ：" + buffId);

        if (IsSweep)
        {
            NetMsg_UnendingWar.SweepBuffExchangeRequest(this.buffId);
        }
        else
        {
            NetMsg_UnendingWar.BuffExchangeRequest(this.buffId);
        }

        // Recorded so that updateState can animate the tag on this slot.
        UIMagicFamBuffExchangeLogic.SetLateBuffId(this.buffId);
    }
  
    public void show(int buff_id)
    {

        this.buffId = buff_id;
        //根据buffid 从配置表中，查询对应的信息
        BuffBonusCfg configBuffBonusInfo = ICfgHelper<BuffBounsCfgHelper, BuffBonusCfg>.instance.GetCfg(
                   buff_id.ToString()
               );

        // With no config entry, the slot keeps its previous text and icon, though buffId has
        // already changed.
        if (null != configBuffBonusInfo)
        {
            // The text after the first '+' is shown as the property value, so "Attack+10%" shows
            // "10%". A BuffDec without a '+' has no second element, and the index throws.
            string[] splits = configBuffBonusInfo.BuffDec.Split('+');
            string buff_parameter = splits[1];
            buffProperty.text = buff_parameter;
            buffName.spriteName = configBuffBonusInfo.NameIcon;
            buffName.MakePixelPerfect();
            buffDes.text = configBuffBonusInfo.Desc;
            buffCost.text = configBuffBonusInfo.Cost.ToString();
            GameUtil.LoadHeadIcon(buffIcon, configBuffBonusInfo.Icon);
        }
    }

    public void updateState(UIMagicFamBuffExchangeViewData data, bool canExchange)
    {
        if (canExchange)
        {
            // Enabling the collider is what makes the button clickable; the exchanged state
            // disables it as well as graying it.
            collider.enabled = true;
            hasExchange.SetActive(false);
            GameUtil.GraySprite(btn_Sprite, false);
            btn_Label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1002").Text;
        }
        else
        {
            collider.enabled = false;
            hasExchange.SetActive(true); 
            GameUtil.GraySprite(btn_Sprite, true);
            btn_Label.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1003").Text;
            // Only the most recently exchanged slot animates its tag, scaling from 3x down to
            // normal size in 0.3 seconds. The TweenScale is added once and then reused.
            if (buffId == data.lateExchangeBuffId)
            {
                var tween = hasExchange.GetComponent<TweenScale>();
                if (null == tween)
                {
                    tween = hasExchange.AddComponent<TweenScale>();
                }
               
                tween.from = Vector3.one * 3;
                tween.to = Vector3.one;
                tween.duration = 0.3f;
                tween.Play(true);
            }
        }

    }
}

public class UIMagicFamBuffExchangeViewData
{

    private ViewDataMonitor m_Monitor;

    public List<int> buffIds;

    public List<bool> selectable;

    public int starNum;

    public int lateExchangeBuffId;//最近一次兑换的buffId
    #region 注册

    public void Register(System.Action<UIMagicFamBuffExchangeViewData> updateFunc)
    {
        // Each call builds a new monitor, so only the function from the latest Register runs on
        // Fire. Calling Fire before any Register would throw NullReferenceException.
        m_Monitor = new ViewDataMonitor();
        //一个界面只要一个监听对象，这一个监听对象关联所有数据的修改
        //note: 一个界面对应一个数据监听。
        //只需要监听界面数据的刷新，跟消息无任何关系
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }
    #endregion

    public UIMagicFamBuffExchangeViewData()
    {
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    //由 UIMagicFamBuffExchangeLogic 传入兑换buff列表数据
    public void refreshBuffInfos(int star, List<int> ids = null)
    {
        // A null ids list keeps the previous buff ids, while the star count is always replaced.
        if (null != ids)
        {
            buffIds = ids;
        }
        starNum = star;
    }

    //那些buff可以兑换  由 UIMagicFamBuffExchangeLogic 传入
    public void refreshBuffState(List<bool> select)
    {
        selectable = select;
    }
    //刷新最近一次兑换的buffId
    public void refreshBuffId(int id)
    {
        lateExchangeBuffId = id;
    }
}
