// Stand-in for NGUI's UIWidgetContainer (the NGUI plug-in is not on this machine): the common base of NGUI's
// containers and controls (grids, tables, buttons, toggles, ...).
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
