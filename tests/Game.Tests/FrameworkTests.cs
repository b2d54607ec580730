using System;
using System.IO;
using System.Text;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The framework's network codec: what the client sends (DataCoder.EncodeSendingData in a
    /// ByteBuffer) is the frame SocketClient reads back (4-byte length, then the body), and the body
    /// decodes to the payload.
    /// </summary>
    public class FrameworkTests
    {
        private static byte[] ReadBodyAsSocketClientDoes(byte[] wire)
        {
            // SocketClient hands the whole frame (length included) to a ByteBuffer; NetworkAgent
            // then reads the length-prefixed body.
            using (BinaryReader r = new BinaryReader(new MemoryStream(wire)))
            {
                int length = r.ReadInt32();
                Assert.Equal(wire.Length - 4, length);
            }
            return new ByteBuffer(wire).ReadBytes();
        }

        [Fact]
        public void EncodedFrameDecodesToThePayload()
        {
            byte[] payload = Encoding.UTF8.GetBytes(new string('x', 700) + "end");
            byte[] wire = DataCoder.EncodeSendingData(payload).ToBytes();

            byte[] body = ReadBodyAsSocketClientDoes(wire);
            Assert.Equal(0xf0, body[0]);
            Assert.Equal(0xf1, body[2]);
            Assert.Equal(1, body[3] & 1);
            Assert.True(body.Length < payload.Length, "the body is compressed");

            Assert.Equal(payload, DataCoder.DecodeRecieveData(body));
        }

        [Fact]
        public void FrameWithoutMarkerPassesThrough()
        {
            byte[] plain = { 1, 2, 3, 4, 5 };
            Assert.Same(plain, DataCoder.DecodeRecieveData(plain));
        }

        [Fact]
        public void CompressedFrameTooShortForItsLengthIsDropped()
        {
            byte[] body = new ByteBuffer(DataCoder.EncodeSendingData(Encoding.UTF8.GetBytes("payload")).ToBytes()).ReadBytes();
            // Marked compressed, but cut before the 4-byte original length.
            Array.Resize(ref body, 6);
            Assert.Null(DataCoder.DecodeRecieveData(body));
        }
    }

    /// <summary>
    /// The guide expression language: condition text goes through the game's scanner and LALR
    /// parser (ExpParser) into a tree, and the interpreter evaluates it against a context of named
    /// values and functions, as the guide table's conditions are.
    /// </summary>
    public class GuideExpressionTests
    {
        public class Hero
        {
            public int Level { get; set; }
            public string Name { get; set; }
        }

        private static GuideExp.IntpContext Context()
        {
            var ctx = new GuideExp.IntpContext();
            var int2Int = GuideExp.FunTypeRep.Create(GuideExp.PrimitiveTypeRep.intTypeRep, GuideExp.PrimitiveTypeRep.intTypeRep);
            ctx.put("progressOf", int2Int, env => GuideExp.VFun.Create(int2Int, id => (int)id * 10));
            var heroType = GuideExp.ObjectTypeRep.Create(typeof(Hero));
            ctx.put("hero", heroType, env => GuideExp.VObject.Create(heroType, env));
            return ctx;
        }

        [Fact]
        public void ConditionTextEvaluatesAgainstTheContext()
        {
            var intp = new GuideExp.Interpreter(Context(), new Hero { Level = 5, Name = "wu" });

            Assert.True(intp.Run("progressOf(2) >= 20 & hero.Level + 1 * 2 = 7 & !false").getBool());
            Assert.False(intp.Run("progressOf(1) > 10 | hero.Name != \"wu\"").getBool());
            Assert.Equal(2, intp.Run("(7 - 2 - 1) / 2").getInt());
            Assert.Equal(-1.5, intp.Run("-3 / 2.0").getDouble());
            // The same text against another environment reads that environment's values.
            Assert.False(intp.Run("progressOf(2) >= 20 & hero.Level + 1 * 2 = 7 & !false", new Hero { Level = 4 }).getBool());
        }

        [Fact]
        public void ParserFollowsPrecedenceAndAssociativity()
        {
            var a = new GuideExp.Absyn.EAtom("a");
            var b = new GuideExp.Absyn.EAtom("b");
            var c = new GuideExp.Absyn.EAtom("c");

            Assert.Equal(new GuideExp.Absyn.ESub(new GuideExp.Absyn.ESub(a, b), c), GuideExp.ExpParser.Parse("a - b - c"));
            Assert.Equal(new GuideExp.Absyn.EOr(a, new GuideExp.Absyn.EAnd(b, new GuideExp.Absyn.ENot(c))), GuideExp.ExpParser.Parse("a | b & !c"));
            Assert.Equal(new GuideExp.Absyn.ECall("f", new GuideExp.Absyn.ConsExpList(a, new GuideExp.Absyn.OneExpList(new GuideExp.Absyn.EStr("x y")))),
                GuideExp.ExpParser.Parse("f(a, \"x y\")"));

            // What the pretty printer writes parses back to the same tree.
            var tree = GuideExp.ExpParser.Parse("(f)<-(1, x.y.z) = g() & (a + b) * -2 <= 3.5 | !c % 3");
            Assert.NotNull(tree);
            Assert.Equal(tree, GuideExp.ExpParser.Parse(GuideExp.PrettyPrinter.Print(tree)));
        }

        [Fact]
        public void BadTextGivesNoTree()
        {
            Assert.Null(GuideExp.ExpParser.Parse("progressOf(2) >="));
            Assert.Null(GuideExp.ExpParser.Parse("a b"));
            Assert.Null(GuideExp.ExpParser.Parse("1 $ 2"));
            Assert.Null(GuideExp.ExpParser.Parse("\"open"));
            Assert.Null(GuideExp.Interpreter.Run("hero.Level >", Context(), new Hero()));
        }

        [Fact]
        public void TypeErrorIsFoundWhenTheConditionRuns()
        {
            var ctx = Context();
            var fun = GuideExp.Interpreter.interprete("hero.Name + 1 > 0", ctx);
            Assert.NotNull(fun);
            Assert.Throws<GuideExp.BadTypeException>(() => fun(new Hero { Name = "wu" }));
            // Run logs the error and gives no value.
            Assert.Null(GuideExp.Interpreter.Run("hero.Name + 1 > 0", ctx, new Hero { Name = "wu" }));
            // A name the context lacks fails only when evaluated.
            Assert.Throws<Exception>(() => GuideExp.Interpreter.interprete("missing & true", ctx)(null));
        }
    }
}
