// Stand-in for LumenWorks.Framework.IO.Csv.MissingFieldAction (LumenWorks CSV reader): what a short record gives for its absent fields.
namespace LumenWorks.Framework.IO.Csv
{
    public enum MissingFieldAction
    {
        ParseError = 0,
        ReplaceByEmpty = 1,
        ReplaceByNull = 2,
    }
}
