/*
 * Delegate type for click handlers that receive the clicked GameObject.
 */
using UnityEngine;


public delegate void ClickFuncDelegate(GameObject obj);
