using UnityEngine;

namespace battle
{
    public class SkillEffectEnum
    {
        #region 枚举

        #region 飞行模式

        /// <summary>
        /// 飞行模式
        /// </summary>
        public enum FlyType
        {
            /// <summary>
            /// 直线飞行
            /// </summary>
            StraightLine = 0,
            /// <summary>
            /// 抛物线
            /// </summary>
            Parabola = 1,
            /// <summary>
            /// 链式
            /// </summary>
            Link = 2,
            /// <summary>
            /// 穿透
            /// </summary>
            PassThrough = 3,
            /// <summary>
            /// 曲线
            /// </summary>
            Curve = 4,
            /// <summary>
            /// 倒计时缩短取值面积(配合p值)
            /// </summary>
            CountDown = 5,
        }

        #endregion

        #region 释放方式

        /// <summary>
        /// 释放方式
        /// </summary>
        public enum ReleaseType
        {
            Normal = 0,
            Chant = 1,//吟唱
            Guide = 2,//引导
        }

        #endregion

        #region 飞行子弹类型(含辅助)

        /// <summary>
        /// 飞行子弹分类
        /// </summary>
        public enum eBulletType
        {
            ATTACK = 0,
            ASSIST,
        }

        #endregion

        #region 技能类型

        /// <summary>
        /// 技能类型
        /// </summary>
        public enum eUnitSkillType
        {
            /// <summary>
            /// 普通
            /// </summary>
            Normal = 0,
            /// <summary>
            /// 团队
            /// </summary>
            UniqueSkill = 1,
            /// <summary>
            /// 被动
            /// </summary>
            AutoSkill = 2,
            /// <summary>
            ///  魔法
            /// </summary>
            Magic = 3,
        }

        #endregion

        #endregion

    }
}
