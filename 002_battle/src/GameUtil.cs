/*
 * Static helpers and extension methods for a Unity game's NGUI layer. They count text length for
 * input limits, load textures through UIPoolManager using path conventions, and tint sprites,
 * textures, labels and buttons to show a gray state. They also disable buttons, position scroll
 * views, shift depths, edit hierarchies and show purchase or shortfall dialogs through UIMsgBox.
 * Several loaders build a full asset path and hand it, with an optional ViewID, to
 * UIPoolManager.Instance.GetTexture2D. LoadIcon prefixes the SmallTex folder for the item and head
 * icon helpers. The only shared state is a set of dialog callbacks that are created lazily and
 * then reused, plus an atlas map that ReleaseRes tears down and clears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GameFramework;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using UnityEngine.UI;

public static class GameUtil
{
    /// <summary>
    /// Button callbacks cached by ShowBuyTipByType and checkEnoughByType. Each is built the first
    /// time its dialog is shown, then the same delegate instance is passed on every later call.
    /// </summary>
    static UIMsgBox.OnBtnClickedDelegate s_buyTipDlg1Func;
    static UIMsgBox.OnBtnClickedDelegate s_buyTipDlg2Func;
    static UIMsgBox.OnBtnClickedDelegate s_checkEnoughDlg1Func;
    static UIMsgBox.OnBtnClickedDelegate s_checkEnoughDlg2Func;
    static UIMsgBox.OnBtnClickedDelegate s_checkEnoughDlg3Func;
    /// <summary>
    /// Callbacks cached the same way by showPrivilegeTipByType, one for each privilege type it
    /// handles.
    /// </summary>
    static UIMsgBox.OnBtnClickedDelegate m_privilegeTip1;
    static UIMsgBox.OnBtnClickedDelegate m_privilegeTip2;
    static UIMsgBox.OnBtnClickedDelegate m_privilegeTip3;

    /// <summary>
    /// Subscribes to the stream and returns whatever Subscribe returns. The callback runs only for
    /// events that are not close notifications and whose argument is not null. For a value-type T
    /// the null comparison is always true, so only the close flag filters.
    /// </summary>
    public static Action SetReactiveHandler<T>(this FRP.IEventStream<T> stream, Action<T> callback)
    {
        return stream.Subscribe((arg1, isClose) =>
        {
            // A close notification carries no usable value, so it never reaches the callback.
            if (isClose == true)
            {
                return;
            }
            if (null != callback && null != arg1)
            {
                callback(arg1);
            }
        });
    }

    /// <summary>
    /// Tells whether ch may be appended without the weighted length exceeding maxchar. It uses the
    /// same weighting as GetLength. Only CJK ideographs and ASCII letters and digits are accepted;
    /// any other character returns false. Example: with text "ab中" (length 4) and maxchar 5, adding
    /// 'c' gives 5 and returns true, while adding '中' gives 6 and returns false.
    /// </summary>
    public static bool AddChar(string text, char ch, int maxchar)
    {
        int len = GetLength(text);
        // A text that is already at or over the limit rejects any character before its type is
        // checked.
        if (len >= maxchar)
            return false;
        // 0x4E00–0x9FA5 is the CJK Unified Ideographs block, and it counts double here.
        if (ch >= 0x4E00 && ch <= 0x9FA5) // 是中文
            len += 2;
        else
            if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9')) // 是英文或数字
                len++;
            else
                return false;

        // This second check catches a double-width ideograph that would push a length of maxchar-1
        // past the limit.
        if (len > maxchar)
            return false;

        return true;
    }

    //字符串的长度，一个中文长度为2
    public static int GetLength(string text)
    {
        // Every char counts 1 except ideographs in 0x4E00–0x9FA5, which count 2. Punctuation and
        // symbols are counted here even though AddChar refuses them. Example: "A中1" gives 1+2+1 =
        // 4.
        int len = 0;
        char[] cs = text.ToCharArray();
        for (int i = 0; i < text.Length; i++)
        {
            char ch = cs[i];
            if (ch >= 0x4E00 && ch <= 0x9FA5)// 是中文
                len += 2;
            else
                len += 1;// 是英文或数字
        }
        return len;
    }

    /// <summary>
    /// Same acceptance rules as AddChar, except that an ideograph adds 1, matching
    /// GetLengthSingleChinese. Example: with "中文" (length 2) and maxchar 3, '字' brings it to 3 and
    /// is accepted.
    /// </summary>
    public static bool AddCharSingleChinese(string text, char ch, int maxchar)
    {
        int len = GetLengthSingleChinese(text);
        if (len >= maxchar)
            return false;
        if (ch >= 0x4E00 && ch <= 0x9FA5) // 是中文
            len += 1;
        else
            if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9')) // 是英文或数字
                len++;
            else
                return false;

        if (len > maxchar)
            return false;

        return true;
    }

    //字符串的长度，一个中文长度为1
    public static int GetLengthSingleChinese(string text)
    {
        // Both branches add 1, so the result equals text.Length. The ideograph test is kept only
        // to mirror GetLength.
        int len = 0;
        char[] cs = text.ToCharArray();
        for (int i = 0; i < text.Length; i++)
        {
            char ch = cs[i];
            if (ch >= 0x4E00 && ch <= 0x9FA5)// 是中文
                len += 1;
            else
                len += 1;// 是英文或数字
        }
        return len;
    }

    //判断该界面是否处于显示状态
    public static bool IsVisible( this GameFramework.UIBaseView view )
    {
        // A null view is reported as not visible. Otherwise the result comes from the view's
        // GameObject through the IsTruelyActive extension.
        return (view != null) && view.gameObject.IsTruelyActive();
    }

    /// <summary>
    /// Evaluates a cubic Bézier curve in Bernstein form, with t expected in 0..1. t=0 returns p0
    /// and t=1 returns p3. At t=0.5, u=0.5, and the weights are 0.125, 0.375, 0.375 and 0.125 for
    /// p0..p3.
    /// </summary>
    public static Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        float u = 1 - t;
        Vector3 p = u * u * u * p0;
        p += 3 * u * u * t * p1;
        p += 3 * u * t * t * p2;
        p += t * t * t * p3;
        return p;
    }

    //使用head配表的UniqueID加载头像
    public static void LoadIconFromHeadCfg(this GameObject go, string headCfgId, ViewID viewID = ViewID.Invaild)
    {

        // Each failed step (missing object or id, missing config, no UITexture, texture not found)
        // returns silently and leaves the current texture unchanged.
        if (go == null || string.IsNullOrEmpty(headCfgId))
        {
            return;
        }
        CONFIG_setting.headCfg cfg = HeadCfgHelper.GetHeadCfgByImageId(headCfgId);
        if (cfg == null)
        {
            return;
        }
        UITexture texture = go.GetComponent<UITexture>();
        if (texture == null)
        {
            return;
        }

        // The config's spriteName plus ".png" is used as the full pool path, without the SmallTex
        // prefix that LoadIcon adds.
        Texture2D tex = GameFramework.UIPoolManager.Instance.GetTexture2D(cfg.spriteName + ".png", viewID);
        if (tex == null)
        {
            return;
        }
        texture.mainTexture = tex;

    }

    //设置UI图片(替代 #SetRelativePath)
    public static UIWidget SetAtlas(this GameObject spGo, string relativePath, object atlasPath, ViewID viewID = ViewID.Invaild)
    {
        // Overload taking atlasPath as object; the value is used only in the failure log. A call
        // with just a path cannot resolve here, because atlasPath has no default, so it goes to
        // the UIAtlas overload below.
        if (spGo == null)
        {
            return null;
        }

        // A UISprite takes priority. The path is used as the sprite name in the sprite's current
        // atlas, and no texture is loaded.
        UISprite spt = spGo.GetComponent<UISprite>();
        if (spt != null)
        {
            spt.spriteName = relativePath;
            return spt;
        }

        UITexture texture = spGo.GetComponent<UITexture>();
        if (texture != null)
        {
            // For a UITexture, relativePath is resolved under the SmallTex folder by LoadIcon. A
            // failed load assigns null as the main texture.
            texture.mainTexture = LoadIcon(relativePath, viewID);
            texture.enabled = true;
            if (spt != null)
            {
                spt.enabled = false;
            }
            return texture;
        }

        // Reached when the object has neither a UISprite nor a UITexture.
        GameDebug.LogWithFormat(GameDebug.Color.red, "SetAtlas failed:spGo={0},relativePath={1},atlas={2}", spGo, relativePath, atlasPath);
        return null;
    }

    //使用备用图片
    public static UIWidget SetAtlas(this GameObject spGo, string relativePath, UIAtlas atlas = null,ViewID viewID = ViewID.Invaild)
    {

        // spGo is dereferenced directly here, so callers must pass a non-null object. This
        // overload also re-enables the sprite, which LoadAtlasOrIcon relies on after disabling
        // both components. The atlas argument is used only in the failure log.
        UISprite spt = spGo.GetComponent<UISprite>();
        if (spt != null)
        {
            spt.spriteName = relativePath;
            spt.enabled = true;
            return spt;
        }


        UITexture texture = spGo.GetComponent<UITexture>();
        if (texture != null)
        {
            texture.mainTexture = LoadIcon(relativePath, viewID);
            texture.enabled = true;

            if (spt != null)
            {
                spt.enabled = false;
            }

            return texture;
        }

        GameDebug.LogWithFormat(GameDebug.Color.red, "SetAtlas failed:spGo={0},relativePath={1},atlas={2}", spGo, relativePath, atlas);
        return null;
    }

    public static void LoadHeadIconByTempID(this GameObject texGo, string tempID)
    {
        // There are no null checks: texGo must exist and carry a UITexture.
        Texture t = SpriteUtil.GetHeadImageTexture(tempID);
        UITexture uTex = texGo.GetComponent<UITexture>();
        uTex.mainTexture = t;
    }

    public static void LoadHeadIcon(this GameObject texGo, string relativePath, ViewID viewID = ViewID.Invaild)
    {
        // An empty path is logged as an error and leaves the object untouched.
        if (string.IsNullOrEmpty(relativePath))
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "incorrect texture path: empty path!");
            return;
        }
        if (texGo != null)
        {
            UITexture texture = texGo.GetComponent<UITexture>();
            if (texture != null)
            {
                // The texture is enabled before loading, so a failed load leaves an enabled widget
                // with a null texture.
                texture.enabled = true;
                texture.mainTexture = LoadIcon(relativePath, viewID);
            }
        }
    }

    public static void LoadHeadIcon(this UITexture texture, string icon, ViewID viewID = ViewID.Invaild)
    {
        // Texture overload with no checks: texture must be non-null.
        texture.enabled = true;
        texture.mainTexture = LoadIcon(icon, viewID);
    }

    public static void LoadFirstBG(this UITexture texture, string icon, ViewID viewID = ViewID.Invaild)
    {
        texture.enabled = true;
        // Builds LoginAtlasPath + icon + ".jpg". Unlike LoadLoginBG below, the texture is only
        // replaced when loading succeeds, although it is enabled either way.
        string path = string.Format("{0}{1}{2}", GlobalDefine.GlobalMarcos.LoginAtlasPath, icon, ".jpg");
        Texture tex = LoadBG(path, viewID);

        if (tex != null)
        {
            texture.mainTexture = tex;
        }
    }

    public static void LoadLoginBG(this UITexture texture, string icon, ViewID viewID = ViewID.Invaild)
    {
        texture.enabled = true;
        // Same flow as LoadFirstBG, but under UIAtlasPath with a ".png" extension.
        string path = string.Format("{0}{1}{2}", GlobalDefine.GlobalMarcos.UIAtlasPath, icon, ".png");
        Texture tex = LoadBG(path, viewID);
        if (tex != null)
        {
            texture.mainTexture = tex;
        }
    }

    public static Texture LoadTextureFromUI(string path, ViewID viewID = ViewID.Invaild)
    {
        // Builds UIAtlasPath + path + ".png" and returns the pooled texture, or whatever the pool
        // yields when the file is missing.
        return UIPoolManager.Instance.GetTexture2D(GlobalDefine.GlobalMarcos.UIAtlasPath + path + ".png", viewID);
    }

    /// <summary>
    /// Looks up the item's icon name and loads it from SmallTex. It returns true only when a
    /// texture was actually assigned. A missing item config is reported through ConfigErrorLog
    /// together with a message box.
    /// </summary>
    public static bool LoadItemIcon(this UITexture tex, int id,ViewID viewID = ViewID.Invaild)
    {
        if (null == tex)
            return false;

        string icon = string.Empty;
        BaseItemCfg baseItemCfg = ItemCfgHelper.instance.GetConfig(id);
        if (null == baseItemCfg)
        {
            ConfigErrorLog("BaseItemCfg没有ID为" + id + "的数据", true);
            return false;
        }
        icon = baseItemCfg.icon;
        if (string.IsNullOrEmpty(icon))
        {
            return false;
        }
        Texture texture = LoadIcon(icon, viewID);

        if (null != texture)
        {
            tex.mainTexture = texture;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 不带Assets/Textures/UI/SmallTex/
    /// </summary>
    static Texture LoadIcon(string relativePath, ViewID viewID = ViewID.Invaild)
    {
        // Example: "item/101" becomes "Assets/Textures/UI/SmallTex/item/101.png". Callers
        // therefore pass paths without the folder prefix or the extension.
        string path = "Assets/Textures/UI/SmallTex/" + relativePath + ".png";
        return GameFramework.UIPoolManager.Instance.GetTexture2D(path, viewID);
    }

    //全路径
    static Texture LoadBG(string relativePath,ViewID viewID = ViewID.Invaild)
    {
        // The path is passed through unchanged, so callers supply the full path including its
        // extension.
        return GameFramework.UIPoolManager.Instance.GetTexture2D(relativePath, viewID);
    }

    public static bool LoadPic(this GameObject texGo, string path, ViewID viewID = ViewID.Invaild, string defaultPath = null)
    {
        // Returns true when a texture was loaded into a UITexture, or when a sprite name was set
        // on a UISprite. Setting a sprite name counts as success even if the atlas lacks that
        // sprite.
        bool bSuccessful = false;

        // defaultPath replaces path only when path is null or empty; an empty path with no default
        // is passed on as it is.
        if (string.IsNullOrEmpty(path))
        {
            if (!string.IsNullOrEmpty(defaultPath))
            {
                path = defaultPath;
            }
        }

        if (texGo != null)
        {
            UITexture texture = texGo.GetComponent<UITexture>();
            if ( texture != null )
            {
                //load texture
                Texture tex = LoadIcon( path, viewID );
                // A failed load still overwrites the previous texture with null.
                texture.mainTexture = tex;
                bSuccessful = ( tex != null );
            }
            else
            {
                UISprite sprite = texGo.GetComponent<UISprite>();
                if ( sprite != null )
                {
                    //load sprite
                    sprite.spriteName = path;
                    bSuccessful = true;
                }
            }
        }

        return bSuccessful;
    }

    /// <summary>
    /// 此函数不知为何存在，和SetAtlas功能重叠了
    /// </summary>
    /// <param name="go"></param>
    /// <param name="picPath"></param>
    /// <param name="atlasPath"></param>
    public static void LoadAtlasOrIcon(this GameObject go, string picPath, string atlasPath = null, ViewID viewID = ViewID.Invaild)
    {
        // Both components are disabled first. Only the branch taken below re-enables the one it
        // fills, so an object never shows a stale sprite and texture together.
        UISprite sp = go.GetComponent<UISprite>();
        if (sp != null)
        {
            sp.enabled = false;
        }

        UITexture tex = go.GetComponent<UITexture>();
        if (tex != null)
        {
            tex.enabled = false;
        }

        // An atlas path ending in "Icon.prefab" means the picture is a SmallTex texture, loaded
        // through LoadHeadIcon instead of an atlas.
        if (!string.IsNullOrEmpty(atlasPath) && atlasPath.EndsWith("Icon.prefab"))
        {
            LoadHeadIcon(go, picPath, viewID);
            return;
        }

        // The atlas is created from the path and passed to the UIAtlas overload of SetAtlas. That
        // overload uses the object's existing sprite atlas and uses this atlas only in its failure
        // log.
        UIAtlas atlas = UIAtlasUtil.Create(atlasPath);

        SetAtlas(go, picPath, atlas, viewID);
    }


    /// <summary>
    /// Runs act and swallows any exception it throws after logging it and passing it to onError. A
    /// null act does nothing. An exception thrown by onError itself is not caught.
    /// </summary>
    public static void SafeRun(Action act, Action<Exception> onError = null)
    {
        if (act == null)
        {
            return;
        }

        try
        {
            act();
        }
        catch (Exception e)
        {
            GameDebug.LogException(e);
            if (onError != null)
            {
                onError(e);
            }
        }
    }

    public static string GetPathToRoot(this UnityEngine.Component com)
    {
        GameObject gameObject = com.gameObject;
        GameObject subObj = gameObject;
        // Walks up through the parent() extension and collects names from the starting object
        // upward. It stops when parent() returns the same object it was called on.
        GameObject superObj = gameObject.parent();

        List<string> objList = new List<string>();
        while (subObj != superObj)
        {
            objList.Add(subObj.name);
            subObj = superObj;
            superObj = subObj.parent();
        }

        StringBuilder sb = new StringBuilder();
        // With fewer than two names the result is just "/".
        if (objList.Count < 2)
        {
            sb.Append("/");
        }
        else
        {
            //don't append root( ex: UIRoot )

            sb.Append(objList[objList.Count - 2]);
            // Names were collected leaf-first, so the topmost entry is dropped and the rest are
            // joined top-down. Example: [Button, Panel, UIRoot] gives "Panel/Button".
            for (int i = objList.Count - 3; i >= 0; --i)
            {
                sb.Append("/");
                sb.Append(objList[i]);
            }
        }

        string fullPath = sb.ToString();
        return fullPath;
    }

    public static void Log(object msg)
    {
    }

    /// <summary>
    /// Maps atlases to atlas objects that ReleaseRes destroys. The value side holds the objects to
    /// free.
    /// </summary>
    static Dictionary<UIAtlas, UIAtlas> m_AtalsMap = new Dictionary<UIAtlas, UIAtlas>();
    public static void ReleaseRes()
    {
        // The material, the atlas component and its GameObject are each destroyed. Unity defers
        // Destroy to the end of the frame, so reading pair.Value.gameObject after destroying the
        // component still works within this loop.
        foreach (var pair in m_AtalsMap)
        {
            UnityEngine.GameObject.Destroy(pair.Value.spriteMaterial);
            UnityEngine.GameObject.Destroy((pair.Value));
            UnityEngine.GameObject.Destroy(pair.Value.gameObject);
        }

        // Clearing drops the references, so a second call does nothing.
        m_AtalsMap.Clear();



    }



    /// <summary>
    /// 设置消耗图标
    /// </summary>
    /// <param name="type"></param>
    /// <param name="go"></param>
    public static void SetConsumeIcon(eSpecialItemId type, GameObject go,ViewID viewID = ViewID.Invaild)
    {
        // Maps four special item types to fixed picture names. Any other type returns without
        // changing go. The picture goes through LoadPic, so it lands as a SmallTex texture or as a
        // sprite name, whichever component the object has.
        if (go == null)
        {
            return;
        }
        string pic = string.Empty;
        if (type == eSpecialItemId.Coin)
        {
            pic = "ect_gold";
        }
        else if (type == eSpecialItemId.Power)
        {
            pic = "ect_physical";
        }
        else if (type == eSpecialItemId.PlayerExp)
        {
            pic = "ect_exp";
        }
        else if (type == eSpecialItemId.Gold)
        {
            pic = "ect_diamonds";
        }

        if (string.IsNullOrEmpty(pic))
            return;

        GameUtil.LoadPic(go, pic,viewID);

    }

    public static void SetTextureAndAlphaMask(this UITexture tex, string mainTexPath, ViewID viewID = ViewID.Invaild, string alphaMaskTexPath = "" )
    {
        // Unity's bool conversion on tex also rejects a destroyed component, not only null.
        if ( !tex || string.IsNullOrEmpty( mainTexPath ) )
        {
            return;
        }

        Texture2D mainTex = UIPoolManager.Instance.GetTexture2D( mainTexPath, viewID );
        // The main texture is only replaced when loading succeeded.
        if ( mainTex )
        {
            tex.mainTexture = mainTex;
        }

        if ( string.IsNullOrEmpty( alphaMaskTexPath ) )
        {
            // Derives the mask path by inserting "_Alpha" before the last extension, e.g.
            // "UI/bg.png" becomes "UI/bg_Alpha.png". mainTexPath must contain a '.' when no mask
            // path is given, since the substring ends at its last dot.
            alphaMaskTexPath = mainTexPath.Substring( 0, mainTexPath.LastIndexOf( '.' ) ) + "_Alpha.png";
        }
        mainTex = UIPoolManager.Instance.GetTexture2D( alphaMaskTexPath, viewID  );
        if ( mainTex )
        {
            tex.alphaTexture = mainTex;
        }

    }

    /// <summary>
    /// 贴图变灰
    /// </summary>
    /// <param name="texture"></param>
    public static void GrayTexture(this UITexture texture)
    {
        // In this file's graying helpers, the gray state is a Color.magenta tint and white
        // restores the normal look. RestoreTexture is the counterpart.
        if (texture == null)
        {
            Debug.LogError("texture is null, gray fail");
            return;
        }

        texture.color = Color.magenta;
    }

    /// <summary>
    /// 贴图恢复
    /// </summary>
    /// <param name="texture"></param>
    public static void  RestoreTexture(this UITexture texture)
    {
        if (texture == null)
        {
            Debug.LogError("texture is null, gray fail");
            return;
        }

        texture.color = Color.white;
    }

    public static void  GraySprite(this GameObject go ,bool bGray)
    {
        if (go == null)
        {
            Debug.LogError("go is null");
            return;
        }

        // Any UISprite lookup result, including null, is passed on; the UISprite overload handles
        // null by returning false.
        UISprite s = go.GetComponent<UISprite>();
        GraySprite(s, bGray);
    }

    /// <summary>
    /// Sprite变灰
    /// </summary>
    /// <param name="sp"></param>
    public static bool  GraySprite(this UISprite sp, bool isGray)
    {
        // Returns false, with no change, for a null or disabled sprite. GrayTexOrSprite uses this
        // to fall back to a UITexture.
        if (sp == null || false == sp.enabled)
        {
            return false;
        }

        sp.color = (!isGray) ? Color.white : Color.magenta;
        return true;
    }



    /// <summary>
    /// 贴图变灰
    /// </summary>
    /// <param name="texture"></param>
    public static bool GrayTexture(this UITexture texture, bool isGray)
    {
        // Same contract as GraySprite: false for null or disabled, true after tinting.
        if (texture == null || texture.enabled == false)
        {
            return false;
        }

        texture.color = (!isGray) ? Color.white : Color.magenta;
        return true;
    }

    public static bool GrayTexOrSprite(this GameObject go, bool isGray)
    {
        if (go == null)
        {
            return false;
        }
        // The sprite is tried first. The texture is tried only when the sprite is missing or
        // disabled, and an error is logged if neither can be tinted.
        UISprite sprite = go.GetComponent<UISprite>();
        if (GraySprite(sprite, isGray))
        {
            return true;
        }

        UITexture texture = go.GetComponent<UITexture>();
        if (GrayTexture(texture, isGray))
        {
            return true;
        }

        Debug.LogError("GrayTexOrSprite failed");
        return false;
    }

    public static void GrayBtn(this UIButton btn, bool isGray)
    {
        if (btn == null)
        {
            return;
        }

        // All four state colors are set, so the tint holds whether the button is idle, hovered,
        // pressed or disabled.
        btn.defaultColor = (!isGray) ? Color.white : Color.magenta;
        btn.hover = (!isGray) ? Color.white : Color.magenta;
        btn.pressed = (!isGray) ? Color.white : Color.magenta;
        btn.disabledColor = (!isGray) ? Color.white : Color.magenta;
    }

    public static void GrayBtn(this UIButton btn, bool isGray, Color color)
    {
        if (btn == null)
        {
            return;
        }

        // Same as the overload above, but with a caller-chosen tint for the gray state; white is
        // always used for the normal state.
        btn.defaultColor = (!isGray) ? Color.white : color;
        btn.hover = (!isGray) ? Color.white : color;
        btn.pressed = (!isGray) ? Color.white : color;
        btn.disabledColor = (!isGray) ? Color.white : color;
    }


    //检查是否要把sprite变灰
    static bool SetColorGray(GameObject go)
    {
        bool bGray = false;
        // Looks at every ancestor UIPanel. The first one with clipping makes the object's UISprite
        // gray and returns true. The object must carry a UISprite once a clipping panel is found.
        UIPanel[] panels = go.transform.GetComponentsInParent<UIPanel>();
        if (panels == null)
        {
            return bGray;
        }

        for (int i = 0; i < panels.Length; i++)
        {
            if (panels[i].hasClipping == true)
            {
                go.GetComponent<UISprite>().color = Color.gray;
                bGray = true;
                return bGray;
            }
        }

        return bGray;
    }

    //检查clipping属性，修正位置
    static void SetObj(GameObject go)
    {
        // Acts only when some ancestor UIPanel clips. Otherwise the object stays where it is.
        UIPanel[] panels = go.transform.GetComponentsInParent<UIPanel>();
        if (panels == null)
        {
            return;
        }
        bool bNeedChange = false;
        for (int i = 0; i < panels.Length; i++)
        {
            if (panels[i].hasClipping == true)
            {
                bNeedChange = true;
                break;
            }
        }
        if (bNeedChange == false)
        {
            return;
        }

        //记录原来parent
        Transform parent = go.transform.parent;
        // The former parent and local position are captured before reparenting, so they can be
        // passed to the coroutine below.
        Vector3 vec = go.transform.localPosition;

        //指向根节点
        go.transform.parent = GameObject.Find("UI Root").transform;
        // Toggling active right after reparenting makes the object's components go through their
        // disable and enable callbacks under the new root.
        go.SetActive(false);
        go.SetActive(true);

        tagUserData userdata = new tagUserData();
        userdata.m_objValue = go;
        userdata.m_objValue2 = parent;
        userdata.m_vecValue = vec;

        // The coroutine is started by name on Main.Instance. It receives the object, its former
        // parent and its former local position in a tagUserData.
        Main.Instance.StartCoroutine("SetParent", userdata);

    }

    /// <summary>
    /// 加载子节点2
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public static GameObject AddChild2(GameObject parent, GameObject prefab)
    {
        // prefab is not instantiated: the object itself is reparented and returned. A null object
        // or parent returns it unchanged.
        GameObject go = prefab;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;

            // go and prefab are the same object, so these reads come from the transform after
            // reparenting. The object keeps the world pose that setting parent preserved.
            t.localPosition = new Vector3(prefab.transform.localPosition.x, prefab.transform.localPosition.y, prefab.transform.localPosition.z);
            t.localRotation = new Quaternion(prefab.transform.localRotation.x, prefab.transform.localRotation.y, prefab.transform.localRotation.z, prefab.transform.localRotation.w);
            t.localScale = new Vector3(prefab.transform.localScale.x, prefab.transform.localScale.y, prefab.transform.localScale.z);
            go.layer = parent.layer;
        }
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        // Like AddChild2, this reparents the given object rather than a copy. Here the local pose
        // is reset to identity, so the object sits exactly on the parent.
        GameObject go = prefab;
        if (go && parent)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }

        return go;
    }

    public static string GetAttrName(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return string.Empty;
        }

        // Lowercases the first letter and trims the last seven characters whenever "Percent"
        // occurs anywhere. The result is the key for the attribute language table. Example:
        // "AttackPercent" becomes "attackPercent" and then "attack". An unknown key returns an
        // empty string.
        fileName = char.ToLower(fileName[0]) + fileName.Substring(1, fileName.Length - 1);
        if (fileName.Contains("Percent"))
        {
            fileName = fileName.Substring(0, fileName.Length - "Percent".Length);
        }

        CONFIG_AttributeLanguage.AttributeLanguageCfg v = CONFIG_AttributeLanguage.AttributeLanguageCfg.GetByKey(fileName);
        return v != null ? v.english : string.Empty;
    }


    public static void DestroyAllChild()
    {
    }

    public static void DeleteAllChildrenToCommonPool(this UnityEngine.Transform trans)
    {
        // Iterates from the last child, so indices below the current one are unaffected if a child
        // leaves the hierarchy during the call.
        for (int i = trans.childCount - 1; i >= 0; i--)
        {
            Transform child = trans.GetChild(i);
            Pools.DeleteFromCommonPool(child.gameObject);
        }
    }


    /// <summary>
    /// 获取属性名
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetAttrName(int type)
    {
        // Unknown codes fall through to this fallback, e.g. 999 gives "999is not Chinese String".
        // Known codes are resolved through ChineseCfgHelper string keys.
        string result = type.ToString() + "is not Chinese String";
        switch (type)
        {
            case 110:
                result = ChineseCfgHelper.instance.GetString("LIFE");
                break;
            case 120:
                result = ChineseCfgHelper.instance.GetString("ENERGYVAL");
                break;
            case 130:
                result = ChineseCfgHelper.instance.GetString("PHYSIQUE_ATTACKVAL");
                break;
            case 140:
                result = ChineseCfgHelper.instance.GetString("PHYSIQUE_DEF");
                break;
            case 150:
                result = ChineseCfgHelper.instance.GetString("SPIRIT_DEF");
                break;
            case 160:
                result = ChineseCfgHelper.instance.GetString("ATTACK_VAMPIRE");
                break;
            case 170:
                result = ChineseCfgHelper.instance.GetString("CRITICALVAL");
                break;
            case 180:
                result = ChineseCfgHelper.instance.GetString("CRIHAM_PROMOT");
                break;
            case 190:
                result = ChineseCfgHelper.instance.GetString("TOUGH_NESSVAL");
                break;
            case 200:
                result = ChineseCfgHelper.instance.GetString("LIFE_RECEIVEVAL");
                break;
            case 201:
                result = ChineseCfgHelper.instance.GetString("DODGE");
                break;
            case 202:
                result = ChineseCfgHelper.instance.GetString("HIT");
                break;
            case 210:
                result = ChineseCfgHelper.instance.GetString("ENERGY_RECEIVE");
                break;
            case 240:
                result = ChineseCfgHelper.instance.GetString("ENERGY_TRANS");
                break;
            case 250:
                result = ChineseCfgHelper.instance.GetString("ATTACK_DISTANCE");
                break;
            case 260:
                result = ChineseCfgHelper.instance.GetString("ATTACK_SPEED");
                break;
            case 280:
                result = ChineseCfgHelper.instance.GetString("MOVE_SPEED");
                break;
            case 220:
                result = ChineseCfgHelper.instance.GetString("STRUCK_ENERGY");
                break;
            case 230:
                result = ChineseCfgHelper.instance.GetString("ATTACK_ENERGY");
                break;
            case 290:
                result = ChineseCfgHelper.instance.GetString("ATTACK_HURT");
                break;
            case 300:
                result = ChineseCfgHelper.instance.GetString("CUT_HURT");
                break;
            case 310:
                result = ChineseCfgHelper.instance.GetString("CUT_CRIT_HURT");
                break;
            case 320:
                result = ChineseCfgHelper.instance.GetString("RESIST");
                break;
            case 330:
                result = ChineseCfgHelper.instance.GetString("ADD_CURE");
                break;
            case 340:
                result = ChineseCfgHelper.instance.GetString("CUT_CURE");
                break;
            case 451:
                result = ChineseCfgHelper.instance.GetString("LIFE_GROWUP");
                break;
            case 452:
                result = ChineseCfgHelper.instance.GetString("ATTACK_GROWUP");
                break;
            case 453:
                result = ChineseCfgHelper.instance.GetString("PHYSICQUE_DEF_GROUUP");
                break;
            case 454:
                result = ChineseCfgHelper.instance.GetString("SPIRIT_DEF_GROWUP");
                break;
            case 460:
                result = ChineseCfgHelper.instance.GetString("ENCHANT_ADD_EXP");
                break;
            case 500:
                result = ChineseCfgHelper.instance.GetString("ATTACK_PERCENT");
                break;
            case 501:
                result = ChineseCfgHelper.instance.GetString("PHYSICQUE_DEF_PERCENT");
                break;
            case 502:
                result = ChineseCfgHelper.instance.GetString("SPIRIT_DEF_PERCENT");
                break;
            case 503:
                result = ChineseCfgHelper.instance.GetString("LIFE_PERCENT");
                break;
            default:
                break;
        }
        return result;
    }

    public static void DisableButton(GameObject go, bool bDisable)
    {
        if (go == null)
        {
            return;
        }
        // Works only on objects with a UIButton. A gray copy of the "Label" child, named
        // "EnableLabel", is created on first use and kept as a sibling. After that the call
        // switches between the two labels.
        UIButton btn = go.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = !bDisable;

            GameObject gray = GameObjectExtension.FindCom(go, "EnableLabel");
            Transform lableTrans = go.transform.Find("Label");
            //加载变灰的label
            bool bNeedLoad = ((null == gray) && (null != go.transform.Find("Label")));
            // A copy is made only when no "EnableLabel" exists yet and a "Label" child is present.
            // The copy takes over the original's parent, local position and scale.
            if (bNeedLoad)
            {
                gray = GameObject.Instantiate(lableTrans.gameObject) as GameObject;
                gray.name = "EnableLabel";
                gray.transform.parent = lableTrans.parent;
                gray.transform.localPosition = lableTrans.localPosition;
                gray.transform.localScale = lableTrans.localScale;
            }

            string strLabel = gray.GetComponent<UILabel>().text;
            // The text is wrapped in an NGUI color tag, which the closing [-] ends.
            gray.GetComponent<UILabel>().text = "[969696]" + strLabel + "[-]";

            // The gray copy shows while disabled and the original shows while enabled.
            gray.GetComponent<UILabel>().enabled = bDisable;
            lableTrans.GetComponent<UILabel>().enabled = !bDisable;
        }
    }


    public static void DisableButton(this UIButton btn, bool bDisable)
    {
        if (btn == null)
        {
            return;
        }

        // Tints every button state and turns input off through isEnabled. A "Label" child, if
        // present, switches between white and a fixed gray color.
        GrayBtn(btn, bDisable);
        btn.isEnabled = !bDisable;
        GameObject go = btn.gameObject;
        UILabel label = GameObjectExtension.FindThenScript<UILabel>(go, "Label");
        if (label != null)
        {
            label.color = !bDisable ? Color.white : new Color(0.63f, 0.63f, 0.63f,1.0f);
        }
    }




    public static void FunctionNotOpen()
    {
        UIMsgTips.Show(ChineseCfgHelper.instance.GetString("FUNCTION_NOT_OPEN"));
    }

    public static void ShowError(string str)
    {
        // Shows a message box with an OK button and no callbacks, and logs the same text as an
        // error.
        UIMsgBox.Show(str, "!@#$%^&*()", eMsgBoxType.MB_OK, null,null);

        Debug.LogError(str);
    }

    /// <summary>
    /// 按百分比设置UIScrollView的滚动位置
    /// </summary>
    /// <param name="pView"></param>
    /// <param name="percentHorizontal">水平方向的百分比</param>
    /// <param name="percentVertical">垂直方向的百分比</param>
    public static void ScrollTo(this UIScrollView pView, float percentHorizontal, float percentVertical)
    {
        // Does nothing unless the scroll view is active. The first call sets the position without
        // updating scrollbars and the second updates them.
        if (NGUITools.GetActive(pView))
        {
            pView.SetDragAmount(percentHorizontal, percentVertical, false);
            pView.SetDragAmount(percentHorizontal, percentVertical, true);
        }
    }

    /// <summary>
    /// 将UIScrollView强制滚动到最下面
    /// </summary>
    /// <param name="pView"></param>
    public static void ResetPositionToBottom(this UIScrollView pView)
    {
        if (NGUITools.GetActive(pView))
        {
            // Bounds are invalidated first so the drag amount is applied to the current content
            // size, not a cached one.
            pView.InvalidateBounds();
            // The pivot offset of contentPivot is used as the drag amount, so the view scrolls
            // toward the side the content is pivoted on.
            Vector2 v = NGUIMath.GetPivotOffset(pView.contentPivot);
            pView.SetDragAmount(v.x, v.y, false);
            pView.SetDragAmount(v.x, v.y, true);
        }
    }


    /// <summary>
    /// 设置子节点的深度
    /// </summary>
    /// <param name="mParent"></param>
    /// <param name="nDepth"></param>
    public static void SetChildrenDepth(Transform mParent, int nDepth)
    {
        // Adds nDepth to the depth of every UIPanel and UIWidget in the subtree, this node
        // included. Example: a widget at depth 3 with nDepth 10 ends at 13, and each descendant
        // also rises by 10. A null transform does nothing.
        if (mParent == null)
        {
            return;
        }
        int nNewDepth = nDepth;
        UIPanel mPanel = mParent.GetComponent<UIPanel>();
        if (mPanel != null)
        {
            nNewDepth = mPanel.depth += nDepth;
        }

        UIWidget mWidget = mParent.GetComponent<UIWidget>();
        if (mWidget != null)
        {
            nNewDepth = mWidget.depth += nDepth;
        }

        foreach (Transform children in mParent)
        {
            // Each child gets the same increment as its parent. Depths are shifted, not
            // renumbered.
            SetChildrenDepth(children, nDepth);
        }

    }

    /// <summary>
    /// 获取所有的材质球
    /// </summary>
    /// <param name="m_owner"></param>
    public static List<Material> GetMaterialList(Transform m_owner)
    {
        // Collects the materials of skinned and plain mesh renderers under the owner. Reading
        // materials rather than sharedMaterials returns per-renderer instances, so edits to the
        // list do not touch shared assets. Default GetComponentsInChildren skips inactive objects.
        List<Material> materialList = new List<Material>();

        var smrList = m_owner.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer smr in smrList)
        {
            Material[] materialArray = smr.materials;
            for (int i = 0; i < materialArray.GetLength(0); ++i)
            {
                materialList.Add(materialArray[i]);
            }

        }

        var meshRendererList = m_owner.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer mr in meshRendererList)
        {
            Material[] materialArray = mr.materials;
            for (int i = 0; i < materialArray.GetLength(0); ++i)
            {
                materialList.Add(materialArray[i]);
            }
        }

        return materialList;
    }


    /// <summary>
    /// 使panel左右移动
    /// </summary>
    /// <param name="leftObj"></param>
    /// <param name="rightObj"></param>
    /// <param name="duration">移动动画时间</param>
    /// <param name="isTween">使用动画</param>
    public static void tweenPanel(GameObject leftObj, GameObject rightObj, float duration = 0.5f, bool isTween = true)
    {
        // Moves the right object to minus half of its collider width on local x and the left
        // object to plus half of its own. Example: a collider 800 wide targets -400 and 400.
        if (leftObj != null && rightObj != null)
        {
            BoxCollider rightCollider = rightObj.GetComponent<BoxCollider>();
            BoxCollider leftCollider = leftObj.GetComponent<BoxCollider>();
            if (isTween)
            {
                TweenPosition rightTween = rightObj.GetComponent<TweenPosition>();
                TweenPosition leftTween = leftObj.GetComponent<TweenPosition>();
                // A TweenPosition is added when one is missing. Only to.x is set, so the from
                // value and the other axes keep whatever the component already holds.
                if (rightTween == null)
                {
                    rightTween = rightObj.AddComponent<TweenPosition>();
                }
                if (leftTween == null)
                {
                    leftTween = leftObj.AddComponent<TweenPosition>();
                }


                // Both colliders are needed before either tween is configured or started.
                if (rightCollider != null && leftCollider != null)
                {
                    rightTween.to.x = -rightCollider.size.x / 2;
                    rightTween.duration = duration;

                    leftTween.to.x = leftCollider.size.x / 2;
                    leftTween.duration = duration;

                    rightTween.PlayForward();
                    leftTween.PlayForward();
                }
            }
            else
            {
                // Without tweening, positions are set directly on the collider transforms and y
                // and z become 0. Both colliders must exist on this path.
                rightCollider.transform.localPosition = new Vector3(-rightCollider.size.x / 2, 0, 0);
                leftCollider.transform.localPosition = new Vector3(leftCollider.size.x / 2, 0, 0);
            }
        }
    }

    /// <summary>
    /// 接口类型应该写死
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int IntTryParse(string str)
    {
        // Returns the parsed value, or 0 with a logged message when parsing fails. A valid "0" and
        // an invalid string therefore give the same result.
        int id;
        if (int.TryParse(str, out id))
        {
            return id;
        }

        GameDebug.LogWithFormat(GameDebug.Color.red, "invalid ID:{0}", str);

        return 0;
    }

    public static bool isNumberic(this string _string)
    {
        if (string.IsNullOrEmpty(_string))
        {
            return false;
        }

        // int.Parse throws on bad format and on overflow. So "12a" and "99999999999" both give
        // false, while " 12" gives true because surrounding whitespace is allowed.
        try
        {
            int.Parse(_string);
        }
        catch
        {
            return false;
        }

        return true;
    }

    internal static void DestroyUIRootChild(Transform transform)
    {
        // The loop stops before index 0, so the first child is kept. So are children named
        // "Camera" or "UILoginBackGound". Going backwards keeps indices valid as children are
        // removed.
        for (int i = transform.childCount - 1; i > 0; i--)
        {
            Transform transformChild = transform.GetChild(i);
            if ( !transformChild.name.Equals("Camera")
                && !transformChild.name.Equals("UILoginBackGound"))
            {
                GameObject.Destroy(transformChild.gameObject);
            }
        }
    }

    /// <summary>
    /// 取all子节点的T(ex UIPanel)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="trs"></param>
    /// <returns></returns>
    public static List<T> GetAllChildComponent<T>(Transform trs) where T : Component
    {
        // Only direct children are checked, not deeper descendants. A child without a T is
        // skipped.
        List<T> list = new List<T>();

        foreach (var child in trs)
        {
            Transform curChild = child as Transform;
            T com = curChild.GetComponent<T>();
            if (com != null)
            {
                list.Add(com);
            }
        }

        return list;
    }

    /// <summary>
    /// 删除所有的子节点
    /// </summary>
    /// <param name="trs"></param>
    public static void DeleteAllChild(this Transform trs)
    {
        // Counting upward is safe because Destroy is deferred to the end of the frame, so the
        // child count and indices do not change during the loop.
        int nLength = trs.childCount;
        for (int i = 0; i < nLength; i++)
        {
            GameObject.Destroy(trs.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 设置Sprite的spriteName
    /// </summary>
    /// <param name="uiSprite"></param>
    /// <param name="str"></param>
    /// <param name="isMake"></param>
    public static void SetSpriteName(UISprite uiSprite, string str, bool isMake = false)
    {
        // uiSprite must be non-null. MakePixelPerfect resizes the widget to the sprite's native
        // size only when isMake is set.
        uiSprite.spriteName = str;
        if (isMake)
        {
            uiSprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 配置表错误日志
    /// </summary>
    /// <param name="str"></param>
    /// <param name="isShowBox"></param>
    public static void ConfigErrorLog(string str, bool isShowBox = false)
    {
        // Logs the message with a fixed prefix at error level and, on request, also shows it in an
        // OK message box.
        GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "配置错误：{0}", str);
        if (isShowBox)
        {
            UIMsgBox.Show("配置错误：" + str, "!@#$%^&*()", eMsgBoxType.MB_OK);
        }
    }

    public static void ShowBuyTipByType(eSpecialItemId type, string content = null)
    {
        // Gold opens the VIP view when the right button is pressed, and Power sends the buy-power
        // request. Any other type shows nothing.
        switch (type)
        {
            case eSpecialItemId.Gold:
                {
                    UIMsgBox msgBox = UIMsgBox.Show(content, null, eMsgBoxType.MB_YESNO);
                    msgBox.SetRightBtnClickedDelegate(s_buyTipDlg1Func ?? (s_buyTipDlg1Func = (go) =>
                        {
                            VipLogic.Instance.ShowView(eChargeEntranceType.Tips);

                        }));

                }
                break;
            case eSpecialItemId.Power:
                {

                    UIMsgBox msgBox = UIMsgBox.Show(content, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO);
                    msgBox.SetRightBtnClickedDelegate(s_buyTipDlg2Func ?? (s_buyTipDlg2Func = (go) =>
                    {
                        NetMsg_Main.sendMainMsg(MainService.EMainServiceType.Main_Service_Buy_Power);
                    }));
                }
                break;
        }
    }

    public static bool checkEnoughByType(eSpecialItemId type, int num)
    {

        // Returns true when the player has less than num of the resource, after showing a dialog
        // that offers a way to get more. It returns false when the amount is enough or the type is
        // not handled. Example: 50 Gold with num 80 shows the dialog and returns true, and num 50
        // returns false.
        tagPlayerData playerData = NSGameData.GameData.MainRole;
        switch (type)
        {
            case eSpecialItemId.Gold:
                {
                    if (num > playerData.Gold)
                    {
                        // The dialog text comes from the CodeChinese table under a fixed id, and
                        // its right button opens the VIP view.
                        UIMsgBox msgBox = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("40").Text, null, eMsgBoxType.MB_YESNO);
                        msgBox.SetRightBtnClickedDelegate(s_checkEnoughDlg1Func ?? (s_checkEnoughDlg1Func = (go) =>
                            {
                                VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
                            }));
                        return true;
                    }
                }
                break;

            case eSpecialItemId.Coin:
                {
                    if (num > playerData.Coin)
                    {
                        UIMsgBox msgBox = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("41").Text, null, eMsgBoxType.MB_YESNO);
                        // For Coin, the right button opens the gold-point popup.
                        msgBox.SetRightBtnClickedDelegate(s_checkEnoughDlg2Func ?? (s_checkEnoughDlg2Func = (go) =>
                            {
                                UIGoldpointLogic.instance.ShowPopup(null);
                            }));
                        return true;
                    }
                }
                break;

            case eSpecialItemId.Power:
                {
                    if (playerData.Power < num)
                    {
                        // For Power, the right button sends the replenish-power request.
                        UIMsgBox msgBox = UIMsgBox.Show(CommonConst.TIPS_POWER_NOT_ENOUGH, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO);
                        msgBox.SetRightBtnClickedDelegate(s_checkEnoughDlg3Func ?? (s_checkEnoughDlg3Func = (go) =>
                        {
                            NetMsg_Main.sendMainMsg(MainService.EMainServiceType.Main_Service_Replenish_Power);
                        }));

                        return true;
                    }
                }
                break;
            default:
                break;
        }

        return false;
    }

    public static void showPrivilegeTipByType(GlobalDefine.ePrivilegeDef type)
    {
        // Each of the three privilege types shows its own text and caches its own delegate, but
        // all of them open the VIP view. Other types show nothing.
        UIMsgBox msgBox = null;
        string str = string.Empty;
        switch (type)
        {
            case GlobalDefine.ePrivilegeDef.PEAK_SPORT_RESET_CD_OPEN:
                {
                    msgBox = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("42").Text, null, eMsgBoxType.MB_YESNO);

                    msgBox.SetRightBtnClickedDelegate(m_privilegeTip1 ?? (m_privilegeTip1 = (go) =>
                    {
                        VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
                    }));
                }
                break;

            case GlobalDefine.ePrivilegeDef.ARENA_RESET_CD_OPEN:
                {
                    msgBox = UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("43").Text, null, eMsgBoxType.MB_YESNO);

                    msgBox.SetRightBtnClickedDelegate(m_privilegeTip2 ?? (m_privilegeTip2 = (go) =>
                    {
                        VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
                    }));
                }
                break;
            case GlobalDefine.ePrivilegeDef.ARENA_RESET_TIMES_OPEN:
                {
                    str = ChineseCfgHelper.instance.GetString("ARENA_BATTLETIMES_RESET");
                    msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO);

                    msgBox.SetRightBtnClickedDelegate(m_privilegeTip3 ?? (m_privilegeTip3 = (go) =>
                    {
                        VipLogic.Instance.ShowView(eChargeEntranceType.Tips);
                    }));

                }
                break;
        }

    }


    public static GameObject CreateEffectObject(int modelId,int skillId, string effectName)
    {
        string path;

        // Names containing "Common" or a "/" resolve directly under the effect prefab folder.
        // Other names go into a subfolder named after the model. Example: modelId 1001 and "hit"
        // give "Assets/Effect/Prefab/1001/hit.prefab".
        if (effectName.Contains("Common") || effectName.Contains("/"))
        {
            path = "Assets/Effect/Prefab/" + effectName + ".prefab";
        }
        else
        {
            path = "Assets/Effect/Prefab/" + modelId + "/" + effectName + ".prefab";
        }



        GameObject go = AssetManager.Instance.LoadRes(path, typeof(GameObject), false) as GameObject;


        // Unity's bool conversion turns a missing or destroyed object into null.
        if (go)
        {
            return go;
        }

        return null;
    }

    public static void SetMainRoleAnimation(this GameObject heroGo, eMainHeroState state)
    {
        // Only IDLE and WALK are mapped to animation states; any other state leaves the animator
        // as it is.
        switch (state)
        {
            case eMainHeroState.IDLE:
                PlayAnimation(heroGo, "mainstand");
                break;
            case eMainHeroState.WALK:
                PlayAnimation(heroGo, "run");
                break;
        }
    }

    public static void PlayAnimation(this GameObject go, string aniName)
    {
        if (go == null)
        {
            return;
        }

        Animator animator = go.GetComponent<Animator>();
        if (animator == null)
        {
            return;
        }
        // Layer 0 is checked first, so asking for the state that is already playing does not
        // restart it from the beginning.
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        if (!stateInfo.IsName(aniName))
        {
            animator.Play(aniName);
        }
    }

    public static GameObject GetOnClickObj()
    {
        // Casts a 3D physics ray from the main camera through the mouse position. Only objects
        // with colliders can be hit, and the nearest hit is returned.
        Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(touchRay, out hit))
        {
            return hit.collider.gameObject;
        }

        return null;
    }

    public static void MakeSprite2PrefectScale(int makeScaleSize, UISprite sprite)
    {
        if (sprite == null || makeScaleSize <= 0)
        {
            return;
        }
        // Resets to native size with free aspect, then fixes the longer side to makeScaleSize and
        // lets the other follow the aspect ratio. Example: 200x100 with size 80 becomes 80x40. A
        // non-positive size does nothing.
        sprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        sprite.MakePixelPerfect();
        UISpriteData spriteData = sprite.GetAtlasSprite();
        int width = sprite.width;
        int height = sprite.height;
        if (width >= height)
        {
            sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
            sprite.width = makeScaleSize;
        }
        else
        {
            sprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            sprite.height = makeScaleSize;
        }
    }

    public static void MakeTexture2PrefectScale(int makeScaleSize, UITexture texture)
    {
        if (texture == null || makeScaleSize <= 0)
        {
            return;
        }
        // Same scaling as MakeSprite2PrefectScale, applied to a UITexture.
        texture.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        texture.MakePixelPerfect();

        int width = texture.width;
        int height = texture.height;
        if (width >= height)
        {
            texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
            texture.width = makeScaleSize;
        }
        else
        {
            texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            texture.height = makeScaleSize;
        }
    }

    public static void GrayObject(UnityEngine.GameObject obj, bool gray)
    {
        if (null == obj)
            return;

        // Passing false skips inactive children. Sprites, textures and labels under obj, obj
        // included, are tinted magenta for gray or white for normal.
        var uiSprites = obj.GetComponentsInChildren<UISprite>(false);
        if (uiSprites != null && uiSprites.Length > 0)
        {
            foreach (var i in uiSprites)
            {
                i.color = (false == gray) ? Color.white : Color.magenta;
            }
        }

        var uiTextures = obj.GetComponentsInChildren<UITexture>(false);
        if (uiTextures != null && uiTextures.Length > 0)
        {
            foreach (var i in uiTextures)
            {
                i.color = (false == gray) ? Color.white : Color.magenta;
            }
        }

        var uiLabels = obj.GetComponentsInChildren<UILabel>(false);
        if (uiLabels != null && uiLabels.Length > 0)
        {
            foreach (var i in uiLabels)
            {
                i.color = (false == gray) ? Color.white : Color.magenta;
            }
        }
    }

    public static int GetViewLevelPriority(ViewID viewId)
    {
        // The view's config entry is dereferenced without a check, so every ViewID passed here
        // needs an entry.
        var mapCfg = PrefabMapHelper.Instance.GetCfg((int)viewId);
        return mapCfg.LevelPriority;
    }
}
