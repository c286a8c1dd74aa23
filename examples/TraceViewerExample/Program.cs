// The library's example: a program that records T2 messages in memory and shows them in the
// trace window, or in the log window when started with an argument. A few sample messages are
// recorded while the window is open; the third carries a nested packet (double-click its cell).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORREBEX.Communication;
using TORREBEX.Tools;

namespace TraceViewerExample
{
    /// <summary>Keeps the recorded messages in memory and announces each one.</summary>
    internal class MemoryRecorder : IT2DataHandler
    {
        private readonly List<IT2ESBMessage> _messages = new List<IT2ESBMessage>();

        public bool PauseRecord { get; set; }

        public void ClearRecord()
        {
            _messages.Clear();
        }

        public List<IT2ESBMessage> GetLastRecordMsg()
        {
            return _messages.ToList();
        }

        public void Record(byte[] buffer)
        {
            if (PauseRecord) return;
            var message = new T2ESBMessage { MsgBuffer = buffer };
            _messages.Add(message);
            CommonFunction.OnAddLogRecord(message);
        }
    }

    internal static class Program
    {
        // The Communication stand-in's layout: items of tag (2 bytes), value count (1 byte) and
        // values of length (2 bytes) and bytes; numbers big-endian.
        private static byte[] Item(int tag, params byte[][] values)
        {
            return new[] { (byte)(tag >> 8), (byte)tag, (byte)values.Length }
                .Concat(values.SelectMany(v => new[] { (byte)(v.Length >> 8), (byte)v.Length }.Concat(v))).ToArray();
        }

        private static byte[] Text(object value)
        {
            return Encoding.UTF8.GetBytes(value.ToString());
        }

        /// <summary>A body of version 2 with one record set of text columns, or "R:" raw ones.</summary>
        private static byte[] Body(string[] columns, params object[][] rows)
        {
            var bytes = new List<byte> { 2, 1, (byte)columns.Length };
            foreach (string column in columns)
            {
                bool raw = column.StartsWith("R:");
                string name = raw ? column.Substring(2) : column;
                bytes.AddRange(new[] { (byte)(raw ? 'R' : 'S'), (byte)name.Length }.Concat(Text(name)));
            }
            bytes.AddRange(new[] { (byte)(rows.Length >> 8), (byte)rows.Length });
            foreach (object cell in rows.SelectMany(r => r))
            {
                byte[] value = cell as byte[] ?? Text(cell);
                bytes.AddRange(new[] { (byte)(value.Length >> 8), (byte)value.Length }.Concat(value));
            }
            return bytes.ToArray();
        }

        private static byte[] Message(int packetType, int functionId, string traceId, byte[] body)
        {
            return Item(1, Text(packetType)).Concat(Item(2, Text(functionId))).Concat(Item(3, Text(traceId)))
                .Concat(Item(5, Text("10"), Text("3"))).Concat(Item(4, body)).ToArray();
        }

        [STAThread]
        private static void Main(string[] args)
        {
            var samples = new[]
            {
                Message(0, 331100, "TR-0001", Body(new[] { "account", "amount" }, new object[] { "1001", "250" })),
                Message(1, 331100, "TR-0001", Body(new[] { "result" }, new object[] { "ok" })),
                Message(0, 331200, "TR-0002", Body(new[] { "batch", "R:detail" },
                    new object[] { "B-7", Body(new[] { "line", "item" }, new object[] { "1", "pen" }, new object[] { "2", "ink" }) })),
                Message(3, 331200, "TR-0002", Body(new[] { "error" }, new object[] { "no such batch" })),
            };

            Application.EnableVisualStyles();
            var recorder = new MemoryRecorder();
            recorder.Record(samples[0]);
            // The trace window opens paused: press Start to record the rest.
            Form window = args.Length > 0 ? new T2MessageLogForm(recorder) : (Form)new T2MsgTraceForm(recorder);
            int next = 1;
            var timer = new Timer { Interval = 2000 };
            timer.Tick += (s, e) =>
            {
                if (recorder.PauseRecord) return;
                recorder.Record(samples[next]);
                if (++next == samples.Length) timer.Stop();
            };
            window.Shown += (s, e) => timer.Start();
            window.FormClosing += (s, e) => timer.Stop();
            Application.Run(window);
        }
    }
}
