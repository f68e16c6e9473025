/*
 * Tests the options dialog that the palette's b_options button opens. OK writes the choices to
 * CDMenuSettings.set and resizes the palette. Restore deletes that file and rebuilds the menu. A
 * file written beforehand is applied at start. Bulk enable and disable act on the group and
 * command trees. Drag-and-drop in the command tree moves entries between subgroups.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class SettingsTests : Host
    {
        private string SettingsFile
        {
            // The settings file sits in the test folder, so each test can write or inspect it
            // directly.
            get { return Path.Combine(Folder, "CDMenuSettings.set"); }
        }

        /// <summary>
        /// A settings file as SaveMenuSettings writes it, with the group Polilinee hidden.
        /// </summary>
        private void WriteSettings(string parameters, string commands)
        {
            // Emits one line per group, 1 to 23, as "i|True" or "i|False"; only group 2 is written
            // False, e.g. "1|True", "2|False", "3|True".
            string groups = string.Concat(Enumerable.Range(1, 23).Select(i => i + "|" + (i != 2) + "\n"));
            // The order is parameters, then the groups section, then the commands section, so an
            // empty parameters or commands string still leaves both section markers in place.
            File.WriteAllText(SettingsFile, parameters + "***GROUPS***\n" + groups + "***COMMANDS***\n" + commands);
        }

        private static TreeNode Group(Form dialog, string key)
        {
            // Group nodes hang under a single "root" node and are looked up by their numeric key.
            return Find<TreeView>(dialog, "tvGroups").Nodes["root"].Nodes[key];
        }

        [Fact]
        public void OkAppliesAndSavesTheChoices()
        {
            Form set = StartWithSample();
            // The click opens the dialog modally; the lambda acts on it while it is shown.
            WithModal(() => Item(set, "toolStripUp", "b_options").PerformClick(), dialog =>
            {
                Group(dialog, "2").Checked = false;
                Find<CheckBox>(dialog, "ck_OnlyIcons").Checked = true;
                Find<NumericUpDown>(dialog, "num_H").Value = 32;
                // Selecting group 1 fills tvSub with that group's commands, so the next line can
                // uncheck one of them.
                Find<TreeView>(dialog, "tvGroups").SelectedNode = Group(dialog, "1");
                Find<TreeView>(dialog, "tvSub").Nodes["Modifica punti"].Checked = false;
                Find<Button>(dialog, "b_ok").PerformClick();
            });

            string[] saved = File.ReadAllLines(SettingsFile);
            // Parameters come first (ONLYICONS, then HGROUP), then the groups section with group 2
            // saved unchecked.
            Assert.Equal(new[] { "ONLYICONS|True", "HGROUP|32", "***GROUPS***", "1|True", "2|False" }, saved.Take(5));
            Assert.Contains("1|modpunti|False||1", saved);
            var tlp = Find<TableLayoutPanel>(set, "tlp");
            // Rows 1 to 3 hold groups 1 to 3; the hidden group 2 gets height 0 and the others take
            // the new height of 32.
            Assert.Equal(new[] { 32f, 0f, 32f }, new[] { 1, 2, 3 }.Select(i => tlp.RowStyles[i].Height));
            // With only icons chosen, the group button loses its text.
            Assert.Equal("", Find<Button>(set, "b_punti").Text);
        }

        [Fact]
        public void RestoreDeletesTheSettingsAndRebuildsTheMenu()
        {
            WriteSettings("", "");
            Form set = StartWithSample();
            string message = null;
            // Handlers run in order for each modal window: the options dialog, the Yes
            // confirmation, then the final message box.
            WithModal(() => Item(set, "toolStripUp", "b_options").PerformClick(),
                dialog => Find<TreeView>(dialog, "tvGroups").ContextMenuStrip.Items["b_restore"].PerformClick(),
                confirm => confirm.DialogResult = DialogResult.Yes,
                done =>
                {
                    message = MessageText(done);
                    done.DialogResult = DialogResult.OK;
                });

            Assert.Equal("Menu ripristinato!", message);
            Assert.False(File.Exists(SettingsFile));
            Assert.True(MenuManager.MenuGroups[MenuManager.MENU.POLY]);
            // After restore the row takes 28, the same value the dialog shows for an out-of-range
            // height below.
            Assert.Equal(28f, Find<TableLayoutPanel>(set, "tlp").RowStyles[2].Height);
            // The toolbox is rebuilt with the same nine entries it has at a normal start.
            Assert.Equal(9, ((ToolStripDropDownButton)Item(set, "toolStripUpCmd", "cb_toolbox")).DropDownItems.Count);
        }

        [Fact]
        public void SavedSettingsAreReadAtStart()
        {
            WriteSettings("ONLYICONS|True\nHGROUP|30\n", "1|modpunti|False||1\n");
            Form set = StartWithSample();

            var tlp = Find<TableLayoutPanel>(set, "tlp");
            // Height 30 applies to row 1, and group 2 stays at 0 because WriteSettings hides it.
            Assert.Equal(new[] { 30f, 0f }, new[] { 1, 2 }.Select(i => tlp.RowStyles[i].Height));
            Assert.Equal("", Find<Button>(set, "b_punti").Text);
            Find<Button>(set, "b_punti").PerformClick();
            // The command line "1|modpunti|False||1" removes "Modifica punti" from group 1's menu.
            Assert.DoesNotContain("Modifica punti", OpenMenu().Items.Cast<ToolStripItem>().Select(t => t.Text));
        }

        [Fact]
        public void TheDialogShowsTheMinimumForAnOutOfRangeHeightAndChecksAll()
        {
            Form set = StartWithSample();
            // Set after start so that only the dialog sees the value 50.
            MenuManager.Hgroup = 50;
            decimal shown = 0;
            bool[] groups = null, commands = null;
            WithModal(() => Item(set, "toolStripUp", "b_options").PerformClick(), dialog =>
            {
                shown = Find<NumericUpDown>(dialog, "num_H").Value;
                TreeView tvGroups = Find<TreeView>(dialog, "tvGroups"), tvSub = Find<TreeView>(dialog, "tvSub");
                tvGroups.ContextMenuStrip.Items["b_group_disabilita"].PerformClick();
                // Distinct reduces the checks to one value when every group node agrees, so {
                // false } means all were unchecked.
                groups = tvGroups.Nodes["root"].Nodes.Cast<TreeNode>().Select(n => n.Checked).Distinct().ToArray();
                tvGroups.SelectedNode = Group(dialog, "1");
                tvSub.ContextMenuStrip.Items["b_sub_disabilita"].PerformClick();
                // Disabling then enabling must leave every command under "Etichette" checked.
                tvSub.ContextMenuStrip.Items["b_sub_abilita"].PerformClick();
                commands = tvSub.Nodes["Etichette"].Nodes.Cast<TreeNode>().Select(n => n.Checked).Distinct().ToArray();
                // Cancel closes the dialog without applying the changes.
                dialog.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal(28, shown);
            Assert.Equal(new[] { false }, groups);
            Assert.Equal(new[] { true }, commands);
        }

        [Fact]
        public void DraggingMovesEntriesIntoAndOutOfSubgroupsButNoTitleIntoAnother()
        {
            WriteMenuFile(
                "ID_MnPunti  [->PUNTI)Gestione Punti]\n" +
                "ID_1  [PNT)Libero]^C^Clibero\n" +
                "ID_2  [->PNT)Primo]\n" +
                "ID_3  [<-PNT)Uno]^C^Cuno\n" +
                "ID_4  [->PNT)Secondo]\n" +
                "ID_5  [<-PNT)Due]^C^Cdue\n");
            Form set = StartMenu();
            WithModal(() => Item(set, "toolStripUp", "b_options").PerformClick(), dialog =>
            {
                Find<TreeView>(dialog, "tvGroups").SelectedNode = Group(dialog, "1");
                TreeView tvSub = Find<TreeView>(dialog, "tvSub");
                // Expanding gives nested nodes real bounds, which Drag uses to aim at the target.
                tvSub.ExpandAll();
                Drag(tvSub, "Secondo", "Uno");
                Drag(tvSub, "Libero", "Uno");
                Drag(tvSub, "Due", "Primo");
                dialog.DialogResult = DialogResult.Cancel;
            });
            // One entry ends with no subgroup; the rest are three in Primo and one in Secondo.
            Assert.Equal(new[] { "Primo", "Primo", "Primo", "Secondo", "" }, MenuManager.Punti.Select(t => t.SubGroup));
        }

        /// <summary>
        /// Drops the node named dragged on the node named target, as a Ctrl+drag does.
        /// </summary>
        private static void Drag(TreeView tree, string dragged, string target)
        {
            // Nodes.Find matches node names anywhere in the tree; Single fails the test if the
            // name is missing or repeated.
            TreeNode targetNode = tree.Nodes.Find(target, true).Single();
            // The drop point is two pixels inside the target node, converted to screen coordinates
            // because DragEventArgs carries screen coordinates.
            Point point = tree.PointToScreen(new Point(targetNode.Bounds.X + 2, targetNode.Bounds.Y + 2));
            var data = new DataObject(tree.Nodes.Find(dragged, true).Single());
            var args = new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.Move, DragDropEffects.Move);
            // OnDragDrop is protected, so reflection invokes it to run the tree's drop handling
            // without a real mouse drag.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { args });
        }
    }
}
