/*
 * Holds one row of the copy_chapter_reward table behind read-only accessors, converting raw values
 * as they are read. fullCall is cast to SliderFullCall, needSummon and showSlider are true only
 * when they equal 1, and mapIds is a comma-separated string parsed into a new list on each access.
 * CopyChapterRewardCfgHelper reloads the table from the path stored in ConfigMgr.
 */
using System.Collections.Generic;

namespace config
{

    /// <summary>
    /// copy_chapter_reward
    /// Row 对应csv表的一行数据
    /// </summary>
	public class CopyChapterRewardCfg
	{
		private int cfgId;
        private int nexCfgId;
        private string icon;
        private string iconDesc;
        private int showSlider;
        private int needSummon;
        private int modelId;
        private string signName;
        private string mapIds;
        private int totalNum;
        private int fullCall;

        /// <summary>
        /// Each access parses again and returns a fresh list; empty segments are skipped, so
        /// "101,,102," gives [101, 102], while a non-numeric segment makes int.Parse throw
        /// FormatException.
        /// </summary>
        public List<int> MapIds
        {
            get
            {
                List<int> list = new List<int>();
                var split = mapIds.Split(',');
                for (int i = 0; i < split.Length; i++)
                {
                    if (!string.IsNullOrEmpty(split[i]))
                    {
                        list.Add(int.Parse(split[i]));
                    }
                }
                return list;
            }
        }

        public int TotalNum
        {
            get
            {
                return totalNum;
            }
        }

        /// <summary>
        /// Any stored integer is cast to SliderFullCall unchecked; a value with no named member
        /// still comes back as that number.
        /// </summary>
        public SliderFullCall FullCall
        {
            get
            {
                return (SliderFullCall)fullCall;
            }
        }

        public string SignName
        {
            get
            {
                return signName;
            }
        }

        public string IconDesc
        {
            get
            {
                return iconDesc;
            }
        }

        /// <summary>
        /// Only a stored 1 counts as true; 0, 2 or any other value reads as false.
        /// </summary>
        public bool NeedSummon
        {
            get
            {
                return needSummon == 1;
            }
        }

        public int ModelId
        {
            get
            {
                return modelId;
            }
        }

        public int CfgId
		{
			get
			{
				return cfgId;
			}
		}

        public int NexCfgId
        {
            get
            {
                return nexCfgId;
            }
        }

        public string Icon
        {
            get
            {
                return icon;
            }
        }

        public bool ShowSlider
        {
            get
            {
                return showSlider == 1;
            }
        }
    }

    /// <summary>
    /// copy_chapter_reward
    /// Helper 管理配置表，初始化，索引，查询等工作
    /// </summary>
    public class CopyChapterRewardCfgHelper : ICfgHelper<CopyChapterRewardCfgHelper, CopyChapterRewardCfg>
    {
        /// <summary>
        /// Reloading goes through LoadByPath with the copy_chapter_reward path held by
        /// ConfigMgr.instance.
        /// </summary>
        public override void ReLoad()
        {
            LoadByPath(ConfigMgr.instance.m_CopyChapterReward);
        }
    }
}
