// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader (LumenWorks fast CSV reader): a forward-only CSV parser with the library's defaults (',' delimiter, '"' quote and escape, '#' comment lines, empty lines skipped, unquoted fields trimmed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    /// <summary>
    /// Parses CSV text one record at a time, looking ahead only one character. The first record is
    /// read lazily by EnsureInitialized, which FieldCount, GetFieldHeaders, the name indexer and
    /// ReadNextRecord all call first. That record fixes the field count. It then either becomes the
    /// header map, where an empty name becomes "Column" plus its index, the first of a duplicate
    /// name wins and case is ignored, or it is held in _pendingFirst so that ReadNextRecord returns
    /// it first. Every later record passes through Complete, which rejects extra fields and pads or
    /// rejects short ones according to MissingFieldAction; the int indexer then reads from the
    /// current record.
    /// </summary>
    public class CsvReader : IDisposable
    {
        private const char Quote = '"';
        private const char Escape = '"';
        private const char Comment = '#';

        private TextReader _reader;
        private readonly bool _hasHeaders;
        private readonly char _delimiter;
        private bool _initialized;
        private bool _eof;
        private int _fieldCount = -1;
        private string[] _fieldHeaders = new string[0];
        private Dictionary<string, int> _fieldHeaderIndexes;
        private string[] _current;
        private long _currentRecordIndex = -1;

        public CsvReader(TextReader reader, bool hasHeaders)
            : this(reader, hasHeaders, ',')
        {
        }

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _reader = reader;
            _hasHeaders = hasHeaders;
            _delimiter = delimiter;
            MissingFieldAction = MissingFieldAction.ParseError;
        }

        public MissingFieldAction MissingFieldAction { get; set; }

        /// <summary>Number of fields of a record, fixed by the first record (the header record when there is one).</summary>
        public int FieldCount
        {
            get
            {
                EnsureInitialized();
                return _fieldCount < 0 ? 0 : _fieldCount;
            }
        }

        public string[] GetFieldHeaders()
        {
            EnsureInitialized();
            return (string[])_fieldHeaders.Clone();
        }

        public string this[int field]
        {
            get
            {
                if (_current == null)
                    throw new InvalidOperationException("No current record.");
                if (field < 0 || field >= _current.Length)
                    throw new ArgumentOutOfRangeException("field", field, "Field index out of range.");
                return _current[field];
            }
        }

        public string this[string field]
        {
            get
            {
                if (field == null)
                    throw new ArgumentNullException("field");
                EnsureInitialized();
                int index;
                if (_fieldHeaderIndexes == null || !_fieldHeaderIndexes.TryGetValue(field, out index))
                    throw new ArgumentException("'" + field + "' field header not found.", "field");
                return this[index];
            }
        }

        /// <summary>Reads the next data record; false at the end of the text.</summary>
        public bool ReadNextRecord()
        {
            if (_reader == null)
                throw new ObjectDisposedException("CsvReader");
            EnsureInitialized();
            List<string> fields;
            if (_pendingFirst != null)
            {
                fields = _pendingFirst;
                _pendingFirst = null;
            }
            else
            {
                fields = ReadRecordFields();
            }
            if (fields == null)
            {
                _current = null;
                return false;
            }
            _currentRecordIndex++;
            _current = Complete(fields);
            return true;
        }

        public void Dispose()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }

        private List<string> _pendingFirst;

        private void EnsureInitialized()
        {
            if (_initialized)
                return;
            _initialized = true;
            List<string> first = ReadRecordFields();
            if (first == null)
            {
                _fieldCount = 0;
                return;
            }
            _fieldCount = first.Count;
            if (_hasHeaders)
            {
                _fieldHeaders = first.ToArray();
                _fieldHeaderIndexes = new Dictionary<string, int>(_fieldCount, StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < _fieldHeaders.Length; i++)
                {
                    string name = _fieldHeaders[i];
                    if (string.IsNullOrEmpty(name))
                        name = "Column" + i;
                    if (!_fieldHeaderIndexes.ContainsKey(name))
                        _fieldHeaderIndexes.Add(name, i);
                }
            }
            else
            {
                _pendingFirst = first;
            }
        }

        private string[] Complete(List<string> fields)
        {
            if (fields.Count > _fieldCount)
                throw new MalformedCsvException("The record has more fields than the first record (" + _fieldCount + ").", _currentRecordIndex, _fieldCount);
            if (fields.Count < _fieldCount)
            {
                switch (MissingFieldAction)
                {
                    case MissingFieldAction.ReplaceByEmpty:
                        while (fields.Count < _fieldCount) fields.Add(string.Empty);
                        break;
                    case MissingFieldAction.ReplaceByNull:
                        while (fields.Count < _fieldCount) fields.Add(null);
                        break;
                    default:
                        throw new MissingFieldCsvException("The record has fewer fields than the first record (" + _fieldCount + ").", _currentRecordIndex, fields.Count);
                }
            }
            return fields.ToArray();
        }

        private static bool IsBlank(int c)
        {
            return c == ' ' || c == '\t';
        }

        private void SkipLineEnd(int c)
        {
            if (c == '\r' && _reader.Peek() == '\n')
                _reader.Read();
        }

        /// <summary>Parses one record into its fields; null at the end of the text.</summary>
        private List<string> ReadRecordFields()
        {
            if (_eof)
                return null;
            // Empty lines and comment lines carry no record.
            while (true)
            {
                int p = _reader.Peek();
                if (p < 0)
                {
                    _eof = true;
                    return null;
                }
                if (p == '\r' || p == '\n')
                {
                    SkipLineEnd(_reader.Read());
                    continue;
                }
                if (p == Comment)
                {
                    int c;
                    while ((c = _reader.Read()) >= 0 && c != '\r' && c != '\n') { }
                    if (c < 0) { _eof = true; return null; }
                    SkipLineEnd(c);
                    continue;
                }
                break;
            }

            List<string> fields = new List<string>(_fieldCount > 0 ? _fieldCount : 8);
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                sb.Length = 0;
                int c = _reader.Read();
                while (IsBlank(c) && c != _delimiter)
                    c = _reader.Read();
                if (c == Quote)
                {
                    // Quoted field: delimiters and line breaks are data; a doubled quote is one quote.
                    while (true)
                    {
                        c = _reader.Read();
                        if (c < 0)
                            throw new MalformedCsvException("A quoted field is not closed.", _currentRecordIndex + 1, fields.Count);
                        if (c == Escape && _reader.Peek() == Quote)
                        {
                            _reader.Read();
                            sb.Append(Quote);
                            continue;
                        }
                        if (c == Quote)
                            break;
                        sb.Append((char)c);
                    }
                    c = _reader.Read();
                    while (IsBlank(c) && c != _delimiter)
                        c = _reader.Read();
                    if (c >= 0 && c != _delimiter && c != '\r' && c != '\n')
                        throw new MalformedCsvException("Unexpected character after a quoted field.", _currentRecordIndex + 1, fields.Count);
                    fields.Add(sb.ToString());
                }
                else
                {
                    while (c >= 0 && c != _delimiter && c != '\r' && c != '\n')
                    {
                        sb.Append((char)c);
                        c = _reader.Read();
                    }
                    int end = sb.Length;
                    while (end > 0 && IsBlank(sb[end - 1]))
                        end--;
                    fields.Add(sb.ToString(0, end));
                }
                if (c == _delimiter)
                    continue;
                if (c < 0)
                    _eof = true;
                else
                    SkipLineEnd(c);
                return fields;
            }
        }
    }
}
