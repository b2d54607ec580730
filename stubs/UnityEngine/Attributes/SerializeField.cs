// Stand-in for UnityEngine.SerializeField (the Unity engine is not on this machine): marks a field the engine saves.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
