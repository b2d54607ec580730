/*
 * Offers static registration and triggering of handlers keyed by an event-type string, with one
 * overload taking no arguments and one carrying four typed arguments, plus an instance method for
 * removing listeners.
 */
using UnityEngine;
using System;
using GameFramework;

namespace GameFramework {
    public class EventDispatcher {
        public EventDispatcher() {
        }

        public static void AddEventListener(string EventType, Action handler) {
        }

        public static void AddEventListener<T, U, V, W>(string EventType, Action<T, U, V, W> handler) {
        }

        public static void TriggerEvent(string EventType) {
        }

        public static void TriggerEvent<T, U, V, W>(string EventType, T arg1, U arg2, V arg3, W arg4) {
        }

        public void RemoveEventListener() {
        }
    }
}
