/*
 * Runs the delegate through GameUtil.SafeRun when constructed.
 */
using System;


namespace StaticInitialization {
	public sealed class StaticDelegateRunner {
        public StaticDelegateRunner (Action act){
            GameUtil.SafeRun(act);
        }
    }
}
