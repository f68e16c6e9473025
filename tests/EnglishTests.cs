/*
 * Checks the English side of the translation: each test finds a Language.set reading ENG in the
 * host folder, and Dispose undoes it. One test fills the static word list by reflection to see how
 * TrMsg pairs the ITA and ENG lists by index. The other starts the palette on a small menu file
 * and reads the translated button, tool strip items, group title, commands and options dialog.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class EnglishTests : Host
    {
        public EnglishTests()
        {
            // Host's constructor runs first, so Folder exists when this file is written.
            File.WriteAllText(Path.Combine(Folder, "Language.set"), "ENG\n");
        }

        /// <summary>
        /// The word list is loaded once a process: it is emptied, so the next test reads Italian.
        /// </summary>
        public override void Dispose()
        {
            // Deleted before base.Dispose removes the folder, since File.Delete throws once the
            // folder is gone.
            File.Delete(Path.Combine(Folder, "Language.set"));
            WordList().Clear();
            new TranslationManager().CreateDictionary();
            base.Dispose();
        }

        private static Dictionary<string, List<string>> WordList()
        {
            // GetValue takes null because the field is static; a renamed field leaves GetField
            // returning null and the call throws.
            return (Dictionary<string, List<string>>)typeof(TranslationManager).GetField("dizionario", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void TheFirstOfTwoEqualItalianTextsWinsAndWithoutBothColumnsNothingIsTranslated()
        {
            var tm = new TranslationManager();
            tm.CreateDictionary();
            WordList().Clear();
            // ITA and ENG are read by index: Punti sits at 0 and 1, and the expected Points, at 0,
            // shows that the first match is taken.
            WordList().Add("ITA", new List<string> { "Punti", "Punti" });
            WordList().Add("ENG", new List<string> { "Points", "Dots" });
            Assert.Equal("Points", tm.TrMsg("Punti"));
            Assert.Equal("Linee", tm.TrMsg("Linee"));

            // With ENG gone, even a listed word comes back in Italian.
            WordList().Remove("ENG");
            WordList().Add("DEU", new List<string> { "Punkte", "Punkte" });
            Assert.Equal("Punti", tm.TrMsg("Punti"));
        }

        [Fact]
        public void TheEnglishInterfaceTranslatesThePaletteTheDialogAndTheMenuFileTitles()
        {
            WriteMenuFile(
                "**CD_MAIN  [CIVIL Design 2025]\n" +
                "ID_MnPoints  [->POINTS)Points management]\n" +
                "ID_INSPOINTS  [PNT)Insert points]^C^Cinspunti\n" +
                "ID_MnEntities  [->ENT)Edit entities]\n" +
                "ID_ENTEDIT  [ENT)Edit entity]^C^Centmod\n");
            Form set = StartMenu();

            Assert.Equal("Points", Find<Button>(set, "b_punti").Text);
            Assert.Equal("Close", Item(set, "toolStripUp", "b_close").Text);
            Assert.Equal("TERRAIN", MenuManager.Toolbox[0].Title);
            Assert.Equal("inspunti", MenuManager.Punti.Single().Command);
            Assert.Equal("entmod", MenuManager.Entita.Single().Command);

            // Translating a drop-down button's items goes past a separator among them.
            var toolbox = (ToolStripDropDownButton)Item(set, "toolStripUpCmd", "cb_toolbox");
            toolbox.DropDownItems.Insert(0, new ToolStripSeparator());
            // Italian text is put back so that Translate has something to change.
            toolbox.DropDownItems[1].Text = "TERRENO";
            TranslateForm.Translate(Find<ToolStrip>(set, "toolStripUpCmd"), new TranslationManager());
            Assert.Equal("TERRAIN", toolbox.DropDownItems[1].Text);

            string title = null, root = null;
            WithModal(() => Item(set, "toolStripUp", "b_options").PerformClick(), dialog =>
            {
                title = dialog.Text;
                root = Find<TreeView>(dialog, "tvGroups").Nodes["root"].Text;
                dialog.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal("CIVIL Design TOOLBOX Menu Settings", title);
            Assert.Equal("MENU GROUPS", root);
        }
    }
}
