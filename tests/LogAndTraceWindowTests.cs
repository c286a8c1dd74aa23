using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORREBEX.Communication;
using Xunit;
using static TORREBEX.Tools.Tests.T2Bytes;

namespace TORREBEX.Tools.Tests
{
    public class LogAndTraceWindowTests
    {
        private static byte[] Sample(int type, int function, string trace)
        {
            return Message(type, function, trace, Item(4, Body(1, RecordSet(new[] { "S:trace" }, new object[] { trace }))));
        }

        /// <summary>Each message as the byte 4, its length in four big-endian bytes, then the buffer.</summary>
        private static byte[] Records(params IT2ESBMessage[] messages)
        {
            return messages.SelectMany(m => new byte[] { 4, 0, 0, (byte)(m.MsgBuffer.Length >> 8), (byte)m.MsgBuffer.Length }.Concat(m.MsgBuffer)).ToArray();
        }

        /// <summary>Clicks a save button, accepts its file dialog in a new working folder, and gives the file's bytes.</summary>
        private static byte[] Save(Action click, string pattern)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string before = Environment.CurrentDirectory;
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            try
            {
                Ui.Answer = f => { if (f.AcceptButton != null) f.AcceptButton.PerformClick(); else f.Close(); };
                click();
                return File.ReadAllBytes(Directory.GetFiles(folder, pattern).Single());
            }
            finally
            {
                Ui.Answer = null;
                Environment.CurrentDirectory = before;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TraceForm_lists_traced_messages_filters_navigates_and_saves()
        {
            Ui.Run(() =>
            {
                var recorder = new Recorder();
                IT2ESBMessage first = recorder.Add(Sample(0, 100, "T-A")), second = recorder.Add(Sample(3, 200, "T-B"));
                var form = new T2MsgTraceForm(recorder);
                Assert.True(recorder.PauseRecord);
                Ui.Detach(Ui.Field<BindingNavigator>(form, "bindingNavigator1"));
                form.Show();
                var grid = Ui.Field<DataGridView>(form, "dgvMessages");
                var ctrl = Ui.Field<T2MsgTraceCtrl>(form, "traceCtrl");
                Ui.WaitFor(() => Ui.Rows(grid).Length == 2, "the recorded messages");
                Ui.Pump(100);

                Ui.Field<Button>(form, "btnStartTrace").PerformClick();
                Assert.False(recorder.PauseRecord);
                IT2ESBMessage third = recorder.Add(Sample(2, 300, "T-C"));
                Ui.WaitFor(() => Ui.Rows(grid).Length == 3, "the traced message");
                Assert.Equal(new object[] { 300, "T-C", "ACK", third.MsgBuffer.Length }, Ui.Rows(grid)[2].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));

                var filter = Ui.Field<TextBox>(form, "MsgFilterTxtBox");
                filter.Text = "ERR";
                Ui.Field<Button>(form, "button5").PerformClick();
                Assert.Equal(new object[] { "T-B" }, Ui.Rows(grid).Select(r => r.Cells[1].Value));

                Ui.Field<ToolStripButton>(form, "bindingNavigatorMoveLastItem").PerformClick();
                Assert.Same(third.MsgBuffer, ctrl.RawData);
                Ui.Field<ToolStripButton>(form, "bindingNavigatorMoveFirstItem").PerformClick();
                Ui.Field<ToolStripButton>(form, "bindingNavigatorMoveNextItem").PerformClick();
                Assert.Same(second.MsgBuffer, ctrl.RawData);
                Ui.Field<ToolStripTextBox>(form, "txtCurrentPositon").Text = "1";
                Ui.Field<ToolStripButton>(form, "bindingNavigatorPositionItem").PerformClick();
                Assert.Same(first.MsgBuffer, ctrl.RawData);

                filter.Text = "";
                Ui.Field<Button>(form, "button5").PerformClick();
                grid.Rows[2].Selected = true;
                Assert.Same(third.MsgBuffer, ctrl.RawData);
                Assert.Empty(Ui.Dialogs);

                Assert.Equal(Records(first, second, third), Save(Ui.Field<Button>(form, "btnSaveTrace").PerformClick, "*.n2tr"));

                Ui.Field<Button>(form, "btnClearTrace").PerformClick();
                Assert.Empty(Ui.Rows(grid));
                Assert.Null(ctrl.RawData);
                Assert.Empty(recorder.Record);

                IT2ESBMessage fourth = recorder.Add(Sample(1, 400, "T-D"));
                Ui.WaitFor(() => Ui.Rows(grid).Length == 1, "the message after clearing");
                Ui.Field<ToolStripButton>(form, "bindingNavigatorMoveFirstItem").PerformClick();
                Assert.Same(fourth.MsgBuffer, ctrl.RawData);
                Assert.Equal(Records(fourth), Save(Ui.Field<Button>(form, "btnSaveTrace").PerformClick, "*.n2tr"));
            });
        }

        [Fact]
        public void Windows_closed_before_their_first_fill_stay_closed_and_deaf()
        {
            Ui.Run(() =>
            {
                var recorder = new Recorder();
                var trace = new T2MsgTraceForm(recorder);
                var log = new T2MessageLogForm(recorder);
                trace.Show();
                log.Show();
                trace.Close();
                log.Close();
                Ui.Pump(400);
                recorder.PauseRecord = false;
                recorder.Add(Sample(0, 1, "late"));
                Ui.Pump(100);
            });
        }

        [Fact]
        public void LogForm_fetches_follows_navigates_pauses_saves_and_clears()
        {
            Ui.Run(() =>
            {
                var recorder = new Recorder();
                IT2ESBMessage[] messages = { recorder.Add(Sample(0, 1, "L-1")), recorder.Add(Sample(0, 2, "L-2")), recorder.Add(Sample(1, 3, "L-3")) };
                recorder.PauseRecord = true;
                var form = new T2MessageLogForm(recorder);
                Ui.Detach(Ui.Field<BindingNavigator>(form, "bindingNavigator1"));
                form.Show();
                var ctrl = Ui.Field<T2MsgTraceCtrl>(form, "t2MessageCtrl1");
                Ui.WaitFor(() => ctrl.RawData == messages[2].MsgBuffer, "the newest message");
                Assert.False(recorder.PauseRecord);

                Action<string> click = name => Ui.Field<ToolStripButton>(form, name).PerformClick();
                click("bindingNavigatorMoveFirstItem");
                Assert.Same(messages[0].MsgBuffer, ctrl.RawData);
                click("bindingNavigatorMoveLastItem");
                Assert.Same(messages[1].MsgBuffer, ctrl.RawData);
                click("bindingNavigatorMovePreviousItem");
                Assert.Same(messages[0].MsgBuffer, ctrl.RawData);
                click("bindingNavigatorRefreshButton");
                Assert.Same(messages[2].MsgBuffer, ctrl.RawData);
                Ui.Field<ToolStripTextBox>(form, "bindingNavigatorPositionItem").Text = "2";
                click("bindingNavigatorMoveNextItem");
                Assert.Same(messages[1].MsgBuffer, ctrl.RawData);
                Assert.Empty(Ui.Dialogs);

                IT2ESBMessage newest = recorder.Add(Sample(2, 4, "L-4"));
                Ui.WaitFor(() => ctrl.RawData == newest.MsgBuffer, "the message that arrived");

                var pause = Ui.Field<CheckBox>(form, "hsCheckBoxShowPause");
                pause.Checked = true;
                Assert.True(recorder.PauseRecord);
                pause.Checked = false;
                Assert.False(recorder.PauseRecord);

                Assert.Equal(Records(messages.Concat(new[] { newest }).ToArray()),
                    Save(Ui.Field<ToolStripButton>(form, "hsToolStripButton2").PerformClick, "*.ticmr"));

                click("hsToolStripButton1");
                Assert.Equal(1, recorder.Clears);
                Assert.Null(ctrl.RawData);
            });
        }

        [Fact]
        public void LogForm_keeps_polling_after_an_empty_record_and_a_failed_fetch()
        {
            Ui.Run(() =>
            {
                var recorder = new Recorder { PauseRecord = true };
                var form = new T2MessageLogForm(recorder);
                Ui.Detach(Ui.Field<BindingNavigator>(form, "bindingNavigator1"));
                Ui.Field<Timer>(form, "timer1").Interval = 50;
                form.Show();
                Ui.WaitFor(() => !recorder.PauseRecord, "the first fetch");

                recorder.Fail = true;
                Ui.Pump(300);
                recorder.Fail = false;
                IT2ESBMessage message = recorder.Add(Sample(0, 1, "after"));
                Ui.WaitFor(() => Ui.Field<T2MsgTraceCtrl>(form, "t2MessageCtrl1").RawData == message.MsgBuffer, "the message after the failure");
                Assert.Empty(Ui.Dialogs);
            });
        }
    }
}
