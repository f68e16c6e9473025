using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class PaletteSetTests : Host
    {
        private Form StartWithSample()
        {
            CopySampleMenuFile();
            return StartMenu();
        }

        [Fact]
        public void HidingTheSetClosesThePalette()
        {
            Form set = StartWithSample();
            ((CDPaletteMenu)set.Controls[0]).PaletteSet.Visible = false;
            Assert.False(set.Visible);
            Assert.Empty(set.Controls);
            Assert.Empty(MenuManager.Punti);
            Assert.Empty(MenuManager.MenuGroups);
        }
    }
}
