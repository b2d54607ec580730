// Stand-in for NGUI's UIFont (the NGUI plug-in is not on this machine): a bitmap font asset that labels
// refer to. Its glyph data is not on this machine; NGUIText measures with fixed metrics.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
