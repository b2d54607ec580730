/*
 * Group skill kinds numbered explicitly from 1: attack, defense and general.
 */
using UnityEngine;

public enum GroupSkillType
{
    ATTACK = 1,
    DEFENSE = 2,
    GENERAL = 3,
}
