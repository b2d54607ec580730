/*
 * Base for model views that remembers a mediator index and releases it: DestoryMVVMItems passes
 * that index to WelrovoUIManager.UnregisterAllMVVMItems, and subclasses may override Validate and
 * OnhpClick.
 */
using FRP;
using UnityEngine;
using Common.Events;


/// <summary>
/// ui.text、ui.value等等model view 的父typeE
/// </summary>
public class BaseModelView
{
    int _mediatorIndex;
    protected int mediatorIndex
    {
        set { _mediatorIndex = value; }
        get { return _mediatorIndex; }
    }

    protected virtual void Validate()
    {
    }

    public void DestoryMVVMItems()
    {
        // 0 is the field's default, so a view never given an index skips the unregister call.
        if (_mediatorIndex == 0)
            return;

        WelrovoUIManager.Instance().UnregisterAllMVVMItems(_mediatorIndex);
    }
	
	/// <summary>
	/// onprofessionClick等方法声明成virtual，基类可以统一做处理。
	/// </summary>
	/// <param name="obj"></param>
	public virtual  void OnhpClick(object obj)
    {
        ModelProxy proxy = (ModelProxy)obj;
        ValueItem valueItem = (ValueItem)(proxy.welrovoData);
    }
}
