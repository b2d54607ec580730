using GameFramework;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// An NGUI screen used as a player uses it: the plot editor's dynamic text editor, opened as
    /// UIPlotEditData opens it (its prefab loaded through AssetManager and added under the editor's
    /// table), takes a count typed into "TextSize/Input" and, on a click of "TextSize/CreateButton",
    /// adds one titled text row a number.
    /// </summary>
    public class NguiTests
    {
        const string EditorPrefab = "Assets/PlotEdit/DynamicTextEditor.prefab";
        const string RowPrefab = "Assets/PlotEdit/Part_TextInfo.prefab";
        // Both scripts are internal to the game.
        static readonly System.Type EditorView = typeof(AssetManager).Assembly.GetType("DynamicTextView", true);
        static readonly System.Type RowView = typeof(AssetManager).Assembly.GetType("PartTextInfo", true);

        static T Control<T>(GameObject prefab, string path) where T : Component
        {
            return prefab.transform.Find(path).gameObject.AddComponent<T>();
        }

        /// <summary>The controls the two prefabs hold (the bundles carry only blank objects).</summary>
        static void FillPrefabs()
        {
            GameObject editor = AssetManager.Instance.LoadRes(EditorPrefab, typeof(GameObject), true) as GameObject;
            if (editor.GetComponent(EditorView) == null)
            {
                foreach (string input in new[] { "DynamicFont/Font", "DynamicFont/FontSize/Input", "DynamicFont/FontColor/Input",
                    "PerSecondChar/Input", "PerCharEffectTime/Input", "NextDelayTime/Input", "TextSize/Input",
                    "Delete/Input", "Padding/Input", "ContinueTime/Input" })
                {
                    Control<UIInput>(editor, input);
                }
                Control<UIButton>(editor, "TextSize/CreateButton");
                Control<UIButton>(editor, "Delete/DeleteButton");
                Control<UIScrollView>(editor, "TextInfoList");
                Control<UITable>(editor, "TextInfoList/Table");
                Control<UIToggle>(editor, "FastShow/CheckBox");
                editor.AddComponent(EditorView);
            }

            GameObject row = AssetManager.Instance.LoadRes(RowPrefab, typeof(GameObject), true) as GameObject;
            if (row.transform.Find("Title").GetComponent<UILabel>() == null)
            {
                Control<UILabel>(row, "Title");
                Control<UIPopupList>(row, "FontDirection/PopupList");
                Control<UILabel>(row, "FontDirection/PopupList/Label");
                foreach (string input in new[] { "Pos/X/Input", "Pos/Y/Input", "Pos/Z/Input", "Label/Input" })
                {
                    Control<UIInput>(row, input);
                }
            }
        }

        [Fact]
        public void CreateButtonAddsTitledRowsUpToTheTypedCount()
        {
            FrameLoop.Reset();
            if (!AssetManager.Instance)
            {
                AppFacade.Instance.AddManager<AssetManager>("AssetManager");
            }
            FillPrefabs();

            // As UIPlotEditData.UpdateView opens the editor for a DynamicText action.
            GameObject plotTable = new GameObject("Table", typeof(UITable));
            GameObject obj = AssetManager.Instance.LoadRes(EditorPrefab, typeof(GameObject), false) as GameObject;
            GameObject editor = NGUITools.AddChild(plotTable, obj);
            editor.SetActive(true);
            FrameLoop.Step();

            Transform rows = editor.transform.Find("TextInfoList/Table");
            Assert.Equal(0, rows.childCount);

            editor.transform.Find("TextSize/Input").GetComponent<UIInput>().Insert("3");
            Assert.True(UICamera.Click(editor.transform.Find("TextSize/CreateButton").gameObject));

            Assert.Equal(3, rows.childCount);
            for (int i = 0; i < 3; i++)
            {
                Transform row = rows.GetChild(i);
                Assert.Equal(i.ToString(), row.name);
                Assert.NotNull(row.GetComponent(RowView));
                Assert.Equal(string.Format("剧情第{0}句", i + 1), row.Find("Title").GetComponent<UILabel>().text);
                Assert.Equal(System.Enum.GetNames(typeof(FontDirection)), row.Find("FontDirection/PopupList").GetComponent<UIPopupList>().items.ToArray());
            }

            // Only grows: a smaller count adds nothing; a larger one adds the missing rows after the kept ones.
            UIInput size = editor.transform.Find("TextSize/Input").GetComponent<UIInput>();
            size.value = "2";
            UICamera.Click(editor.transform.Find("TextSize/CreateButton").gameObject);
            Assert.Equal(3, rows.childCount);

            size.value = "5";
            UICamera.Click(editor.transform.Find("TextSize/CreateButton").gameObject);
            Assert.Equal(5, rows.childCount);
            Assert.Equal("4", rows.GetChild(4).name);
            Assert.Equal("剧情第5句", rows.GetChild(4).Find("Title").GetComponent<UILabel>().text);
        }

        /// <summary>The root the UI pump runs its timed tasks on.</summary>
        class Pump : MonoBehaviour { }

        // A copy screen's tweens (as EmbattleView's back plays them): in, then out on quit; the quit's callback (the
        // screen's close) runs only once every tween is back, the one with the longest delay and duration too.
        [Fact]
        public void QuitAnimationCallsBackOnceTheLongestTweenIsBack()
        {
            FrameLoop.Reset();
            System.Reflection.FieldInfo pumpOwner = typeof(MultiTasks.UIThreadEventMgr).GetField("initDelegate", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object owner = pumpOwner.GetValue(null);
            Pump pump = new GameObject("Pump").AddComponent<Pump>();
            pumpOwner.SetValue(null, (System.Func<MonoBehaviour>)(() => pump));
            try
            {
                GameObject screen = new GameObject("Screen");
                TweenPosition quick = new GameObject("Quick").AddComponent<TweenPosition>();
                TweenPosition slow = new GameObject("Slow").AddComponent<TweenPosition>();
                quick.transform.parent = screen.transform;
                slow.transform.parent = screen.transform;
                quick.duration = 0.2f;
                slow.delay = 0.3f;
                slow.duration = 1f;
                slow.to = quick.to = new Vector3(100, 0, 0);
                quick.enabled = slow.enabled = false;

                CopyTweenHelper.EnterAnimation(screen, CopyTweenType.TweenPosition);
                for (int i = 0; i < 60; i++) FrameLoop.Step();
                Assert.Equal(new Vector3(100, 0, 0), slow.transform.localPosition);

                bool closed = false, slowBack = false;
                CopyTweenHelper.QuitAnimation(screen, CopyTweenType.TweenPosition, () =>
                {
                    closed = true;
                    slowBack = !slow.enabled && slow.transform.localPosition == Vector3.zero;
                });
                for (int i = 0; i < 60 && !closed; i++) FrameLoop.Step();
                Assert.True(closed);
                Assert.True(slowBack);
            }
            finally
            {
                pumpOwner.SetValue(null, owner);
                FrameLoop.Reset();
            }
        }
    }
}
