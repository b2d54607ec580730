/*
 * Event keys for role attribute, skill, fight and base-info updates.
 */
using UnityEngine;

namespace RoleData
{
    public enum RoleUpdateEvent
    {
        AttrInfoUpdate,
        SkillInfoUpdate,
        FightUpdate,
    }

    public enum RoleDataUpdateEvent
    {
        BaseInfoUpdate
    }
}
