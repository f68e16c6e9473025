/*
 * Drives the palette through its window: each test starts the menu as the host does, then plays
 * the user or the host by hiding the set, clicking group buttons, changing drawings, painting or
 * resizing. It then checks the controls, the open context menu and MenuManager's static state.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class PaletteTests : Host
    {
        private static CDPaletteMenu Palette(Form set)
        {
            return (CDPaletteMenu)set.Controls[0];
        }

        /// <summary>
        /// What the window system does to a palette that it paints.
        /// </summary>
        private static void Paint(Form set)
        {
            Palette(set).DrawToBitmap(new Bitmap(110, 725), new Rectangle(0, 0, 110, 725));
        }

        [Fact]
        public void HidingTheSetClosesThePalette()
        {
            Form set = StartWithSample();
            // Hiding raises Hide, and the expected result is that the palette leaves the set and
            // MenuManager's lists are emptied.
            Palette(set).PaletteSet.Visible = false;
            Assert.False(set.Visible);
            Assert.Empty(set.Controls);
            Assert.Empty(MenuManager.Punti);
            Assert.Empty(MenuManager.MenuGroups);
        }

        [Fact]
        public void TheGroupMenuOrdersFiltersAndDisablesItsEntries()
        {
            WriteMenuFile(
                "ID_MnPunti  [->PUNTI)Gestione Punti]\n" +
                "ID_1  [PNT)Primo]^C^Cprimo\n" +
                "ID_2  [PNT)Nascosto]^C^Cnascosto\n" +
                "ID_3  [--]\n" +
                "ID_4  [$(if,$(eq,$(getvar,\"CD-SE\"),1),,~)PNT)Solo SE]^C^Csolose\n" +
                "ID_5  [PNT)Senza comando]\n" +
                "ID_6  [->PNT)Pieno]\n" +
                "ID_7  [<-PNT)Dentro]^C^Cdentro\n" +
                "ID_8  [->PNT)Vuoto]\n" +
                "ID_9  [--]\n" +
                "ID_10  [<-PNT)Nascosto dentro]^C^Cnascostodentro\n");
            // The settings move Primo to 20, past the rest, and hide Nascosto as well as the only
            // entry under Vuoto.
            File.WriteAllText(Path.Combine(Folder, "CDMenuSettings.set"),
                "***COMMANDS***\n1|primo|True||20\n1|nascosto|False||1\n1|nascostodentro|False|Vuoto|9\n");
            Form set = StartMenu();
            Find<Button>(set, "b_punti").PerformClick();

            ToolStripItem[] items = OpenMenu().Items.Cast<ToolStripItem>().ToArray();
            // Vuoto, left with no visible entry, and the second separator do not show; the first
            // separator leads because Primo has moved away.
            Assert.Equal(new[] { "", "Solo SE", "Senza comando", "Pieno", "Primo" }, items.Select(t => t.Text));
            Assert.IsType<ToolStripSeparator>(items[0]);
            // Solo SE is off because Host runs in ST, and Senza comando because it has no command;
            // Pieno opens a submenu whose item holds dentro as its Tag.
            Assert.Equal(new[] { false, false, true, true }, items.Skip(1).Select(t => t.Enabled));
            Assert.Equal("dentro", ((ToolStripMenuItem)items[3]).DropDownItems[0].Tag);
        }

        [Fact]
        public void TheGroupMenuOpensToTheLeftWhenTheSetIsDockedRight()
        {
            Form set = StartWithSample();
            Button button = Find<Button>(set, "b_punti");
            int left = button.PointToScreen(Point.Empty).X;
            button.PerformClick();
            // Undocked, the menu opens past the button's right edge.
            Assert.True(OpenMenu().Left >= left + button.Width);
            OpenMenu().Close();

            Palette(set).PaletteSet.Dock = DockSides.Right;
            button.PerformClick();
            Assert.True(OpenMenu().Left < left);
        }

        [Fact]
        public void CommandsFollowTheCurrentDrawingAndNoDrawingDisablesThePalette()
        {
            Form set = StartWithSample();
            // Add makes Other.dwg current, so the command goes to it and not to Drawing.
            Document other = DocumentManager.Add("Other.dwg");
            Item(set, "toolStripUpCmd", "b_edit").PerformClick();
            Assert.Equal("\nOther.dwg: cdedit\n", CommandLine.ToString());

            DocumentManager.MdiActiveDocument = null;
            Assert.False(Palette(set).Enabled);
            DocumentManager.MdiActiveDocument = other;
            Assert.True(Palette(set).Enabled);

            // Closing Other makes the last drawing in the list, Drawing, current, so the palette
            // stays on. Closing Drawing too leaves no drawing and raises only DocumentDestroyed,
            // so that event alone has to turn the palette off.
            other.CloseAndDiscard();
            Assert.True(Palette(set).Enabled);
            Drawing.CloseAndDiscard();
            Assert.False(Palette(set).Enabled);
        }

        [Fact]
        public void PaintAppliesColoursHiddenGroupsAndOnlyIconsAgain()
        {
            Form set = StartWithSample();
            var tooltips = (ToolTip)typeof(CDPaletteMenu).GetField("tt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Palette(set));
            Button punti = Find<Button>(set, "b_punti");
            MenuManager.OnlyIconsGroup = true;
            MenuManager.MenuGroups[MenuManager.MENU.POLY] = false;
            // The statics are changed first, and only Paint applies them.
            Paint(set);

            Assert.Equal(CDPaletteCommand.BgColor, Find<TableLayoutPanel>(set, "tlp").BackColor);
            Assert.Equal(0f, Find<TableLayoutPanel>(set, "tlp").RowStyles[2].Height);
            Assert.Equal("", punti.Text);
            // With icons only, the group button shows no text and its title moves to the tooltip;
            // when icons only is turned back off, the text returns and the tooltip is emptied.
            Assert.Equal("Gestione Punti", tooltips.GetToolTip(punti));

            MenuManager.OnlyIconsGroup = false;
            Paint(set);
            Assert.Equal("Punti", punti.Text);
            Assert.Equal("", tooltips.GetToolTip(punti));
        }

        [Fact]
        public void ANarrowPaletteHasATallerToolbarRowAndGroupsThatDoNotFitScroll()
        {
            Form set = StartWithSample();
            var tlp = Find<TableLayoutPanel>(set, "tlp");
            // At width 90 the toolbar row is 70 high and the groups scroll; at width 200 it is 50
            // high and they do not scroll.
            set.ClientSize = new Size(90, 300);
            Application.DoEvents();
            Assert.Equal(70f, tlp.RowStyles[0].Height);
            Assert.True(tlp.AutoScroll);

            set.ClientSize = new Size(200, 725);
            Application.DoEvents();
            Assert.Equal(50f, tlp.RowStyles[0].Height);
            Assert.False(tlp.AutoScroll);
        }
    }
}
