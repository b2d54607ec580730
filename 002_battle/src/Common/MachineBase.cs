/*
 * Abstract base whose constructor calls the virtual OnConstructing hook, so a subclass override
 * runs before that subclass's own constructor body.
 */
using UnityEngine;
using System;

namespace Common
{
    public abstract class MachineBase
    {
        protected static Action OnDictionaryCreated;

        protected MachineBase()
        {
            OnConstructing();
        }

        static MachineBase()
        {
        }

        protected virtual void OnConstructing() { }
        protected virtual void WhenConstructed() { }
    }
}
