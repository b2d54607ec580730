/*
 * Supplies two enumerations of icon paths, one to hide and one to show.
 */
using System.Collections.Generic;

public interface IHideIconData
{
    IEnumerable<string> hideIconPathList { get; }
    IEnumerable<string> showIconPathList { get; }
}
