/*
 * Runs registered resource checks one per step after startup. Each ResourceChecker instance adds
 * its check to a shared static list when constructed, and Check walks that list in insertion order
 * through a UI-thread loop, counting each finished check.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using MultiTasks;

namespace Common
{
	public abstract class ResourceChecker {
		public abstract void check();
		public ResourceChecker() {
			// Registration happens in the constructor, so checks run in the order their instances
			// were created.
			AutoCheckResource.AddResourceChecker(() => check());
		}
	}

	public static class AutoCheckResource {
		static LinkedList<Action> checkers =  new LinkedList<Action>();
		public static void Check() {
			CollectResourceChecker.Collect();
			var progress = 0;
			var current = checkers.First;

			if (current!= null) {
				// One checker runs per loop step, with exceptions handled by SafeRun. Returning
				// true once progress reaches the list's count ends the loop; an empty list never
				// starts it.
				Func<bool> loopTask = () => {
					if( current != null ) {
						var action = current.Value;
						current = current.Next;
						GameUtil.SafeRun(action);
						progress++;
					}
					return progress >= checkers.Count;
				};
				
				AsynUITask.RunLoop(loopTask, onfinished: delegate { });
			}

		}

		public static void AddResourceChecker(Action resChecker) {
			checkers.AddLast(resChecker);
		}
	}

	public class CollectResourceChecker {
		private CollectResourceChecker() {
		}

		public static void Collect() {
			new CollectResourceChecker();
		}
	}
}
