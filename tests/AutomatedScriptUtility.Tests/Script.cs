using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AutomatedScriptUtility.Tests
{
    // Builds scripts through the Script tab as a user does: pick a list entry, Add Command, answer its dialog.
    public static class Script
    {
        public static readonly string[] Lists = { "lstvCommands", "lstvMDC", "listViewDM100Commands" };

        public static IEnumerable<string> Items(Ui ui, string list, string group)
        {
            return ui.Get<ListView>(list).Items.Cast<ListViewItem>().Where(i => i.Group.Header == group).Select(i => i.Text).ToList();
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        // What a user types into a dialog left as it opened: "1" in every empty visible text box.
        public static void Defaults(Form dialog)
        {
            foreach (TextBox box in Controls(dialog).OfType<TextBox>().Where(b => b.Visible && b.Enabled && b.Text == ""))
                box.Text = "1";
        }

        public static void Select(Ui ui, TreeNode node)
        {
            ui.Tab(1);
            ui.Get<TreeView>("trvScript").SelectedNode = node;
            ui.Pump();
        }

        // Adds the entry of the list under the selected tree node, answering its dialog (if it has one) with
        // the given values on top of the defaults.
        public static TreeNode Add(Ui ui, string list, string item, Action<Form> values = null, bool dialog = true)
        {
            TreeNode parent = ui.Get<TreeView>("trvScript").SelectedNode;
            ui.Get<TabControl>("tabCommands").SelectedIndex = Array.IndexOf(Lists, list);
            foreach (string l in Lists)
                foreach (ListViewItem i in ui.Get<ListView>(l).Items)
                    i.Selected = l == list && i.Text == item;
            if (dialog)
                ui.Fill<Form>(f => { Defaults(f); if (values != null) values(f); });
            int count = parent.Nodes.Count;
            ui.Click("btnAddCommand");
            Assert.True(count + 1 == parent.Nodes.Count, item + " " + string.Join(";", ui.Messages.Concat(ui.Unexpected)));
            return parent.LastNode;
        }

        public static TreeNode Group(Ui ui, int repeat)
        {
            TreeView tree = ui.Get<TreeView>("trvScript");
            Select(ui, tree.Nodes[0]);
            ui.Click("btnCreateGroup");
            Select(ui, tree.Nodes[0].LastNode);
            ui.Get<NumericUpDown>("nudTimes").Value = repeat;
            return tree.Nodes[0].LastNode;
        }

        public static void Set(Form dialog, string property, object value)
        {
            dialog.GetType().GetProperty(property).SetValue(dialog, value);
        }

        public static void DoubleClick(Ui ui, TreeNode node)
        {
            Select(ui, node);
            Ui.Raise(ui.Get<TreeView>("trvScript"), "OnDoubleClick", EventArgs.Empty);
            ui.Pump();
        }

        public static readonly string[] NoDialog = { "Get Status", "Blank Sign" };

        // Every entry of the three lists: M2 and Other under CScript, MDC in a Loop (2), DM100 under CScript.
        public static void AddEverything(Ui ui)
        {
            TreeView tree = ui.Get<TreeView>("trvScript");
            Select(ui, tree.Nodes[0]);
            foreach (string item in Items(ui, "lstvCommands", "M2 Commands").Concat(new[] { "Delay", "Ping" }))
                Add(ui, "lstvCommands", item, f => { if (f is Other_Forms.MovePlaylistEntry) Set(f, "sourceindex", 300); });
            TreeNode loop = Group(ui, 2);
            foreach (string item in Items(ui, "lstvMDC", "MDC Commands"))
                Add(ui, "lstvMDC", item);
            Select(ui, tree.Nodes[0]);
            foreach (string item in Items(ui, "listViewDM100Commands", "DM100 Commands"))
                Add(ui, "listViewDM100Commands", item, null, !NoDialog.Contains(item));
        }

        public static string Xml(Ui ui)
        {
            return ((System.Xml.XmlDocument)ui.Call("TreeViewToXML")).OuterXml;
        }
    }
}
