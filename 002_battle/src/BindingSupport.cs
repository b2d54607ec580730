/*
 * Interface exposing a resource's custom tags and bind name, plus constant key strings that name
 * those two values.
 */
using UnityEngine;
using UnityEngine.UI;
using EvleTra;

/// <summary>
/// 仅用来记录一些资源
/// </summary>
public interface BindingSupport
{
    string CustomTags
    {
        get;
    }

    string BindName
    {
        get;
    }
}

public static class BindingSupportTagNames
{
    public const string UserTags = "UserTags";
    public const string BindingName = "BindingName";
}
