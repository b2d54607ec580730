/*
 * Creates and caches the tab views of the open group-secret main view. A view-type config chooses
 * the class and prefab, and the class is built by reflection. Instances stay cached by class name
 * until ClearViewDict empties the dictionary.
 */
using System.Collections.Generic;
using System.Reflection;

using Object = UnityEngine.Object;

public class GroupSecretViewFactory
{
    private static GroupSecretViewFactory _instance;
    private Dictionary<string, IGroupSecretTagView> viewDict = new Dictionary<string, IGroupSecretTagView>();

    private GroupSecretViewFactory()
    {
    }

    public static GroupSecretViewFactory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GroupSecretViewFactory();
            }

            return _instance;
        }
    }

    public void ClearViewDict()
    {
        this.viewDict.Clear();
    }

    public IGroupSecretTagView GetView(GroupSecretViewType viewType)
    {
        // Returns null when the main view is not open, since the prefab comes from it.
        GroupSecretMainView mainView = GameFramework.UIManager.Instance.GetView(ViewID.UI_GroupSecretMain) as GroupSecretMainView;
        if (mainView == null)
        {
            return null;
        }

        GroupSecretViewTypeCfg viewTypeCfg = ICfgHelper<GroupSecretViewTypeCfgHelper, GroupSecretViewTypeCfg>.instance.GetCfgMatchType((int) viewType);
        // The cache key is the class name, so view types whose configs share a class name reuse
        // one instance.
        if (viewDict.ContainsKey(viewTypeCfg.ClassName))
        {
            return viewDict[viewTypeCfg.ClassName];
        }

        UnityEngine.GameObject prefabObj = mainView.GetPrefab(viewTypeCfg.PrefabName);
        if (prefabObj == null)
        {
            return null;
        }

        Assembly asm = Assembly.GetExecutingAssembly();
        // The class is found by name ignoring case and constructed with the prefab as its single
        // argument.
        var iGroupSecretTagView = asm.CreateInstance(viewTypeCfg.ClassName, true, BindingFlags.Default, null, new Object[1] {prefabObj}, null, null) as IGroupSecretTagView;
        viewDict.Add(viewTypeCfg.ClassName, iGroupSecretTagView);
        return iGroupSecretTagView;
    }
}
