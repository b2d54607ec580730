/*
 * MonoBehaviour base that queues mediator ids as they are added and, when Unity destroys it,
 * dequeues each and unregisters it from NotificationCenter.localInstance in the order added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaseUIComponent : MonoBehaviour
{
    private Queue<int> mediatiors = new Queue<int>();

    public virtual void AddMediator(int mediator)
    {
        mediatiors.Enqueue(mediator);
    }


    protected virtual void OnDestroy()
    {
        int mediator;
        while (mediatiors.Count > 0)
        {
            mediator = mediatiors.Dequeue();
            NotificationCenter.localInstance.Unregister(mediator);
        }
    }
}
