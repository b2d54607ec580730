/*
 * Static registry that pairs AI actors with behaviour lists by index. Add appends one of each and
 * the getters read them back. GetActor finds a stored actor by its UID value, and
 * GetBehaviourTipList turns each behaviour list into one text label. Every caller shares these two
 * static lists.
 */
using System;
using System.Collections.Generic;

namespace Welrovo.AI
{
    public class Task
    {
        /// <summary>
        /// mActors[i] belongs with mBehaviours[i]; that pairing holds only while both lists grow
        /// through Add.
        /// </summary>
        public static List<Actor> mActors = new List<Actor>();
        public static List<BehaviourList> mBehaviours = new List<BehaviourList>();

        public static bool Add(Actor actor, BehaviourList behaviour)
        {
            mActors.Add(actor);
            mBehaviours.Add(behaviour);
            return true;
        }

        public static List<string> GetBehaviourTipList()
        {
            List<string> retList = new List<string>();
            for (int i = 0; i < mBehaviours.Count; i++)
            {
                string x = "";
                // Walks the actions from last to first, so labels come out reversed: for
                // [MoveToPos, SpellSkill] the string is the skill name followed by the MoveToPos
                // label.
                for (int j = mBehaviours[i].GetList.Count - 1; j >= 0; j--)
                {
                    // Other behaviour types add nothing, so a list with none of these three types
                    // gives an empty string.
                    if (mBehaviours[i].GetList[j].mType == AI.Action.BehaviourType.SpellSkill)
                    {
                        x += mBehaviours[i].GetList[j].mSkill.GetProp().Name;
                    }
                    else if (mBehaviours[i].GetList[j].mType == AI.Action.BehaviourType.MoveToTarget)
                    {
                        x += "移动到目标";
                    }
                    else if (mBehaviours[i].GetList[j].mType == AI.Action.BehaviourType.MoveToPos)
                    {
                        x += "移动到位置";
                    }
                }

                // One string per behaviour list, so retList[i] matches mBehaviours[i].
                retList.Add(x);
            }

            return retList;
        }

        public static List<Actor> GetActorList()
        {
            // Returns the shared list itself, so changes made through it change the registry.
            return mActors;
        }

        public static Actor GetActor(Actor actor)
        {
            if (actor == null)
            {
                return null;
            }

            int count = mActors.Count;
            for (int i = 0; i < count; i++)
            {
                if (mActors[i] == null)
                {
                    continue;
                }

                String uid = null, uid2 = null;
                mActors[i].GetValue("UID", ref uid);
                actor.GetValue("UID", ref uid2);
                // string.CompareTo is culture-sensitive and is nonzero when uid2 is null, so an
                // argument without a UID never matches; entries with a null UID are skipped, and
                // the first match in list order wins.
                if ((uid != null) && (uid.CompareTo(uid2) == 0))
                {
                    return mActors[i];
                }
            }
            return null;
        }

        public static List<BehaviourList> GetBehaviours()
        {
            return mBehaviours;
        }

        public static void SetBehaviours(List<BehaviourList> behaviours)
        {
            // Replaces only the behaviour list while mActors keeps its entries, so index pairing
            // then depends on the new list's order.
            mBehaviours = behaviours;
        }

        public static int GetBehavioursCount()
        {
            return mBehaviours.Count;
        }

        public static BehaviourList GetBehaviours(int idx)
        {
            // idx must be below GetBehavioursCount(), or the List indexer throws
            // ArgumentOutOfRangeException.
            return mBehaviours[idx];
        }

        public static List<Action> getActionList(int idx)
        {
            return mBehaviours[idx].GetList;
        }

        public static Action getActions(int idx, int i)
        {
            return mBehaviours[idx].GetList[i];
        }

        //创建任务将A随机移动到x,y,z
        public static Task CreatTaskOfAtoXYZ() { return null; }
        //创建任务将A范围内释放技能5
        public static Task CreatTaskOfAUseSkill5() { return null; }
        //创建任务将B随机移动到x,y,z
        public static Task CreatTaskOfBtoXYZ(float x,float y,float z) { return null; }
        //创建任务将B动到目标A 范围内释放技能6
        public static Task CreatTaskOfBtoAUseSkill6() { return null; }
        //创建任务将B随机移动到x,y,z
        public static Task CreatTaskOfCtoXYZ() { return null; }
        //创建任务将C移动到目标A 范围内释放技能7
        public static Task CreatTaskOfCtoAUseSkill7() { return null; }
    }
}
