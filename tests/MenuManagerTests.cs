using System;
using System.Linq;
using Quatania.ProjectManager;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class MenuManagerTests : Host
    {
        private MenuManager Init(string menuFile)
        {
            WriteMenuFile(menuFile);
            var mm = new MenuManager(new TranslationManager(), Drawing);
            Assert.Equal(1, mm.Init());
            return mm;
        }

        [Fact]
        public void InitReadsTheVersionGroupsSubgroupsAndSeparators()
        {
            MenuManager mm = Init(
                "**CD_MAIN  [CIVIL Design 2025]\n" +
                "ID_MnPunti  [->PUNTI)Gestione Punti]\n" +
                "ID_UNO  [PNT)Uno]^C^Cuno\n" +
                "ID_Sep  [--]\n" +
                "ID_Sub  [->PNT)Sotto]\n" +
                "ID_DUE  [<-PNT)Due]^C^Cdue\n" +
                "ID_TRE  [PNT)Tre]^C^Ctre\n" +
                "ID_MnSez  [->SEZ)Sezioni]\n" +
                "ID_SEZ  [SEZ)Quattro]^C^Cquattro\n");

            Assert.Equal("2025", mm.CDver);
            Assert.Equal(new[] { "Uno", "--", "Sotto", "Due", "Tre" }, MenuManager.Punti.Select(t => t.Title));
            Assert.Equal(new[] { "", "", "Sotto", "Sotto", "" }, MenuManager.Punti.Select(t => t.SubGroup));
            Assert.Equal(new[] { "uno", "0", "g0", "due", "tre" }, MenuManager.Punti.Select(t => t.Command));
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, MenuManager.Punti.Select(t => t.Position));
            Assert.Equal("quattro", MenuManager.Sez.Single().Command);
            Assert.Equal(23, MenuManager.MenuGroups.Count(t => t.Value));
            Assert.Equal(9, MenuManager.Toolbox.Count);
        }

        [Fact]
        public void InitWithoutAMenuFileReturnsZero()
        {
            Assert.Equal(0, new MenuManager(new TranslationManager(), Drawing).Init());
        }

        [Fact]
        public void LaunchCommandSendsCdinitAlwaysAndOtherCommandsOnlyWhileInitialised()
        {
            var mm = new MenuManager(new TranslationManager(), Drawing);
            Environment.SetEnvironmentVariable("CD_INIZIALIZZATO", "0");
            mm.LaunchCommand("cdinit\n");
            mm.LaunchCommand("cdedit\n");
            Assert.Equal("\n" + Drawing.Name + ": cdinit\n", CommandLine.ToString());

            Environment.SetEnvironmentVariable("CD_INIZIALIZZATO", null);
            mm.LaunchCommand("cdedit\n");
            Assert.EndsWith(Drawing.Name + ": cdedit\n", CommandLine.ToString());

            new MenuManager(new TranslationManager(), null).LaunchCommand("cdinit\n");
            Assert.EndsWith("cdedit\n", CommandLine.ToString());
        }
    }
}
