using System;
using System.IO;
using Assets.Script.NetMsg;
using groupproto;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The configuration tables as the game reads them: an ICfgHelper loads its CSV through
    /// CfgCsvHelper, where a table the server pushed (NetMsg_Config.ServerConfigDic, keyed by the
    /// file name) stands before the packaged one, and answers by key and by list.
    /// </summary>
    [Collection("ConfigTables")]
    public class ConfigTests
    {
        /// <summary>The packaged text table, as the client ships it under Assets/.</summary>
        static string PackagedTable(string bundlePath)
        {
            return File.ReadAllText(Path.Combine(UnityEngine.Application.dataPath, "StreamingAssets", bundlePath));
        }

        [Fact]
        public void CodeChineseTableAnswersTimeTextsByKeyAndList()
        {
            NetMsg_Config.ServerConfigDic["CodeChinese.csv"] = PackagedTable("assets/config/codechinese/codechinese.csv");

            CodeChineseCfg days = CodeChineseHelper.instance.GetCfg("172");
            Assert.Equal(" days later", days.Text);
            Assert.Equal("3" + days.Text, TimeUtil.GetFutureTimeDesc(TimeSpan.FromDays(3)));
            Assert.Equal(CodeChineseHelper.instance.GetCfg("175").Text, TimeUtil.GetFutureTimeDesc(TimeSpan.Zero));
            int rows = PackagedTable("assets/config/codechinese/codechinese.csv").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length - 1;
            Assert.Equal(rows, CodeChineseHelper.instance.GetAllCfg().Count);
            Assert.True(CodeChineseHelper.instance.ContainsKey("1"));
        }

        [Fact]
        public void MissingKeyGivesNull()
        {
            NetMsg_Config.ServerConfigDic["CodeChinese.csv"] = PackagedTable("assets/config/codechinese/codechinese.csv");

            Assert.Null(CodeChineseHelper.instance.GetCfg("999999"));
            Assert.Null(CodeChineseHelper.instance.GetCfg(null));
            Assert.False(CodeChineseHelper.instance.ContainsKey("999999"));
        }

        [Fact]
        public void GuildFunctionRulesSkipDuplicateRowAndKeepMalformedCellDefault()
        {
            NetMsg_Config.ServerConfigDic["FunctionCfg.csv"] =
                "key,Remarks,index,functionType,postList,needGroupLevel\r\n" +
                "1,transfer leader,1,1,1,1\r\n" +
                "2,nominate assistant,2,2,\"1,2\",2\r\n" +
                "2,same key again,2,2,4,9\r\n" +
                "3,level not a number,3,3,\"1,2,3\",abc\r\n";

            // The helper is made afresh, as in a new process, so it reads the table above.
            System.Reflection.FieldInfo made = typeof(ICfgHelper<GroupFunctionCfgHelper, GroupFunctionCfg>)
                .GetField("m_Instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            made.SetValue(null, null);
            GroupFunctionCfgHelper functions = GroupFunctionCfgHelper.instance;

            // The second row keyed "2" throws on Add and is skipped: the first one stays.
            Assert.Equal(3, functions.GetAllCfg().Count);
            Assert.Equal(2, functions.getByKey(2).NeedGroupLevel);
            Assert.Equal("1,2", functions.getByKey(2).PostList);
            // A cell that does not parse leaves its field at the default; the row still loads.
            Assert.Equal(0, functions.getByKey(3).NeedGroupLevel);

            Assert.True(functions.HasFuncPower(GroupPost.ASSISTANT_LEADER, 2));
            Assert.False(functions.HasFuncPower(GroupPost.MEMBER, 2));
            Assert.False(functions.HasFuncPower(GroupPost.ASSISTANT_LEADER, 1));
            // No row for the function: open by default.
            Assert.True(functions.HasFuncPower(GroupPost.MEMBER, 42));
            NetMsg_Config.ServerConfigDic.Remove("FunctionCfg.csv");
            made.SetValue(null, null);
        }
    }
}
