// Stand-in for Mono.Android's Android.Database.ICursor: rows answered by a content query, read
// column by column. The rows here are plain string maps (the content rows the host gave).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Runtime;

namespace Android.Database
{
    public interface ICursor : IJavaObject
    {
        int Count { get; }

        int Position { get; }

        int ColumnCount { get; }

        bool IsAfterLast { get; }

        string[] GetColumnNames();

        int GetColumnIndex(string columnName);

        int GetColumnIndexOrThrow(string columnName);

        string GetColumnName(int columnIndex);

        bool MoveToFirst();

        bool MoveToNext();

        bool MoveToPosition(int position);

        string GetString(int columnIndex);

        int GetInt(int columnIndex);

        long GetLong(int columnIndex);

        double GetDouble(int columnIndex);

        bool IsNull(int columnIndex);

        void Close();
    }

    /// <summary>
    /// A cursor over rows held in memory.
    /// </summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<string[]> rows = new List<string[]>();

        public MatrixCursor(string[] columnNames)
        {
            columns = columnNames;
        }

        internal MatrixCursor(IEnumerable<IDictionary<string, string>> source, string[] projection)
        {
            List<IDictionary<string, string>> list = source.ToList();
            columns = projection ?? list.SelectMany(r => r.Keys).Distinct().ToArray();
            foreach (IDictionary<string, string> r in list)
                rows.Add(columns.Select(c => r.TryGetValue(c, out string v) ? v : null).ToArray());
        }

        public void AddRow(object[] columnValues)
        {
            rows.Add(columnValues.Select(v => v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture)).ToArray());
        }

        public int Count => rows.Count;

        public int Position { get; private set; } = -1;

        public int ColumnCount => columns.Length;

        public bool IsAfterLast => Position >= rows.Count;

        public string[] GetColumnNames() => columns.ToArray();

        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);

        public int GetColumnIndexOrThrow(string columnName)
        {
            int index = GetColumnIndex(columnName);
            if (index < 0)
                throw new ArgumentException("column '" + columnName + "' does not exist");
            return index;
        }

        public string GetColumnName(int columnIndex) => columns[columnIndex];

        public bool MoveToFirst() => MoveToPosition(0);

        public bool MoveToNext() => MoveToPosition(Position + 1);

        public bool MoveToPosition(int position)
        {
            Position = Math.Max(-1, Math.Min(position, rows.Count));
            return Position >= 0 && Position < rows.Count;
        }

        string Value(int columnIndex)
        {
            if (Position < 0 || Position >= rows.Count)
                throw new CursorIndexOutOfBoundsException("Index " + Position + " requested, with a size of " + rows.Count);
            return rows[Position][columnIndex];
        }

        public string GetString(int columnIndex) => Value(columnIndex);

        public int GetInt(int columnIndex) => int.TryParse(Value(columnIndex), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;

        public long GetLong(int columnIndex) => long.TryParse(Value(columnIndex), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : 0;

        public double GetDouble(int columnIndex) => double.TryParse(Value(columnIndex), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0;

        public bool IsNull(int columnIndex) => Value(columnIndex) == null;

        public void Close()
        {
        }
    }

    public class CursorIndexOutOfBoundsException : Exception
    {
        public CursorIndexOutOfBoundsException(string message)
            : base(message)
        {
        }
    }
}
