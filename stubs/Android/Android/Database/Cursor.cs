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
        int GetColumnIndex(string columnName);

        int GetColumnIndexOrThrow(string columnName);

        bool MoveToFirst();

        bool MoveToNext();

        string GetString(int columnIndex);

        long GetLong(int columnIndex);

        void Close();
    }

    /// <summary>
    /// A cursor over rows held in memory.
    /// </summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<string[]> rows = new List<string[]>();

        internal MatrixCursor(IEnumerable<IDictionary<string, string>> source, string[] projection)
        {
            List<IDictionary<string, string>> list = source.ToList();
            columns = projection ?? list.SelectMany(r => r.Keys).Distinct().ToArray();
            foreach (IDictionary<string, string> r in list)
                rows.Add(columns.Select(c => r.TryGetValue(c, out string v) ? v : null).ToArray());
        }

        public int Position { get; private set; } = -1;

        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);

        public int GetColumnIndexOrThrow(string columnName)
        {
            int index = GetColumnIndex(columnName);
            if (index < 0)
                throw new ArgumentException("column '" + columnName + "' does not exist");
            return index;
        }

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
            // A column index out of range throws IndexOutOfRangeException here, where Android
            // throws CursorIndexOutOfBoundsException.
            return rows[Position][columnIndex];
        }

        public string GetString(int columnIndex) => Value(columnIndex);

        /// <summary>
        /// A value that is not a whole number gives 0, where Android's MatrixCursor throws
        /// NumberFormatException; null gives 0 on both.
        /// </summary>
        public long GetLong(int columnIndex) => long.TryParse(Value(columnIndex), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : 0;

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
