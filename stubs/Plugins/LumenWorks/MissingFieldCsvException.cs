// Stand-in for LumenWorks.Framework.IO.Csv.MissingFieldCsvException (LumenWorks CSV reader): a record has fewer fields than the first one.
namespace LumenWorks.Framework.IO.Csv
{
    public class MissingFieldCsvException : MalformedCsvException
    {
        public MissingFieldCsvException(string message, long currentRecordIndex, int currentFieldIndex)
            : base(message, currentRecordIndex, currentFieldIndex)
        {
        }
    }
}
