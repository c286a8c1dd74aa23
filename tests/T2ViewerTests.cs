using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORREBEX.Controls;
using Xunit;
using static TORREBEX.Tools.Tests.T2Bytes;

namespace TORREBEX.Tools.Tests
{
    public class T2ViewerTests
    {
        private static readonly byte[] Nested = Body(1, RecordSet(new[] { "S:code", "S:name" }, new object[] { "7", "inner" }));

        /// <summary>Trace id "T-1" (described tag 3), undescribed tag 99, a body of two record sets.</summary>
        private static byte[] Sample()
        {
            return Message(1, 331100, "T-1", Item(99, Text("xyz")), Item(4, Body(2,
                RecordSet(new[] { "S:name", "I:qty" }, new object[] { "a", "1" }, new object[] { "b", "2" }),
                RecordSet(new[] { "S:label", "R:packet" }, new object[] { "outer", Nested }))));
        }

        private static T Show<T>(T control) where T : Control
        {
            var host = new Form { Size = new System.Drawing.Size(900, 600) };
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
            host.Show();
            return control;
        }

        [Fact]
        public void TraceCtrl_shows_tree_record_sets_hex_rows_and_opens_a_nested_packet()
        {
            Ui.Run(() =>
            {
                var ctrl = Show(new T2MsgTraceCtrl());
                Ui.Detach(Ui.Field<BindingNavigator>(ctrl, "bnBody"));
                byte[] raw = Sample();
                ctrl.RawData = raw;

                string[] nodes = Ui.Field<TreeView>(ctrl, "tvMain").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Assert.Contains("追踪号  域号：3,值:T-1", nodes);
                Assert.Contains("报文类型  域号：1,值:1:REV ", nodes);
                Assert.Contains("  域号：99,值:xyz", nodes);
                Assert.Contains("引导帧：追踪号T-1", nodes);
                Assert.Equal("填表后写", Ui.Field<hsLabelTextBox>(ctrl, "txtPacker").Value);

                var body = Ui.Field<hsDataGridView>(ctrl, "dgBodyMessage");
                Assert.Equal(new[] { "a", "b" }, Ui.Rows(body).Select(r => r.Cells[0].Value));
                Ui.Field<ToolStripButton>(ctrl, "selectPackerToolStripButton").PerformClick();
                Assert.Equal("2", Ui.Field<ToolStripTextBox>(ctrl, "txtTableNum").Text);
                Assert.Equal("outer", body.Rows[0].Cells[0].Value);

                Ui.Cell(body, "CellClick", 0, 0);
                Assert.StartsWith("outer 标准包", Ui.Field<hsTextBox>(ctrl, "txtMessageRaw").Text);

                var hex = Ui.Field<hsDataGridView>(ctrl, "dgRawData");
                Assert.Equal(1 + raw.Length / 16 + 1, Ui.Rows(hex).Length);
                Assert.Equal("00000010", hex.Rows[2].Cells[0].Value);

                DataTable shown = null;
                Ui.Answer = f => { shown = Ui.Field<hsDataGridView>(f, "MainDataGridView").DataSource as DataTable; f.Close(); };
                Ui.Cell(body, "CellDoubleClick", 1, 0);
                Assert.IsType<T2PackerForm>(Assert.Single(Ui.Dialogs));
                Assert.Equal("packet", Ui.Dialogs[0].Text);
                Assert.Equal("inner", shown.Rows[0]["name"]);

                ctrl.RawData = null;
                Assert.Empty(Ui.Field<TreeView>(ctrl, "tvMain").Nodes);
                Assert.Empty(Ui.Rows(hex));
            });
        }

        [Fact]
        public void TraceCtrl_reports_a_malformed_body_and_a_missing_one()
        {
            Ui.Run(() =>
            {
                var ctrl = Show(new T2MsgTraceCtrl());
                ctrl.RawData = Message(0, 1, "bad", Item(4, new byte[] { 2, 1, 3 }));
                Assert.Equal("错误", Assert.Single(Ui.Dialogs).Text);
                Assert.Null(Ui.Field<hsDataGridView>(ctrl, "dgBodyMessage").DataSource);

                Ui.Dialogs.Clear();
                ctrl.RawData = Message(0, 1, "nobody");
                Assert.Single(Ui.Dialogs);
                Assert.Equal("", Ui.Field<hsLabelTextBox>(ctrl, "txtBodyLength").Value);
            });
        }

        [Fact]
        public void TraceCtrl_names_list_values_opens_the_packet_of_a_sorted_row_and_keeps_bad_pages()
        {
            // A description file beside the program wins over the embedded one.
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAPHesESBXMLConfig.xml");
            File.WriteAllText(config, "<beans><bean id=\"5\" desc=\"路由信息\" valueType=\"A\"><item value=\"0\" desc=\"系统号\">"
                + "<item value=\"north gate\" desc=\"北门\" /></item></bean></beans>");
            try
            {
                Ui.Run(() =>
                {
                    var ctrl = Show(new T2MsgTraceCtrl());
                    Ui.Detach(Ui.Field<BindingNavigator>(ctrl, "bnBody"));
                    ctrl.RawData = Message(0, 1, "s", Item(5, Text("north gate")), Item(4, Body(2,
                        RecordSet(new[] { "S:label", "R:packet" }, new object[] { "a", Body(1, RecordSet(new[] { "S:name" }, new object[] { "inner-a" })) },
                            new object[] { "b", Body(1, RecordSet(new[] { "S:name" }, new object[] { "inner-b" })) }),
                        RecordSet(new[] { "S:x" }, new object[] { "second" }))));
                    Assert.Contains("系统号,值：north gate:北门 ", Ui.Field<TreeView>(ctrl, "tvMain").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text));

                    var body = Ui.Field<hsDataGridView>(ctrl, "dgBodyMessage");
                    body.Sort(body.Columns[0], ListSortDirection.Descending);
                    DataTable shown = null;
                    Ui.Answer = f => { shown = Ui.Field<hsDataGridView>(f, "MainDataGridView").DataSource as DataTable; f.Close(); };
                    Ui.Cell(body, "CellDoubleClick", 1, 0);
                    Assert.Equal("inner-b", shown.Rows[0]["name"]);

                    var page = Ui.Field<ToolStripTextBox>(ctrl, "txtTableNum");
                    page.Text = "x";
                    Ui.Field<ToolStripButton>(ctrl, "deleteMsgToolStripButton").PerformClick();
                    Ui.Field<ToolStripButton>(ctrl, "selectPackerToolStripButton").PerformClick();
                    Assert.Equal("a", Ui.Rows(body)[1].Cells[0].Value);
                    page.Text = "9";
                    Ui.Field<ToolStripButton>(ctrl, "deleteMsgToolStripButton").PerformClick();
                    Assert.Equal(new[] { "2", "second" }, new[] { page.Text, body.Rows[0].Cells[0].Value });
                });
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void PackerForm_pages_through_its_tables_and_joins_a_row_with_carets()
        {
            Ui.Run(() =>
            {
                var ds = new DataSet();
                ds.Tables.Add("one").Columns.Add("x");
                ds.Tables[0].Rows.Add("first");
                DataTable two = ds.Tables.Add("two");
                two.Columns.Add("a");
                two.Columns.Add("b", typeof(byte[]));
                two.Columns.Add("c");
                two.Rows.Add("1", new byte[3], "");
                two.Rows.Add("2", Nested, "");

                var form = new T2PackerForm { Caption = "pkg" };
                Ui.Detach(Ui.Field<BindingNavigator>(form, "bindingNavigator1"));
                form.PackageDS = ds;
                form.Show();
                var grid = Ui.Field<hsDataGridView>(form, "MainDataGridView");
                var pos = Ui.Field<ToolStripTextBox>(form, "bdPos");
                Assert.Equal("first", grid.Rows[0].Cells[0].Value);

                Ui.Field<ToolStripButton>(form, "moveNextToolStripButton").PerformClick();
                Assert.Equal("2", pos.Text);
                Ui.Cell(grid, "CellClick", 0, 0);
                Assert.Equal("1^<Binary File:3>^", Ui.Field<hsTextBox>(form, "TagTextBox").Text);

                Ui.Field<ToolStripButton>(form, "moveNextToolStripButton").PerformClick();
                Assert.Equal("2", pos.Text);
                Ui.Field<ToolStripButton>(form, "moveFirstToolStripButton").PerformClick();
                Assert.Equal("first", grid.Rows[0].Cells[0].Value);
                Ui.Field<ToolStripButton>(form, "moveLastToolStripButton").PerformClick();
                Assert.Equal("2", pos.Text);
                Ui.Field<ToolStripButton>(form, "movePreviousToolStripButton").PerformClick();
                Assert.Equal("1", pos.Text);

                Ui.Field<ToolStripButton>(form, "moveNextToolStripButton").PerformClick();
                grid.Sort(grid.Columns[0], ListSortDirection.Descending);
                DataTable shown = null;
                Ui.Answer = f => { shown = Ui.Field<hsDataGridView>(f, "MainDataGridView").DataSource as DataTable; f.Close(); };
                Ui.Cell(grid, "CellDoubleClick", 1, 0);
                Assert.IsType<T2PackerForm>(Assert.Single(Ui.Dialogs));
                Assert.Equal("inner", shown.Rows[0]["name"]);
            });
        }

        [Fact]
        public void MessageCtrl_fills_body_grid_and_hex_rows_with_its_hidden_strings()
        {
            Ui.Run(() =>
            {
                var ctrl = Show(new T2MessageCtrl());
                byte[] raw = Message(0, 5, "m", Item(4, Body(1, RecordSet(new[] { "S:name" }, new object[] { "row1" }))));
                ctrl.RawData = raw;

                // The stand-in's ids name no description file, so its error box shows first.
                Assert.Single(Ui.Dialogs);
                Assert.Equal("row1", Ui.Field<hsDataGridView>(ctrl, "dgMsgHeader").Rows[0].Cells[0].Value);
                Assert.Equal("21280", Ui.Field<hsLabelTextBox>(ctrl, "tVersion").Value);
                var hex = Ui.Field<hsDataGridView>(ctrl, "dgMsgHex");
                Assert.Equal(1 + raw.Length / 16 + 1, Ui.Rows(hex).Length);
                Assert.Equal("21108", hex.Rows[0].Cells[0].Value);
                Assert.Equal(raw.Length.ToString(), Ui.Field<hsLabelTextBox>(ctrl, "txtFLLength").Value);

                // After a reset the paging buttons, which read the emptied position, can't be pressed.
                ctrl.ReSetCtrl();
                foreach (string button in new[] { "btnFirst", "btnPre", "btnNext", "btnLast" })
                    Assert.False(Ui.Field<ToolStripButton>(ctrl, button).Enabled, button);
            });
        }
    }
}
