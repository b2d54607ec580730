/*
 * Runs a stored action immediately and then every second until the component is disabled, which
 * cancels the repetition.
 */
using System;
using UnityEngine;

public class GroupSecretTips : MonoBehaviour {
    private Action anAction;
	private string CDFunc = "DoUserDefineAction";

    public void InfiniteCD(Action ShowTipsAction) {
        anAction = ShowTipsAction;
        InvokeRepeating(CDFunc, 0f, 1f);
    }

    private void DoUserDefineAction() {
        anAction();
    }

    private void OnDisable() {
        CancelInvoke(CDFunc);
    }
}
