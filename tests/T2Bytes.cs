using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORREBEX.Tools.Tests
{
    /// <summary>
    /// Writes messages and bodies in the byte layout of the Communication stand-in.
    /// </summary>
    internal static class T2Bytes
    {
        private static byte[] Value(byte[] data)
        {
            return new[] { (byte)(data.Length >> 8), (byte)data.Length }.Concat(data).ToArray();
        }

        public static byte[] Item(int tag, params byte[][] values)
        {
            return new[] { (byte)(tag >> 8), (byte)tag, (byte)values.Length }.Concat(values.SelectMany(Value)).ToArray();
        }

        public static byte[] Text(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>A message of packet type, function id, trace id, then the other items.</summary>
        public static byte[] Message(int type, int function, string trace, params byte[][] items)
        {
            return Item(1, Text(type.ToString())).Concat(Item(2, Text(function.ToString()))).Concat(Item(3, Text(trace)))
                .Concat(items.SelectMany(i => i)).ToArray();
        }

        /// <summary>A body: columns as "S:name", "I:name" or "R:name"; rows of texts or byte arrays.</summary>
        public static byte[] RecordSet(string[] columns, params object[][] rows)
        {
            var bytes = new List<byte> { (byte)columns.Length };
            foreach (string column in columns)
                bytes.AddRange(new[] { (byte)column[0], (byte)(column.Length - 2) }.Concat(Text(column.Substring(2))));
            bytes.AddRange(new[] { (byte)(rows.Length >> 8), (byte)rows.Length });
            foreach (object cell in rows.SelectMany(r => r))
                bytes.AddRange(Value(cell as byte[] ?? Text((string)cell)));
            return bytes.ToArray();
        }

        public static byte[] Body(int version, params byte[][] sets)
        {
            return new[] { (byte)version, (byte)sets.Length }.Concat(sets.SelectMany(s => s)).ToArray();
        }
    }
}
