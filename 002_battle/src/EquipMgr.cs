/*
 * Holds equipped items in a Hashtable keyed by slot and applies server EquipData updates to it. An
 * update either empties a slot or creates or refreshes that slot's tagItemData, including its
 * extended attributes. GetEquipById then searches the filled slots by model id.
 */
using System.Collections;
using EquipService;
using ItemBag;

[System.Serializable]
public class EquipMgr
{
	public const int EQUIP_NUM = 6;

	public Hashtable m_EquipList = new Hashtable();

	/// <summary>
	/// Always returns true. A Count of -1 marks the slot as emptied: the key stays in the table
	/// with a null value instead of being removed.
	/// </summary>
	public bool SyncEquipData(EquipData item)
	{
		if (item != null && item.Count == -1)
		{
			if (m_EquipList.ContainsKey(item.Solt))
			{
				m_EquipList[item.Solt] = null;
			}
			else
			{
				m_EquipList.Add(item.Solt, null);
			}
			return true;
		}
		tagItemData tagItemData = null;
		if (m_EquipList.ContainsKey(item.Solt))
		{
			tagItemData = m_EquipList[item.Solt] as tagItemData;
		}
		// A new entry is built only when the slot is missing or empty; its id is the slot number
		// as text, e.g. slot 3 gives "3".
		if (tagItemData == null)
		{
			tagItemData = new tagItemData();
			tagItemData.init(item.Id);
			tagItemData.id = item.Solt.ToString();
			tagItemData.count = item.Count;
		}
		if (tagItemData != null)
		{
			// Runs for both new and reused entries, so a refreshed slot takes the incoming model
			// id, count and every listed attribute.
			tagItemData.modelId = item.Id;
			tagItemData.count = item.Count;
			foreach (EquipAttrData extendAttr in item.ExtendAttr)
			{
				tagItemData.SetExtendAttr((EItemAttributeType)extendAttr.AttrId, extendAttr.AttValue);
			}
			if (m_EquipList.ContainsKey(item.Solt))
			{
				m_EquipList[item.Solt] = tagItemData;
			}
			else
			{
				m_EquipList.Add(item.Solt, tagItemData);
			}
		}
		return true;
	}

	/// <summary>
	/// Empty slots are skipped. If several slots hold the same modelId, which one is returned
	/// depends on Hashtable enumeration order; null means no match.
	/// </summary>
	public tagItemData GetEquipById(int nId)
	{
		foreach (tagItemData value in m_EquipList.Values)
		{
			if (value != null && value.modelId == nId)
			{
				return value;
			}
		}
		return null;
	}
}
