/*
 * Declares an empty class whose only member is a parameterless constructor with no body.
 */
using UnityEngine;

/*
    暂不使用
*/

public class CustonPopupItem
{
    public CustonPopupItem()
    {

    }
}
