/*
 * Reference-counted status flags for a unit. Each AddStatus records a RoleStatus with a fresh id
 * and optional parameter, raises that status's count, and returns a delegate that undoes exactly
 * that one addition. A status holds while its count is above zero, so overlapping sources such as
 * two stuns keep it active until both are removed. The Is* helpers are named queries over
 * IsContainStatus, and GetStatusList exposes the records so their parameters can be read.
 */
using System;
using System.Collections.Generic;

namespace battle
{
    public class RoleStatus
    {
        private string _id;
        private RoleStatusEnum _status;
        private System.Object _param;

        public static RoleStatus Create(RoleStatusEnum status,System.Object param)
        {
            var roleStatus = new RoleStatus();
            // The id is stored but not exposed; records are matched by reference elsewhere, not by
            // id.
            var _id = BattleIdGenBL.Instance.newStatusId(String.Empty);
            roleStatus._id = _id;
            roleStatus._status = status;
            roleStatus._param = param;
            return roleStatus;
        }

        public RoleStatusEnum Status
        {
            get { return _status; }
        }

        public System.Object Param
        {
            get { return _param; }
        }
    }

    public class RoleStatusControl
    {
        private List<RoleStatus> _statusList;
        private Dictionary<RoleStatusEnum, int /* 参考次数 */> _statusMap;


        public RoleStatusControl()
        {
            _statusList = new List<RoleStatus>();
            _statusMap = new Dictionary<RoleStatusEnum, int>();
        }


        public Action AddStatus(RoleStatusEnum status)
        {
            return AddStatus(status, null);
        }

        public Action AddStatus(RoleStatusEnum status, System.Object param)
        {
            var _status = RoleStatus.Create(status, param);
            _statusList.Add(_status);

            // A status is added to the map on first use and left there at zero afterwards, which
            // IsContainStatus treats as absent.
            if (!_statusMap.ContainsKey(status))
            {
                _statusMap.Add(status, 0);
            }

            _statusMap[status] = _statusMap[status] + 1;

            // The remover is idempotent: the Contains check makes a second call do nothing. Adding
            // DIZZY twice gives a count of 2; one remover drops it to 1 and the unit stays dizzy,
            // and the other drops it to 0.
            return delegate()
            {
                if (!_statusList.Contains(_status))
                {
                    return;
                }
                _statusList.Remove(_status);
                _statusMap[status] = _statusMap[status] - 1;
            };
        }

        public bool IsContainStatus(RoleStatusEnum status)
        {
            // Handles both a status never added and one whose count fell back to zero.
            return _statusMap.ContainsKey(status) && _statusMap[status] > 0;
        }

        public List<RoleStatus> GetStatusList(RoleStatusEnum status)
        {
            // Builds a new list on each call, in insertion order, so callers may change it without
            // affecting the stored records.
            var list = new List<RoleStatus>();
            for (int i = 0; i < _statusList.Count; i++)
            {
                if (_statusList[i].Status == status)
                {
                    list.Add(_statusList[i]);
                }
            }

            return list;
        }

        public bool IsInvincible()
        {
            return IsContainStatus(RoleStatusEnum.INVINCIBLE);
        }

        public bool IsDizzy()
        {
            return IsContainStatus(RoleStatusEnum.DIZZY);
        }

        public bool IsSilence()
        {
            return IsContainStatus(RoleStatusEnum.SILENCE);
        }

        public bool IsShield()
        {
            return IsContainStatus(RoleStatusEnum.SHIELD);
        }

        public bool IsLaughed()
        {
            return IsContainStatus(RoleStatusEnum.LAUGHED);
        }

        public bool IsPuzzle()
        {
            return IsContainStatus(RoleStatusEnum.PUZZLE);
        }

        public bool IsHardStraight()
        {
            return IsContainStatus(RoleStatusEnum.HARDSTRAIGHT);
        }

        public bool IsVampire()
        {
            return IsContainStatus(RoleStatusEnum.VAMPIRE);
        }

        public bool IsSolid()
        {
            return IsContainStatus(RoleStatusEnum.SOLID);
        }

        public bool IsGroupImmune()
        {
            if (this.IsContainStatus(RoleStatusEnum.GROUP_IMMUNE))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 物理攻击免疫
        /// </summary>
        /// <returns>是否物理攻击免疫</returns>
        public bool IsImmunepa()
        {
            return IsContainStatus(RoleStatusEnum.IMMUNEPA);
        }

        /// <summary>
        /// 魔法攻击免疫
        /// </summary>
        /// <returns>是否魔法攻击免疫</returns>
        public bool IsImmunema()
        {
            return IsContainStatus(RoleStatusEnum.IMMUNEMA);
        }
    }
}
