using System.Collections.Generic;

/// <summary>
/// Keeps the MVVM items (bound ui.text, ui.value ...) of each model view under its mediator index,
/// so a view can drop all of its bindings at once.
/// </summary>
public class WelrovoUIManager
{
    private static WelrovoUIManager _instance;

    public static WelrovoUIManager Instance()
    {
        if (_instance == null)
        {
            _instance = new WelrovoUIManager();
        }
        return _instance;
    }

    private readonly Dictionary<int, List<ModelProxy>> mvvmItems = new Dictionary<int, List<ModelProxy>>();

    /// <summary>Drops every item held under the mediator index; an unknown index does nothing.</summary>
    public void UnregisterAllMVVMItems(int mediatorIndex)
    {
        mvvmItems.Remove(mediatorIndex);
    }
}
