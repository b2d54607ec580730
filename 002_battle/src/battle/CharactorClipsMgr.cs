/*
 * Maps a character id to a list of animation clip names read from a JSON config asset. The
 * constructor builds modelMapping from the clip config helper, so an id can be redirected to the
 * key stored in orignPrefabWithAnimation. GetById loads the JSON on first use, applies that
 * redirect and converts the matching entry into a List<string>.
 */
using System.Collections.Generic;
using LitJson;

namespace battle
{
    /// <summary>
    /// 角色资源管理器
    /// </summary>
    public  class CharactorClipsMgr
    {
        /// <summary>
        /// The instance is built during static initialization, so the clip config helper must be
        /// able to answer GetAllKey before Instance is first touched.
        /// </summary>
        private static readonly CharactorClipsMgr instance = new CharactorClipsMgr();

        public static CharactorClipsMgr Instance
        {
            get { return instance; }
        }
        public CharactorClipsMgr() {
            modelMapping = new Dictionary<string, string>();
            List<string> keys = ICfgHelper<CharactorClipsCfgHelper, CharactorClipsCfg>.instance.GetAllKey();
            for (int i = 0; i < keys.Count; i++)
            {
                // Dictionary.Add throws ArgumentException if GetAllKey returns the same key twice.
                modelMapping.Add(keys[i], ICfgHelper<CharactorClipsCfgHelper, CharactorClipsCfg>.instance.GetCfg(keys[i]).orignPrefabWithAnimation);
            }
        }
       
        private JsonData data;
        private Dictionary<string,string> modelMapping;
        /// <summary>
        /// 加载数据表
        /// </summary>
        public JsonData initData()
        {
            // Returns null when the asset can't be loaded; data then stays null, so the next
            // GetById tries the load again.
            UnityEngine.TextAsset json = AssetManager.Instance.LoadRes(ConfigMgr.instance.m_charatorClips, typeof(UnityEngine.TextAsset), false) as UnityEngine.TextAsset;
            if (!json)
            {
                return null;
            }
            JsonData data = JsonMapper.ToObject(json.text);
            return data;
        }

        /// <summary>
        /// 根据英雄ID获取动画文件
        /// </summary>
        public List<string> GetById(string charatorID)
        { 
            if (data == null)
            {
                data = initData();
            }
            string targetId = charatorID;
            // A null data, a missing entry or a failed conversion is logged and produces an empty
            // list instead of an exception reaching the caller.
            try
            {
                if (modelMapping.ContainsKey(charatorID))
                {
                    targetId = modelMapping[charatorID];
                }                
                string values = data[targetId].ToJson();
                List<string> list = JsonMapper.ToObject<List<string>>(values);
                return list;
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogError("CharactorClipsMgr[GetById] not found: targetId=" + targetId+" error:"+e.ToString());
            }
            return new List<string>();
        }
    }
}
