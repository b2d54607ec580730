/*
 * Declares a callback with no arguments and the actions taken when the slider fills: none, summon
 * or star upgrade.
 */
using UnityEngine;

public delegate void OnEndCallback();

public enum SliderFullCall
{
	None = 0,
	Summon = 1,	//血量条满后召唤
	StarUpgrade,	//血量条满后升星
}
