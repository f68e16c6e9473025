using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class SettingsTests : Host
    {
        private string SettingsFile
        {
            get { return Path.Combine(Folder, "CDMenuSettings.set"); }
        }

        /// <summary>
        /// A settings file as SaveMenuSettings writes it, with the group Polilinee hidden.
        /// </summary>
        private void WriteSettings(string parameters, string commands)
        {
            string groups = string.Concat(Enumerable.Range(1, 23).Select(i => i + "|" + (i != 2) + "\n"));
            File.WriteAllText(SettingsFile, parameters + "***GROUPS***\n" + groups + "***COMMANDS***\n" + commands);
        }

        private Form StartWithSample()
        {
            CopySampleMenuFile();
            return StartMenu();
        }

        private static TreeNode Group(Form dialog, string key)
        {
            return Find<TreeView>(dialog, "tvGroups").Nodes["root"].Nodes[key];
        }

        [Fact]
        public void OkAppliesAndSavesTheChoices()
        {
            Form set = StartWithSample();
            WithModal(() => Item(set, "toolStripUp", "b_options").PerformClick(), dialog =>
            {
                Group(dialog, "2").Checked = false;
                Find<CheckBox>(dialog, "ck_OnlyIcons").Checked = true;
                Find<NumericUpDown>(dialog, "num_H").Value = 32;
                Find<TreeView>(dialog, "tvGroups").SelectedNode = Group(dialog, "1");
                Find<TreeView>(dialog, "tvSub").Nodes["Modifica punti"].Checked = false;
                Find<Button>(dialog, "b_ok").PerformClick();
            });

            string[] saved = File.ReadAllLines(SettingsFile);
            Assert.Equal(new[] { "ONLYICONS|True", "HGROUP|32", "***GROUPS***", "1|True", "2|False" }, saved.Take(5));
            Assert.Contains("1|modpunti|False||1", saved);
            var tlp = Find<TableLayoutPanel>(set, "tlp");
            Assert.Equal(new[] { 32f, 0f, 32f }, new[] { 1, 2, 3 }.Select(i => tlp.RowStyles[i].Height));
            Assert.Equal("", Find<Button>(set, "b_punti").Text);
        }

        [Fact]
        public void RestoreDeletesTheSettingsAndRebuildsTheMenu()
        {
            WriteSettings("", "");
            Form set = StartWithSample();
            string message = null;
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
            Assert.Equal(28f, Find<TableLayoutPanel>(set, "tlp").RowStyles[2].Height);
            Assert.Equal(9, ((ToolStripDropDownButton)Item(set, "toolStripUpCmd", "cb_toolbox")).DropDownItems.Count);
        }

        [Fact]
        public void SavedSettingsAreReadAtStart()
        {
            WriteSettings("ONLYICONS|True\nHGROUP|30\n", "1|modpunti|False||1\n");
            Form set = StartWithSample();

            var tlp = Find<TableLayoutPanel>(set, "tlp");
            Assert.Equal(new[] { 30f, 0f }, new[] { 1, 2 }.Select(i => tlp.RowStyles[i].Height));
            Assert.Equal("", Find<Button>(set, "b_punti").Text);
            Find<Button>(set, "b_punti").PerformClick();
            Assert.DoesNotContain("Modifica punti", OpenMenu().Items.Cast<ToolStripItem>().Select(t => t.Text));
        }
    }
}
