/*
 * Pmd message event ids, with PmdMsgUpdate at 0.
 */
using UnityEngine;

public enum PmdMsgEvent
{
    PmdMsgUpdate = 0

}
