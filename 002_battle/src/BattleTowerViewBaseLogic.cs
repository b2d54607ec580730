/*
 * Contract for battle tower views that receive a logic error with its request type, code and
 * message.
 */
using UnityEngine;
using BattleTowerServer;
using EvleTra;

public interface BattleTowerViewBaseLogic {
	void HandleLogicError(ERequestType ty, int code, string msg);
}
