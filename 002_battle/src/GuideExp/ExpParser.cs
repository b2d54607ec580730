/*
 * Turns expression text into a syntax tree. The string overload encodes the text as UTF-8 into an
 * in-memory stream, and the stream overload runs the scanner and parser over it.
 */
namespace GuideExp
{
  using GuideExp;
  using GuideExp.Absyn;
  using System;
  using System.IO;
  using System.Text;

  public class ExpParser
  {
    private static GameDebug.Color debuglvl;

    public static GuideExp.Absyn.Exp Parse(string predStr)
    {
      GuideExp.Absyn.Exp ret = null;


      System.Text.Encoding enc = System.Text.Encoding.UTF8;
      byte[] arr = enc.GetBytes(predStr);
      using (MemoryStream stream = new MemoryStream(arr))
      {
        ret = Parse(stream);
      }

      return ret;
    }

    public static GuideExp.Absyn.Exp Parse(Stream stream)
    {
      GuideExp.Scanner scanner = GuideExp.Scanner.CreateScanner(stream);
      GuideExp.Parser parser = new GuideExp.Parser(scanner);
      
      GuideExp.Absyn.Exp parseTree = null;

      // Any exception is logged rather than rethrown, so the caller gets null when parsing fails.
      try
      {
        parseTree = parser.ParseExp();
      }
      catch (System.Exception e)
      {
        GameDebug.LogException(e, "Parse failed:");
      }

      return parseTree;
    }
  }
}
