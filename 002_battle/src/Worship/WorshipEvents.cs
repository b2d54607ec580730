/*
 * Single event key signalling that statue data has been updated.
 */
using System.Runtime.CompilerServices;
using UIMainView;
using UnityEngine;

namespace Worship
{
    public enum WorshipEvents
    {
        StatueUpdate
    }
}
