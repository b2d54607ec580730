/*
 * Shows one magic's detail panel: name, quality sprite, attack-type sign, aptitude, level,
 * computed fight value and a 3D model. Awake calls the virtual BindElement, which looks up the
 * child widgets by path, so subclasses can bind extra elements after the base ones. ShowItem
 * stores the magic and then renders it from its item config. The model is rebuilt only when the
 * model ID changes, while the stand animation is replayed on every show. GetModelDepth lets
 * subclasses choose the depth handed to the model builder.
 */
using UnityEngine;
using System.Collections;
using NSGameData;
using System.Collections.Generic;
using GameFramework;

public class MagicBattleReplacePartBase : MonoBehaviour
{

    private UILabel m_MagicName;
    private UITexture m_MagicIcon;
    private UISprite m_MagicGrade;
    private UILabel m_MagicAptitude;
    private UILabel m_MagicLevel;
    private UISprite m_MagicType;
    private UILabel m_MagicFightValue;


    protected int m_CurMagicModelID;
    protected tagItemData m_CurMagic;
    private UIWidget m_MagicModelShow;
    private GameObject m_MagicModel;
    private GameObject m_MagicModelRoot;

    private void Awake()
    {
        BindElement();
    }

    protected virtual void BindElement()
    {
        var tf = gameObject;
        m_MagicName = tf.FindThenScript<UILabel>("MagicInfo/MagicName");
        m_MagicIcon = tf.FindThenScript<UITexture>("MagicInfo/Icon");
        m_MagicGrade = tf.FindThenScript<UISprite>("MagicInfo/MagicGrade");
        m_MagicAptitude = tf.FindThenScript<UILabel>("MagicInfo/Grade/Values");
        m_MagicLevel = tf.FindThenScript<UILabel>("MagicInfo/Level/Values");
        m_MagicType = tf.FindThenScript<UISprite>("MagicInfo/Sign");
        m_MagicFightValue = tf.FindThenScript<UILabel>("MagicInfo/Fighting/Value");

        m_MagicModelShow = tf.FindThenScript<UIWidget>("BottemBg");
        m_MagicModelRoot = tf.FindCom("MagicInfo/Icon/parent");
    }

    public virtual void ShowItem(tagItemData magic, bool clip)
    {
        // Must be set before ShowMagic, which reads level and aptitude from m_CurMagic rather than
        // from its argument.
        m_CurMagic = magic;
        ShowMagic(magic.modelId,clip);
    }

    private void ShowMagic(int modelID, bool clip)
    {
        var magicCfg = ItemCfgHelper.instance.GetConfig(modelID) as MagicCfg;
        // Comparing with the last model ID keeps the existing model when the same kind of magic is
        // shown again, so only the labels and sprites refresh.
        if (m_CurMagicModelID != modelID)
        {
            m_CurMagicModelID = modelID;
            m_MagicModel = MagicUtil.AddMagicModel(m_MagicModelShow, magicCfg.modleId,
              m_MagicModelRoot.transform, clip, GetModelDepth());
        }
        SetModelStand();
        m_MagicGrade.spriteName = magicCfg.qualityName;
        m_MagicName.text = magicCfg.name;
        m_MagicAptitude.text = m_CurMagic.GetAptitude().ToString();
        var type = RoleCfgHelper.instance.GetAttackTypeStr(magicCfg.attackType);
        m_MagicType.spriteName = type;
        m_MagicLevel.text = m_CurMagic.GetLevel().ToString();
        // The fight value is derived by MagicUtil from level, aptitude and the config's uplevel
        // value; it is not read from the item.
        m_MagicFightValue.text = MagicUtil.GetMagicFightValue(
            m_CurMagic.GetLevel(), m_CurMagic.GetAptitude(), magicCfg.uplevel).ToString();
    }
    private void SetModelStand()
    {
        StartCoroutine(SetAnimStand());
    }

    private IEnumerator SetAnimStand()
    {
        // Waits for the end of the frame before looking up the Animator; a missing model or
        // Animator is skipped silently.
        yield return new WaitForEndOfFrame();
        if (null != m_MagicModel)
        {
            var anim = m_MagicModel.GetComponent<Animator>();
            if (null != anim)
            {
                anim.Play("stand");
            }
        }
        yield return 0;
    }

    /// <summary>
    /// Destroys the model object this panel holds when the panel itself goes away.
    /// </summary>
    private void OnDestroy()
    {
        if (null != m_MagicModel)
        {
            Destroy(m_MagicModel);
        }
        m_MagicModel = null;

    }

    protected virtual int GetModelDepth()
    {
        return 200;
    }
}
