/*
 * Checks how MenuManager turns the cd-c.mns menu file and CDMenuSettings.set into its static
 * lists, group switches and parameters, and how it writes them back. Each test writes its files
 * into Host's fresh folder, calls Init through the helper and reads the results from MenuManager's
 * static members, which Host resets before each test.
 */
using System;
using System.IO;
using System.Linq;
using Quatania.ProjectManager;
using Xunit;

namespace Quatania.PaletteMenu.Tests
{
    public class MenuManagerTests : Host
    {
        /// <summary>
        /// Writes the menu file, builds a manager on the test's drawing and fails the test unless
        /// Init returns 1.
        /// </summary>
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

            // CDver comes from the title on the **CD_MAIN line.
            Assert.Equal("2025", mm.CDver);
            Assert.Equal(new[] { "Uno", "--", "Sotto", "Due", "Tre" }, MenuManager.Punti.Select(t => t.Title));
            // The -> line opens Sotto and gives it an entry of its own; the <- line puts Due
            // inside it, and Tre, without a mark, is back at top level.
            Assert.Equal(new[] { "", "", "Sotto", "Sotto", "" }, MenuManager.Punti.Select(t => t.SubGroup));
            // Separators and subgroup headers get made-up commands: the first separator is 0 and
            // the first subgroup g0, and the Sign test below shows the next separator as 1.
            Assert.Equal(new[] { "uno", "0", "g0", "due", "tre" }, MenuManager.Punti.Select(t => t.Command));
            // Positions follow file order within the group, with separators and headers counted.
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, MenuManager.Punti.Select(t => t.Position));
            Assert.Equal("quattro", MenuManager.Sez.Single().Command);
            Assert.Equal(23, MenuManager.MenuGroups.Count(t => t.Value));
            Assert.Equal(9, MenuManager.Toolbox.Count);
        }

        [Fact]
        public void InitWithoutAMenuFileReturnsZero()
        {
            // Nothing is written to Folder, so there is no cd-c.mns to read.
            Assert.Equal(0, new MenuManager(new TranslationManager(), Drawing).Init());
        }

        [Fact]
        public void LaunchCommandSendsCdinitAlwaysAndOtherCommandsOnlyWhileInitialised()
        {
            var mm = new MenuManager(new TranslationManager(), Drawing);
            // The value 0 makes IsCDInizializzato false, so of the two commands only cdinit
            // reaches the command line.
            Environment.SetEnvironmentVariable("CD_INIZIALIZZATO", "0");
            mm.LaunchCommand("cdinit\n");
            mm.LaunchCommand("cdedit\n");
            Assert.Equal("\n" + Drawing.Name + ": cdinit\n", CommandLine.ToString());

            Environment.SetEnvironmentVariable("CD_INIZIALIZZATO", null);
            mm.LaunchCommand("cdedit\n");
            Assert.EndsWith(Drawing.Name + ": cdedit\n", CommandLine.ToString());

            // A manager with no drawing sends nothing: the command line still ends with the
            // earlier cdedit.
            new MenuManager(new TranslationManager(), null).LaunchCommand("cdinit\n");
            Assert.EndsWith("cdedit\n", CommandLine.ToString());
        }

        [Fact]
        public void EntryLinesGiveTitleCommandIconEnvironmentAndEnable()
        {
            // The icon is found through the entry's command: only the third entry, tre, gets one.
            File.WriteAllBytes(Path.Combine(Folder, "tre.bmp"), File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blank.png")));
            Init(
                "ID_MnPunti  [->PUNTI)Gestione Punti]\n" +
                "ID_1  [$(if,$(eq,$(getvar,\"CD-PX\"),1),,~)PNT)Uno]^C^C_x^C^Cuno\n" +
                "ID_2  [$(if,$(eq,$(getvar,\"CD-SE\"),1),~,)PNT)Due]^C^Cdue\n" +
                "ID_3  [PNT)Tre]^C^Ctre\n" +
                "ID_4  [PNT)Quattro]\n" +
                "ID_MnAssi  [->ASSI)Assi tracciati]\n" +
                "ID_HY8  [ASS)Tombino (HY-8)]^C^Ccdhy8\n");

            Assert.Equal(new[] { "Uno", "Due", "Tre", "Quattro" }, MenuManager.Punti.Select(t => t.Title));
            // Only the text after the last ^C^C is kept, as uno from _x^C^Cuno shows; an entry
            // with no command gets an empty one and, below, Enable false.
            Assert.Equal(new[] { "uno", "due", "tre", "" }, MenuManager.Punti.Select(t => t.Command));
            // The environment follows the conditional prefix: the CD-PX test leaves only ST, the
            // CD-SE test every flag but SE, and an entry with no prefix gets all four.
            Assert.Equal(new[] { CDAmbienti.ST, CDAmbienti.RR | CDAmbienti.PX | CDAmbienti.ST, CDAmbienti.ST | CDAmbienti.PX | CDAmbienti.RR | CDAmbienti.SE },
                MenuManager.Punti.Take(3).Select(t => t.Ambiente).ToArray());
            Assert.Equal(new[] { false, false, true, false }, MenuManager.Punti.Select(t => t.Icon != null));
            Assert.Equal(new[] { true, true, true, false }, MenuManager.Punti.Select(t => t.Enable));
            // The parenthesised part of the title is cut off, leaving the trailing space.
            Assert.Equal("Tombino ", MenuManager.Assi.Single().Title);
        }

        [Fact]
        public void GroupsEndAtSelezobjAndToolbarsAndTheBasinTitleCountsOnlyInsideAGroup()
        {
            Init(
                "ID_MnBac  [->BAC)Bacini idrografici]\n" +
                "ID_FUORI  [BAC)Fuori]^C^Cfuori\n" +
                "ID_MnSez  [->SEZ)Sezioni]\n" +
                "ID_SEZ  [SEZ)Sezione]^C^Csezione\n" +
                "ID_MnBac2  [->BAC)Bacini idrografici]\n" +
                "ID_BACINO  [BAC)Bacino]^C^Cbacino\n" +
                "ID_SELEZOBJ  [SEL)Seleziona]^C^Cselezobj\n" +
                "ID_DOPO  [BAC)Dopo]^C^Cdopo\n" +
                "ID_MnSign  [->SIGN)Segnaletica stradale]\n" +
                "ID_SEP  [--]\n" +
                "ID_SEGNALE  [SGN)Segnale]^C^Csegnale\n" +
                "ID_SEP2  [--]\n" +
                "***TOOLBARS\n" +
                "ID_OLTRE  [SGN)Oltre]^C^Coltre\n");

            // Fuori, after the basin header that opens the file, is dropped; Bacino, after the
            // second header, is kept, and Dopo, after the selezobj entry, is not.
            Assert.Equal("sezione", MenuManager.Sez.Single().Command);
            Assert.Equal("bacino", MenuManager.Bac.Single().Command);
            // The two separators are numbered 0 and 1, and Oltre, after ***TOOLBARS, is dropped.
            Assert.Equal(new[] { "0", "segnale", "1" }, MenuManager.Sign.Select(t => t.Command));
        }

        [Fact]
        public void ExtraCommandsFollowTheirAnchorsAndPositionsAreRenumbered()
        {
            Init(
                "ID_MnPoly  [->POLY)Gestione polilinee]\n" +
                "ID_P  [POL)P]^C^Cp\n" +
                "ID_POL2D2Q  [POL)Polilinea]^C^Cpol2d2q\n" +
                "ID_Q  [POL)Q]^C^Cq\n" +
                "ID_MnOggetti  [->OGGETTI)Gestione oggetti]\n" +
                "ID_A  [OGG)A]^C^Ca\n" +
                "ID_SOSTOBJ  [OGG)Sostituisci]^C^Csostobj\n" +
                "ID_B  [OGG)B]^C^Cb\n");

            // Three extra commands go in after pol2d2q and one after sostobj, and positions are
            // renumbered from 0, so q ends at 5 and b at 3.
            Assert.Equal(new[] { "p", "pol2d2q", "CDPOLFILTER", "CDPOLVXDEL", "CDPOLEXP", "q" }, MenuManager.Poly.Select(t => t.Command));
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, MenuManager.Poly.Select(t => t.Position));
            Assert.Equal(new[] { "a", "sostobj", "CDSESIZE", "b" }, MenuManager.Oggetti.Select(t => t.Command));
            Assert.Equal(new[] { 0, 1, 2, 3 }, MenuManager.Oggetti.Select(t => t.Position));
        }

        [Fact]
        public void TheSettingsFileSetsParametersGroupsAndCommands()
        {
            File.WriteAllText(Path.Combine(Folder, "CDMenuSettings.set"),
                "ONLYICONS|true\nHGROUP|35\n" +
                "***GROUPS***\n2|False\n2|True\nx|True\n" +
                "***COMMANDS***\n1|UNO|False||0\n1|due|False\n1|tre|False|Sotto|7\n");
            Init(
                "ID_MnPunti  [->PUNTI)Gestione Punti]\n" +
                "ID_1  [PNT)Uno]^C^Cuno\n" +
                "ID_2  [PNT)Due]^C^Cdue\n" +
                "ID_3  [PNT)Tre]^C^Ctre\n");

            Assert.True(MenuManager.OnlyIconsGroup);
            Assert.Equal(35, MenuManager.Hgroup);
            Assert.False(MenuManager.MenuGroups[MenuManager.MENU.POLY]);
            Assert.True(MenuManager.MenuGroups[MenuManager.MENU.NONE]);
            // UNO does not match uno, so Uno stays visible; due has only three fields and keeps
            // its values; tre is hidden, put in Sotto and moved to 7.
            Assert.Equal(new[] { true, true, false }, MenuManager.Punti.Select(t => t.Visible));
            Assert.Equal(new[] { "", "", "Sotto" }, MenuManager.Punti.Select(t => t.SubGroup));
            Assert.Equal(new[] { 0, 1, 7 }, MenuManager.Punti.Select(t => t.Position));
        }

        [Fact]
        public void WhatSaveMenuSettingsWritesLoadMenuSettingsReadsBack()
        {
            string menuFile = "ID_MnPunti  [->PUNTI)Gestione Punti]\nID_1  [PNT)Uno]^C^Cuno\nID_2  [PNT)Due]^C^Cdue\n";
            MenuManager mm = Init(menuFile);
            MenuManager.Punti[0].Visible = false;
            MenuManager.Punti[0].SubGroup = "Sotto";
            MenuManager.Punti[0].Position = 5;
            MenuManager.MenuGroups[MenuManager.MENU.SEZ] = false;
            MenuManager.OnlyIconsGroup = true;
            MenuManager.Hgroup = 33;
            mm.SaveMenuSettings();

            // Lists and parameters are reset, so the second Init can get the changed values only
            // from the file that SaveMenuSettings wrote.
            mm.ResetListe();
            MenuManager.OnlyIconsGroup = false;
            MenuManager.Hgroup = 28;
            Init(menuFile);
            Assert.True(MenuManager.OnlyIconsGroup);
            Assert.Equal(33, MenuManager.Hgroup);
            Assert.False(MenuManager.MenuGroups[MenuManager.MENU.SEZ]);
            // With SEZ off, 22 groups stay on, against the 23 in the first test.
            Assert.Equal(22, MenuManager.MenuGroups.Count(t => t.Value));
            MenuItem uno = MenuManager.Punti[0];
            Assert.Equal(new object[] { false, "Sotto", 5 }, new object[] { uno.Visible, uno.SubGroup, uno.Position });
        }
    }
}
