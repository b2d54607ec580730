/*
 * Shows one attribute's value before and after an equipment level-up in two child labels;
 * BindElements must run before UpdateView.
 */
using UnityEngine;

public class AttrLevelUpItem : MonoBehaviour
{
	public const string PAHT = "Assets/UIPrefab/MainCity/FixEquip/Part_Attribute.prefab";
	private static GameObject m_Prefab;

	private UILabel m_FromLabel;
	private UILabel m_ToLabel;

	public static string Prefab { get { return PAHT; } }

	public void BindElements()
	{
		m_FromLabel		= transform.Find("before").GetComponent<UILabel>();
		m_ToLabel		= transform.Find("after").GetComponent<UILabel>();
	}

	public void UpdateView(string key, int fromValue, int toValue, bool isNormEquip)
	{
		// Non-norm values are stored in hundredths and shown as percents, so fromValue 1250
		// renders as key:12.5%.
		if (isNormEquip)
		{
			m_FromLabel.text	= string.Format("{0}:{1}", key, fromValue);
			m_ToLabel.text		= toValue.ToString();
		} else 
		{
			m_FromLabel.text	= string.Format("{0}:{1}%", key, fromValue / 100f);
			m_ToLabel.text		= string.Format("{0}%", toValue / 100f);
		}
	}
}
