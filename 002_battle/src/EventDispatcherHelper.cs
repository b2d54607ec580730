/*
 * Defers actions to Unity's Update loop: AddTask enqueues them, each frame runs at most one, and
 * the object survives scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class EventDispatcherHelper : MonoBehaviour {
	public Queue<Action> todo_queue = new Queue<Action>();

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if(this.todo_queue.Count > 0)
			this.todo_queue.Dequeue()();
	}

	public void AddTask(Action ac)
	{
		this.todo_queue.Enqueue(ac);
	}
}
