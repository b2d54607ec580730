using Assets.Script.NetMsg;
using groupproto;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Chat and guild rules: how much the chat input takes, and which guild posts hold the
    /// manager functions.
    /// </summary>
    public class SocialTests
    {
        [Fact]
        public void ChatInputTakesCharactersUntilTheTextWeighs130AndNeverFormatMarks()
        {
            // InputHandler is internal to the game: the chat screen hands its ValidateInput to
            // the input field, and so does this test.
            System.Type type = typeof(VipMgr).Assembly.GetType("InputHandler");
            var validate = (System.Func<string, int, char, char>)System.Delegate.CreateDelegate(
                typeof(System.Func<string, int, char, char>), type.GetProperty("Instance").GetValue(null), type.GetMethod("ValidateInput"));

            Assert.Equal('a', validate(new string('x', 130), 130, 'a'));
            Assert.Equal('\0', validate(new string('x', 131), 131, 'a'));
            // Characters above 127 weigh two: 65 of them fill the limit, 66 pass it.
            Assert.Equal('a', validate(new string('\u4e2d', 65), 65, 'a'));
            Assert.Equal('\0', validate(new string('\u4e2d', 66), 66, 'a'));
            // Format marks U+2000..U+200F are refused even in an empty input.
            Assert.Equal('\0', validate(string.Empty, 0, '\u200B'));
            Assert.Equal('\u2010', validate(string.Empty, 0, '\u2010'));
        }

        [Fact]
        public void OnlyThePostsListedInTheGuildTableHoldManagerFunctions()
        {
            NetMsg_Config.ServerConfigDic["GroupBaseConfigCfg.csv"] =
                "key,Remarks,cfgId,groupValidateTypeInfo,groupApplyLevelLimit,managerFunPost,groupEmailCoolingTime\r\n" +
                "1,,1,1_open;2_check,\"10,20,30\",\"1,2\",600\r\n";
            GroupBaseCfgHelper helper = GroupBaseCfgHelper.instance;
            helper.ReLoad();

            Assert.True(helper.HasManagerFunc(GroupPost.LEADER));
            Assert.True(helper.HasManagerFunc(GroupPost.ASSISTANT_LEADER));
            Assert.False(helper.HasManagerFunc(GroupPost.OFFICEHOLDER));
            // The apply-level choices wrap at both ends.
            Assert.Equal("10", helper.GetNextLevel("30", true));
            Assert.Equal("30", helper.GetNextLevel("10", false));
        }
    }
}
