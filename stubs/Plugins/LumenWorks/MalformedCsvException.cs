// Stand-in for LumenWorks.Framework.IO.Csv.MalformedCsvException (LumenWorks CSV reader): the text is not well-formed CSV.
using System;

namespace LumenWorks.Framework.IO.Csv
{
    public class MalformedCsvException : Exception
    {
        /// <summary>
        /// The first argument is used as message text here; LumenWorks' own exception also takes
        /// the raw CSV text and a position near the fault, and builds its message from them.
        /// </summary>
        public MalformedCsvException(string message, long currentRecordIndex, int currentFieldIndex)
            : base(message + " (record " + currentRecordIndex + ", field " + currentFieldIndex + ")")
        {
            CurrentRecordIndex = currentRecordIndex;
            CurrentFieldIndex = currentFieldIndex;
        }

        public long CurrentRecordIndex { get; private set; }

        public int CurrentFieldIndex { get; private set; }
    }
}
