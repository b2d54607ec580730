using System;
using UnityEngine;
using Magic;

namespace Magic
{
public class MagicPart
{
    static UnityEngine.Object magic_icon;
    public static string MAGIC_PATH = "MagicIcon/";
    public static int count  = 0;
    public static void UpdateMagicPartWithDefaultID(int imageID, int magicID,
                                                GameObject imageRoot, string material_Name, string icon_Name, string text)
    {
        if (!DBManager.IMagicData.HaveId(magicID))
            return;
        ShowMagicIcon(imageID, GetMagicModelIDFromMagicTable(magicID), imageRoot, material_Name, icon_Name, text);
    }
    public static void UpdateMagicPartWithMagicModelID(int imageID, int magicModelID,
                                                        GameObject imageRoot, string material_Name, string icon_Name, string text)
    {
        if (!DBManager.IMagicModelData.HaveId(magicModelID))
            return;
        ShowMagicIcon(imageID, magicModelID, imageRoot, material_Name, icon_Name, text);
    }

    #region 未知的法术

    public static void ShowUnknowMagic(GameObject go, string imageResource, string iconResource, string imageMaterial, string iconMaterial)
    {
        if (go == null)
        {
            Debug.LogWarning("ShowUnknowMagic gameObject null");
            return;
        }
        ShowUnknowIcon(go, imageResource, iconResource, imageMaterial, iconMaterial);
    }

    #endregion

    public static void UpdateMagicPartWithMagicItem(tagItemData itemData, GameObject imageRoot, string materialName3D, string materialNameSD, string text)
    {
        if (itemData == null)
            return;
#if NewVersion
        using (DataContainer container = DataContainer.Allocate())
        {
            if (ItemDataManager.GetEquipExInfo(container, itemData))
            {
                container.GetData(typeof(MagicID<int>).FullName, out count);
                MagicPart.UpdateMagicPartWithDefaultID(0, count, imageRoot, materialName3D, materialNameSD, text);
            }
        }
#else
        DataByteArray arr = itemData.equipExInfo;
        arr.Position = -1;
        tagMagicWeaponInfo tmp = arr.read<tagMagicWeaponInfo>();
        UpdateMagicPartWithDefaultID(0, tmp.MagicID, imageRoot, materialName3D, materialNameSD, text);
#endif
    }
    public static int GetMagicModelIDFromMagicTable(int magicID)
    {
		return ItemDataManager.GetMagicModelIDByMagicID(magicID);
    }
    public static void RunClickEvent(GameObject go, string Event, EventDelegate.Callback callback)
    {
        if (go == null)
            return;

        go.AddComponent<EventHandle>();
        go.GetComponent<EventHandle>().RunCallback(Event, callback);
    }
    static void ShowMagicIcon(int imageID, int magicModelID, GameObject imageRoot, string material_Name, string icon_Name, string text)
    {
        if (imageID == 1)
        {

            Transform trans = imageRoot.transform.Find(material_Name);
            if (trans)
            {
                trans.GetComponent<Renderer>().material = ResManager.LoadMaterial(material_Name);
                trans.GetComponent<Renderer>().enabled = false;
                magic_icon = (UnityEngine.Object)ResManager.LoadMagicIcon(MAGIC_PATH + GetIconNameFromMagicModelID(magicModelID));
                if (magic_icon != null)
                {
                    GameObject obj = UITools.InstantiateGo((GameObject)magic_icon, trans);
                    iTween.EaseType easeT = iTween.EaseType.linear;
                    iTween.RotateBy(obj, easeT, 3.6f, 0, 6f);
                }
            }
        }
        else
        {
            Transform trans = imageRoot.transform.Find(icon_Name);
            if (trans)
            {
                trans.GetComponent<UITexture>().material = ResManager.LoadMaterial(icon_Name);
                trans.GetComponent<Renderer>().enabled = false;
                magic_icon = (UnityEngine.Object)ResManager.LoadMagicIcon(MAGIC_PATH + GetIconNameFromMagicModelID(magicModelID));
                if (magic_icon != null)
                {
                    GameObject obj = UITools.InstantiateGo((GameObject)magic_icon, trans);
                    iTween.EaseType easeT = iTween.EaseType.linear;
                    iTween.RotateBy(obj, easeT, 3.6f, 0, 6f);
                }
            }
        }

        Transform label = imageRoot.transform.Find(text);
        if (label)
        {
            label.GetComponent<UILabel>().color = UIConstant.ColorNormal;
            label.GetComponent<UILabel>().text = GetNameFromMagicModelID(magicModelID);
        }
    }

    #region 未知的法术icon方法
    static void ShowUnknowIcon(GameObject go, string imageResource, string iconResource, string imageMaterial, string iconMaterial)
    {
        if (string.IsNullOrEmpty(imageResource) && string.IsNullOrEmpty(iconResource))
        {
            Debug.LogWarning("imageResource & iconResource are both empty");
            return;
        }
        if (string.IsNullOrEmpty(imageMaterial) && string.IsNullOrEmpty(iconMaterial))
        {
            Debug.LogWarning("imageMaterial & iconMaterial are both empty");
            return;
        }
        if (!string.IsNullOrEmpty(imageResource) && !string.IsNullOrEmpty(imageMaterial))
        {
            magic_icon = (UnityEngine.Object)ResManager.LoadMagicIcon(imageResource);
            if (magic_icon != null)
            {
                Renderer renderer = go.GetComponent<Renderer>();
                if (renderer != null)
                {
                    renderer.material = ResManager.LoadMaterial(imageMaterial);
                    renderer.enabled = false;
                    GameObject obj = UITools.InstantiateGo((GameObject)magic_icon, go.transform);
                    iTween.EaseType easeT = iTween.EaseType.linear;
                    if (obj != null)
                        iTween.RotateBy(obj, easeT, 3.6f, 0, 6f);
                }
            }
            else
                Debug.LogWarningFormat("@ShowUnknowIcon ---- imageResource is invalid {0}", imageResource);
        }
        else if (!string.IsNullOrEmpty(iconResource) && !string.IsNullOrEmpty(iconMaterial))
        {
            magic_icon = (UnityEngine.Object)ResManager.LoadMagicIcon(iconResource);
            if (magic_icon != null)
            {
                UITexture uitexture = go.GetComponent<UITexture>();
                if (uitexture != null)
                {
                    uitexture.material = ResManager.LoadMaterial(iconMaterial);
                    GameObject obj = UITools.InstantiateGo((GameObject)magic_icon, go.transform);
                    iTween.EaseType easeT = iTween.EaseType.linear;
                    if (obj != null)
                        iTween.RotateBy(obj, easeT, 3.6f, 0, 6f);
                }
            }
            else
                Debug.LogWarningFormat("@ShowUnknowIcon ---- iconResource is invalid {0}", iconResource);
        }
        else
        {
            Debug.LogWarningFormat("@ShowUnknowIcon ---- resource={0}  material={1}", imageResource, iconResource);
            return;
        }
    }

    #endregion

    static string GetIconNameFromMagicModelID(int magicModelID)
    {
        if (DBManager.IMagicModelData.HaveId(magicModelID))
        {
            MagicModelData models = DBManager.IMagicModelData.Find(magicModelID);
            return models.Model;
        }
        else
            return string.Empty;
    }
    static string GetNameFromMagicModelID(int magicModelID)
    {
        MagicModelData models = DBManager.IMagicModelData.Find(magicModelID);
        return models.Name;
    }
    public static void ClickToShowMagicWeapon(UIButton btn)
    {
    }
    public static void ClickToShowMagicWeapon(GameObject go, string resItemData)
    {
    }
    public static void ClickHandler(UIButton btn, EventDelegate.Callback handler)
    {
        if (btn == null)
            return;

        btn.gameObject.AddComponent<EventHandle>();
        btn.GetComponent<EventHandle>().RunCallback("onClick", handler);
    }
}
}
