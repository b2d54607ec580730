/*
 * Checks the CSV reader and Lua bindings that the game loads its tables and scripts through. The
 * CSV tests read one small table, take the header's column names as field names for
 * BeanCopyUtil.fromCsv, and cover quoted commas, doubled quotes, embedded line breaks and a short
 * row under both missing-field actions. The Lua tests register wraps into nested modules of a
 * LuaState, call them from script and check the values and errors that come back to C#.
 */
using System;
using System.IO;
using LuaInterface;
using LumenWorks.Framework.IO.Csv;
using Xunit;

namespace Game.Tests
{
    public class PluginTests
    {
        // A configuration table as the tables are laid out: key, remarks, then the fields.
        private const string SortTable =
            "key,remarks,mainType,sortNum\r\n" +
            "1,\"daily, first\",\"act\"\"A\"\"\",5\r\n" +
            "2,\"two\nlines\",actB,7\r\n" +
            "3,short\r\n";

        [Fact]
        public void ConfigRowsLoadThroughTheGameBeanCopierWithQuotedFields()
        {
            // Built without headers, so the first ReadNextRecord returns the header row itself.
            using (CsvReader csv = new CsvReader(new StringReader(SortTable), false))
            {
                csv.MissingFieldAction = MissingFieldAction.ReplaceByEmpty;
                Assert.True(csv.ReadNextRecord());
                // Header columns 2 and 3 give the field names mainType and sortNum, so key and
                // remarks are never copied.
                string[] fields = { csv[2], csv[3] };

                object key;
                Assert.True(csv.ReadNextRecord());
                // The third argument names the key column, and the key comes back as the int 5,
                // not the text "5".
                ActivitySortCfg first = BeanCopyUtil.fromCsv<ActivitySortCfg>(fields, csv, "sortNum", out key);
                // The outer quotes are stripped and each doubled quote inside becomes one.
                Assert.Equal("act\"A\"", first.MainType);
                Assert.Equal(5, first.SortNum);
                Assert.Equal(5, key);
                Assert.Equal("daily, first", csv[1]);

                Assert.True(csv.ReadNextRecord());
                ActivitySortCfg second = BeanCopyUtil.fromCsv<ActivitySortCfg>(fields, csv, "sortNum", out key);
                // The line break stays inside the quoted cell, so the record ends only at the CRLF
                // after 7.
                Assert.Equal("two\nlines", csv[1]);
                Assert.Equal("actB", second.MainType);
                Assert.Equal(7, second.SortNum);

                // A short row reads its missing cells as empty: the string field is empty, the int stays 0.
                Assert.True(csv.ReadNextRecord());
                ActivitySortCfg third = BeanCopyUtil.fromCsv<ActivitySortCfg>(fields, csv, "sortNum", out key);
                Assert.Equal(string.Empty, third.MainType);
                Assert.Equal(0, third.SortNum);
                Assert.False(csv.ReadNextRecord());
            }
        }

        [Fact]
        public void ShortRowFailsTheReadWhenTheTableAsksForParseErrors()
        {
            // With headers on, the first ReadNextRecord already returns the row with key 1.
            using (CsvReader csv = new CsvReader(new StringReader(SortTable), true))
            {
                csv.MissingFieldAction = MissingFieldAction.ParseError;
                Assert.Equal(new[] { "key", "remarks", "mainType", "sortNum" }, csv.GetFieldHeaders());
                Assert.True(csv.ReadNextRecord());
                // The header is sortNum but the name asked for is SortNum, so the test relies on
                // header names matching regardless of case.
                Assert.Equal("5", csv["SortNum"]);
                Assert.True(csv.ReadNextRecord());
                // The row with key 3 has two of four cells, and under ParseError reading it throws
                // instead of filling blanks.
                Assert.Throws<MissingFieldCsvException>(() => csv.ReadNextRecord());
            }
        }

        [Fact]
        public void LuaCallsTheWrappedConvertAndGetsItsErrors()
        {
            using (LuaState lua = new LuaState())
            {
                // The null module opens the global table and System opens inside it; EndModule
                // closes them in reverse, leaving the wrap under System.Convert.
                lua.BeginModule(null);
                lua.BeginModule("System");
                System_ConvertWrap.Register(lua);
                lua.EndModule();
                lua.EndModule();

                lua.DoString(@"
                    function parse(s) return System.Convert.ToInt32(s) + 1 end
                    function round(x) return System.Convert.ToInt32(x) end
                    function safe(s)
                        local ok, err = pcall(System.Convert.ToInt32, s)
                        return ok, err
                    end");

                // Lua numbers come back to C# as double, so 42 plus one is compared as 43.0.
                Assert.Equal(43.0, lua.GetFunction("parse").Call("42")[0]);
                // Convert rounds half to even, as the wrapped C# does.
                Assert.Equal(2.0, lua.GetFunction("round").Call(2.5)[0]);
                // pcall catches the error from the wrapped call and returns false with a message
                // naming the .NET exception.
                object[] failed = lua.GetFunction("safe").Call("not a number");
                Assert.Equal(false, failed[0]);
                Assert.Contains("FormatException", (string)failed[1]);
            }
        }

        [Fact]
        public void WrappedEnumValuesComeBackToCSharpAsTheEnum()
        {
            using (LuaState lua = new LuaState())
            {
                lua.BeginModule(null);
                lua.BeginModule("System");
                lua.BeginModule("Reflection");
                System_Reflection_MemberTypesWrap.Register(lua);
                lua.EndModule();
                lua.EndModule();
                lua.EndModule();

                object[] result = lua.DoString(
                    "local M = System.Reflection.MemberTypes return M.Method, M.Method == M.Method, M.IntToEnum(4)");
                // IntToEnum(4) gives Field, since Field is 4 in MemberTypes.
                Assert.Equal(System.Reflection.MemberTypes.Field, result[2]);
                Assert.Equal(System.Reflection.MemberTypes.Method, result[0]);
                Assert.Equal(true, result[1]);
                // Reading an undefined name and indexing into it must fail, and that failure
                // reaches C# as LuaException.
                Assert.Throws<LuaException>(() => lua.DoString("return System.Reflection.MemberTypes.Nope.x"));
            }
        }
    }
}
