/*
 * Tests starting and using the palette. A normal start gives a visible set titled with the
 * version. The palette is refused when CD_INIZIALIZZATO is "0", and a missing menu file shows a
 * message. A startup exception goes to the command line. Group menu entries, toolbar buttons and
 * toolbox entries write their commands to the command line. Close empties the palette and the
 * lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class StartMenuTests : Host
    {
        [Fact]
        public void OpensTheMenuInAVisibleSetNamedWithTheVersion()
        {
            Form set = StartWithSample();
            Assert.True(set.Visible);
            Assert.Equal("CIVIL Design 2024", set.Text);
            // The sample menu yields 24 buttons in the layout panel.
            Assert.Equal(24, Find<TableLayoutPanel>(set, "tlp").Controls.OfType<Button>().Count());
        }

        [Fact]
        public void AHostThatIsNotInitialisedGetsNoPalette()
        {
            CopySampleMenuFile();
            // With this value StartMenu returns null and leaves Punti empty.
            Environment.SetEnvironmentVariable("CD_INIZIALIZZATO", "0");
            Assert.Null(StartMenu());
            Assert.Empty(MenuManager.Punti);
        }

        [Fact]
        public void NoMenuFileGivesTheMessageAndNoPalette()
        {
            string message = null;
            // No menu file is copied first, so the start fails and its message box is answered
            // here.
            WithModal(() => CDPaletteCommand.StartMenu(0), box =>
            {
                message = MessageText(box);
                box.DialogResult = DialogResult.OK;
            });
            Assert.Equal("Problemi nella creazione del menu!", message);
            // The failed start leaves no form open.
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void AnExceptionGoesToTheDrawingsCommandLine()
        {
            CopySampleMenuFile();
            // "alto" is not a number for HGROUP, so loading the settings throws during start.
            File.WriteAllText(Path.Combine(Folder, "CDMenuSettings.set"), "HGROUP|alto\n");
            Assert.Null(StartMenu());
            Assert.StartsWith("\nError: ", CommandLine.ToString());
        }

        [Fact]
        public void AGroupMenuEntrySendsItsCommand()
        {
            Form set = StartWithSample();
            Find<Button>(set, "b_punti").PerformClick();
            ContextMenuStrip menu = OpenMenu();
            menu.Items.Cast<ToolStripItem>().Single(t => t.Text == "Inserisci punti").PerformClick();
            // The command is written as a new line prefixed with the drawing's name.
            Assert.Equal("\n" + Drawing.Name + ": inspunti\n", CommandLine.ToString());
        }

        [Fact]
        public void AToolbarButtonSendsItsCommand()
        {
            Form set = StartWithSample();
            Item(set, "toolStripUpCmd", "b_cdgestdin").PerformClick();
            Assert.EndsWith(": cdgestdin\n", CommandLine.ToString());
        }

        [Fact]
        public void AToolboxEntrySendsItsCommand()
        {
            Form set = StartWithSample();
            var toolbox = (ToolStripDropDownButton)Item(set, "toolStripUpCmd", "cb_toolbox");
            Assert.Equal(9, toolbox.DropDownItems.Count);
            // Index 8 is the last of the nine toolbox entries.
            toolbox.DropDownItems[8].PerformClick();
            Assert.EndsWith(": cdwatershed\n", CommandLine.ToString());
        }

        [Fact]
        public void TheCloseButtonRemovesThePaletteAndEmptiesTheLists()
        {
            Form set = StartWithSample();
            Item(set, "toolStripUp", "b_close").PerformClick();
            Assert.False(set.Visible);
            // Closing hides the set, removes its controls and clears Punti.
            Assert.Empty(set.Controls);
            Assert.Empty(MenuManager.Punti);
        }
    }
}
