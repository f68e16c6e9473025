/*
 * Builds and persists the command menus of a palette, grouped by the MENU values, for a drawing
 * editor. Init fills two fixed lists in code, then parses the menu file cd-c.mns from the program
 * folder into one static list per group. It then inserts a few commands that the file lacks, and
 * finally applies the user's saved layout from CDMenuSettings.set. SaveMenuSettings writes that
 * same layout back, and ResetListe empties everything so the next Init rebuilds it. The item lists
 * and the reload flag are static and shared by every instance, while the parse counters, the
 * translator and the target document belong to each instance.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Quatania.ProjectManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Quatania.PaletteMenu
{
    /// <summary>
    /// Holds the menu state and sends menu commands to the active drawing. Init must run before the
    /// lists are read, because it also sets the folder path used by the save and delete methods.
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// The numbers are stored in the settings file as group keys, so renumbering a value would
        /// attach saved groups and commands to the wrong list. NONE has no list: GetMenuGroupList
        /// returns null for it.
        /// </summary>
        public enum MENU
        {
            NONE = 0,
            PUNTI = 1,
            POLY = 2,
            RASTER = 3,
            CARTGEO = 4,
            TOPO = 5,
            MODELLI = 6,
            SPIANA = 7,
            ASSI = 8,
            INTERS = 9,
            PROF = 10,
            SEZ = 11,
            SIGN = 12,
            MODVIS = 13,
            BAC = 14,
            ACQ = 15,
            SEW = 16,
            NUVOLE = 17,
            FOTOMODEL = 18,
            BIM = 19,
            IO = 20,
            TABDATI = 21,
            OGGETTI = 22,
            ENTITA = 23
        }

        /// <summary>
        /// Read from and written to the settings file under the key ONLYICONS; its default applies
        /// when the file has no such line.
        /// </summary>
        public static bool OnlyIconsGroup { get; set; } = false;
        /// <summary>
        /// Read from and written to the settings file under the key HGROUP; 28 is used when the
        /// file is missing or has no such line.
        /// </summary>
        public static int Hgroup { get; set; } = 28;

        /// <summary>
        /// One list per group, filled in file order by ReadMNS; each item's Position is its running
        /// index within the group.
        /// </summary>
        public static List<MenuItem> Punti { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Poly { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Raster { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Cartgeo { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Topo { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Modelli { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Spiana { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Assi { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Inters { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Prof { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Sez { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Sign { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Modvis { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Bac { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Acq { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Sew { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Nuvole { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Fotomodel { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Bim { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Io { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Tabdati { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Oggetti { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Entita { get; set; } = new List<MenuItem>();
        /// <summary>
        /// Toolbox and Supporto are filled in code by Init and are not reachable through
        /// GetMenuGroupList, so they are neither saved nor overridden by the settings file.
        /// </summary>
        public static List<MenuItem> Toolbox { get; set; } = new List<MenuItem>();
        public static List<MenuItem> Supporto { get; set; } = new List<MenuItem>();

        /// <summary>
        /// Per-group flag read from the settings file, or set to true for all 23 groups when the
        /// file is missing; cleared and rebuilt on each reload.
        /// </summary>
        public static Dictionary<MENU, bool> MenuGroups = new Dictionary<MENU, bool>();

        /// <summary>
        /// Translates the fixed titles and the header texts that ReadMNS compares menu lines
        /// against.
        /// </summary>
        private TranslationManager diz;
        /// <summary>
        /// Document that LaunchCommand sends commands to; it may be null, in which case nothing is
        /// sent.
        /// </summary>
        private Document dwg;

        /// <summary>
        /// Four characters taken from the header line of the menu file; stays empty if no such line
        /// is read.
        /// </summary>
        private string _CDver = "";
        public string CDver { get { return _CDver; } }
        /// <summary>
        /// Folder prefix read in Init; file names are appended to it directly, so it has to end
        /// with a path separator.
        /// </summary>
        private string cdpath = "";
        /// <summary>
        /// Title of the submenu whose items are being read; set by a "-&gt;" line and cleared after
        /// a "&lt;-" line, and kept between calls to GetMNS_MenuItem.
        /// </summary>
        private string tempSubGroup = "";
        /// <summary>
        /// Static, so once any instance has loaded the menus, later Init calls on any instance skip
        /// the load until ResetListe sets it back to true.
        /// </summary>
        private static bool isToReload = true;

        /// <summary>
        /// Only stores its arguments; no file is read until Init.
        /// </summary>
        public MenuManager(TranslationManager _tm, Document _dwg)
        {
            this.diz = _tm;
            this.dwg = _dwg;
        }

        /// <summary>
        /// Returns 1 when the lists are already loaded, otherwise the result of ReadMNS: 0 if the
        /// menu file is missing, 1 if it was read. In both cases the extra items and the settings
        /// are still applied.
        /// </summary>
        public int Init()
        {
            // Read before the reload check so that SaveMenuSettings and DeleteMenuSettings see the
            // current folder even when the lists are not rebuilt.
            this.cdpath = CDProjectManager.Utils.GetCDPath();
            // Items are added with Add, so loading twice without ResetListe would duplicate every
            // entry; this flag prevents that.
            if (!isToReload)
            {
                return 1;
            }

            // Toolbox
            Toolbox.Add(new MenuItem(diz.TrMsg("TERRENO"), "cdterrain", CDAmbienti.ST, Properties.Resources.Letter_T));
            // Toolbox items are fixed here rather than read from the menu file, where the TOOLBOX
            // header makes ReadMNS stop collecting.
            Toolbox.Add(new MenuItem(diz.TrMsg("RILIEVO"), "cdsurvey", CDAmbienti.ST, Properties.Resources.Letter_R));
            Toolbox.Add(new MenuItem(diz.TrMsg("STRADE"), "cdroad", CDAmbienti.ST, Properties.Resources.Letter_S));
            Toolbox.Add(new MenuItem(diz.TrMsg("FERROVIE"), "cdrail", CDAmbienti.ST, Properties.Resources.Letter_F));
            Toolbox.Add(new MenuItem(diz.TrMsg("RETI TECNOLLOGICHE"), "cdnets", CDAmbienti.ST, Properties.Resources.Letter_N));
            // A "--" title is the separator form that ReadMNS also produces.
            Toolbox.Add(new MenuItem("--", "", CDAmbienti.NONE, null));
            Toolbox.Add(new MenuItem(diz.TrMsg("ACQUEDOTTI"), "cdacq", CDAmbienti.ST, Properties.Resources.Letter_A));
            Toolbox.Add(new MenuItem(diz.TrMsg("RETI DI DRENAGGIO"), "cdsewer", CDAmbienti.ST, Properties.Resources.Letter_D));
            Toolbox.Add(new MenuItem(diz.TrMsg("BACINI IDROGRAFICI"), "cdwatershed", CDAmbienti.ST, Properties.Resources.Letter_B));

            // Supporto
            Supporto.Add(new MenuItem(diz.TrMsg("Guida interattiva..."), "cdhelp", CDAmbienti.ST, null));
            Supporto.Add(new MenuItem(diz.TrMsg("Video tutorials"), "cdplayer", CDAmbienti.ST, null));
            Supporto.Add(new MenuItem(diz.TrMsg("Informazioni su..."), "infocd", CDAmbienti.ST, null));
            Supporto.Add(new MenuItem("--", "", CDAmbienti.ST, null));
            Supporto.Add(new MenuItem(diz.TrMsg("Attiva-Disattiva Tooltip"), "cdttp", CDAmbienti.ST, null));
            Supporto.Add(new MenuItem(diz.TrMsg("Imposta stampante"), "impst", CDAmbienti.ST, null));

            // Fills the group lists; it has to come before the next two steps, which locate and
            // update items by their command.
            int ret = ReadMNS();

            // Runs before the settings are applied, so saved visibility, subgroup and position can
            // also target the inserted commands.
            Add_NO_MNS_Items();
            // Overrides the parsed values of items that the saved file lists; items the file does
            // not list keep the values from the menu file.
            LoadMenuSettings();
            // Cleared only after a full load, so the next Init returns early.
            isToReload = false;
            return ret;
        }
        /// <summary>
        /// Reads a line-based file of "|"-separated fields in three parts: free parameters, then a
        /// GROUPS section, then a COMMANDS section. It always returns 1; a missing file gives the
        /// default of every group enabled.
        /// </summary>
        private int LoadMenuSettings()
        {
            // Cleared first because entries are added, and a second Add of the same key would
            // throw.
            MenuGroups.Clear();
            string fileSet = cdpath + "CDMenuSettings.set";
            if (File.Exists(fileSet))
            {
                // -1 means no section header has been read yet; only lines in that state reach the
                // ONLYICONS and HGROUP checks below, so those keys are read only before the first
                // header, as SaveMenuSettings writes them.
                int act = -1;

                StreamReader r = new StreamReader(fileSet);
                string line;
                string[] seps = new string[] { "|" };

                while (!r.EndOfStream)
                {
                    line = r.ReadLine();

                    // Header lines switch the section and are not themselves parsed.
                    if (line == "***GROUPS***")
                    {
                        act = 0;
                        continue;
                    }
                    if (line == "***COMMANDS***")
                    {
                        act = 1;
                        continue;
                    }

                    // Gruppi
                    if (act == 0)
                    {
                        // Group lines have the form "number|flag"; for example "3|False" disables
                        // RASTER. A number that does not parse becomes 0, that is NONE.
                        string[] parts = line.Split(seps, StringSplitOptions.None);
                        if (parts.Length == 2)
                        {
                            int istr = 0;
                            bool estr = false;

                            int.TryParse(parts[0], out istr);
                            // bool.ToString writes "True" or "False", so the value is lower-cased
                            // before the comparison.
                            if (parts[1].ToLower() == "true") estr = true;
                            else estr = false;

                            // When a group appears twice, the first line wins.
                            if (!MenuGroups.ContainsKey((MENU)istr))
                            {
                                MenuGroups.Add((MENU)istr, estr);
                            }
                        }
                        continue;
                    }

                    // Comandi
                    if (act == 1)
                    {
                        string[] vals = line.Split(seps, StringSplitOptions.None);
                        // Command lines have the form "group|command|visible|subgroup|position";
                        // lines with fewer than five fields are skipped, and extra fields are
                        // ignored.
                        if (vals.Length >= 5)
                        {
                            int igrp = 0;
                            int.TryParse(vals[0], out igrp);
                            MENU grp = (MENU)igrp;

                            // Unknown group numbers, and NONE, give null and the line is ignored.
                            List<MenuItem> plist = GetMenuGroupList(grp);
                            if (plist != null)
                            {
                                // Items are matched by Command, which for separators is their
                                // index within the group, such as "0", and for submenu titles
                                // without their own command is "g" plus a number. Only the first
                                // item with that command is updated.
                                MenuItem item = plist.FirstOrDefault(t => t.Command == vals[1]);
                                if (item != null)
                                {
                                    item.Visible = vals[2].ToLower() == "true";
                                    item.SubGroup = vals[3];

                                    int ipos = 0;
                                    // A position that does not parse becomes 0.
                                    int.TryParse(vals[4], out ipos);
                                    item.Position = ipos;
                                }
                            }
                        }
                        continue;
                    }

                    // Parametri vari
                    {
                        // Only reached while no section header has been seen.
                        string[] vals = line.Split(seps, StringSplitOptions.None);
                        if (vals.Length == 2)
                        {
                            if (vals[0] == "ONLYICONS")
                            {
                                OnlyIconsGroup = vals[1].ToLower() == "true";
                            }
                            if (vals[0] == "HGROUP")
                            {
                                // Unlike the TryParse calls above, Convert.ToInt32 throws on text
                                // that is not an integer.
                                Hgroup = Convert.ToInt32(vals[1]);
                            }
                        }
                    }
                }
                r.Close();
                return 1;
            }
            else
            {
                // Without a settings file every group is enabled; Toolbox and Supporto have no
                // entry here.
                MenuGroups.Add(MENU.PUNTI, true);
                MenuGroups.Add(MENU.POLY, true);
                MenuGroups.Add(MENU.RASTER, true);
                MenuGroups.Add(MENU.CARTGEO, true);
                MenuGroups.Add(MENU.TOPO, true);
                MenuGroups.Add(MENU.MODELLI, true);
                MenuGroups.Add(MENU.SPIANA, true);
                MenuGroups.Add(MENU.ASSI, true);
                MenuGroups.Add(MENU.INTERS, true);
                MenuGroups.Add(MENU.PROF, true);
                MenuGroups.Add(MENU.SEZ, true);
                MenuGroups.Add(MENU.SIGN, true);
                MenuGroups.Add(MENU.MODVIS, true);
                MenuGroups.Add(MENU.BAC, true);
                MenuGroups.Add(MENU.ACQ, true);
                MenuGroups.Add(MENU.SEW, true);
                MenuGroups.Add(MENU.NUVOLE, true);
                MenuGroups.Add(MENU.FOTOMODEL, true);
                MenuGroups.Add(MENU.BIM, true);
                MenuGroups.Add(MENU.IO, true);
                MenuGroups.Add(MENU.TABDATI, true);
                MenuGroups.Add(MENU.OGGETTI, true);
                MenuGroups.Add(MENU.ENTITA, true);
            }

            return 1;
        }
        /// <summary>
        /// Writes the format LoadMenuSettings reads, so the two must change together. The
        /// parameters go first because the reader accepts them only before the first section
        /// header.
        /// </summary>
        public void SaveMenuSettings()
        {
            string fileSet = cdpath + "CDMenuSettings.set";
            // The StreamWriter overload taking only a path overwrites any existing file.
            StreamWriter sw = new StreamWriter(fileSet);

            sw.WriteLine("ONLYICONS|" + OnlyIconsGroup.ToString());
            sw.WriteLine("HGROUP|" + Hgroup.ToString());

            sw.WriteLine("***GROUPS***");
            // Only the groups currently in MenuGroups are written, with their enum number and
            // flag, for example "5|True".
            foreach (MENU grp in MenuGroups.Keys)
            {
                string istr = ((int)grp).ToString();
                string estr = MenuGroups[grp].ToString();
                sw.WriteLine(istr + "|" + estr);
            }

            sw.WriteLine("***COMMANDS***");
            // Every item of every group list is written, including separators and submenu titles,
            // in list order. NONE gives no list and is skipped.
            foreach (MENU el in Enum.GetValues(typeof(MENU)))
            {
                List<MenuItem> plist = GetMenuGroupList(el);
                if (plist != null)
                {
                    plist.ForEach(t =>
                    {
                        sw.WriteLine((int)el + "|" + t.Command + "|" + t.Visible.ToString() + "|"
                            + t.SubGroup + "|" + t.Position.ToString());
                    });
                }
            }
            sw.Close();
        }
        /// <summary>
        /// Removes the saved layout. A later reload then falls back to all groups enabled and the
        /// positions parsed from the menu file. Any exception from the delete is swallowed.
        /// </summary>
        public void DeleteMenuSettings()
        {
            string fileSet = cdpath + "CDMenuSettings.set";
            try
            {
                File.Delete(fileSet);
            }
            catch { }
        }

        /// <summary>
        /// Maps each of the 23 groups to its static list. NONE and any other value give null, and
        /// every caller checks for that.
        /// </summary>
        public List<MenuItem> GetMenuGroupList(MENU group)
        {
            switch (group)
            {
                case MENU.ACQ: return Acq;
                case MENU.ASSI: return Assi;
                case MENU.BAC: return Bac;
                case MENU.BIM: return Bim;
                case MENU.CARTGEO: return Cartgeo;
                case MENU.ENTITA: return Entita;
                case MENU.FOTOMODEL: return Fotomodel;
                case MENU.INTERS: return Inters;
                case MENU.IO: return Io;
                case MENU.MODELLI: return Modelli;
                case MENU.MODVIS: return Modvis;
                case MENU.NUVOLE: return Nuvole;
                case MENU.OGGETTI: return Oggetti;
                case MENU.POLY: return Poly;
                case MENU.PROF: return Prof;
                case MENU.PUNTI: return Punti;
                case MENU.RASTER: return Raster;
                case MENU.SEW: return Sew;
                case MENU.SEZ: return Sez;
                case MENU.SIGN: return Sign;
                case MENU.SPIANA: return Spiana;
                case MENU.TABDATI: return Tabdati;
                case MENU.TOPO: return Topo;
                default: return null;
            }
        }

        /// <summary>
        /// Switches the target of LaunchCommand, for example when another drawing becomes active,
        /// without reloading the menus.
        /// </summary>
        public void SetDocument(Document _dwg)
        {
            this.dwg = _dwg;
        }
        /// <summary>
        /// Empties every list and MenuGroups and marks the menus for reload; the next Init reads
        /// both files again.
        /// </summary>
        public void ResetListe()
        {
            // The icons read from the menu folder are released before the lists drop them.
            foreach (MENU group in Enum.GetValues(typeof(MENU)))
            {
                List<MenuItem> plist = GetMenuGroupList(group);
                if (plist != null)
                    foreach (MenuItem mi in plist)
                        if (mi.Icon != null) mi.Icon.Dispose();
            }
            // Clearing runs after the disposal loop, which needs the items to still be in the
            // lists.
            Punti.Clear();
            Poly.Clear();
            Raster.Clear();
            Cartgeo.Clear();
            Topo.Clear();
            Modelli.Clear();
            Spiana.Clear();
            Assi.Clear();
            Inters.Clear();
            Prof.Clear();
            Sez.Clear();
            Sign.Clear();
            Modvis.Clear();
            Bac.Clear();
            Acq.Clear();
            Sew.Clear();
            Nuvole.Clear();
            Fotomodel.Clear();
            Bim.Clear();
            Io.Clear();
            Tabdati.Clear();
            Oggetti.Clear();
            Entita.Clear();
            Toolbox.Clear();
            Supporto.Clear();
            MenuGroups.Clear();
            // Also reached when no load has happened yet, in which case only the flag matters.
            isToReload = true;
        }
        /// <summary>
        /// Reads the menu file line by line until the line "***TOOLBARS" or the end of the file. A
        /// header line ending in one of the translated group titles sets the current group. Each
        /// following line is parsed into a MenuItem for that group until another header, a line
        /// starting with ID_SELEZOBJ, or the TOOLBOX header ends it.
        /// </summary>
        private int ReadMNS()
        {
            // Submenu title numbering runs across the whole file, so "g" commands are unique
            // between groups, while idxSep and idxEl restart at each group header.
            idxGroup = 0;
            string fileMns = cdpath + "cd-c.mns";

            if (!File.Exists(fileMns))
            {
                return 0;
            }
            // Encoding.Default is used unless the file begins with a byte order mark, which the
            // true argument lets the reader detect.
            StreamReader r = new StreamReader(fileMns, Encoding.Default, true);
            string rline = "";
            MENU current = MENU.NONE;

            // The toolbar definitions that follow this marker are not read.
            while (rline != "***TOOLBARS")
            {
                if (r.EndOfStream) break;
                rline = r.ReadLine();
                if (rline == null) break;
                
                // Takes the four characters after the last space of this line as the version text;
                // the line must have at least four characters after that space, or Substring
                // throws.
                if (rline.Contains("  [CIVIL Design"))
                {
                    int dx = rline.LastIndexOf(" ");
                    if (dx >= 0)
                    {
                        _CDver = rline.Substring(dx + 1, 4);
                    }
                }
                else
                // PUNTI)Gestione Punti]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")GESTIONE PUNTI]")))
                {
                    // A header is recognised by the end of the upper-cased line, so the translated
                    // header text must be upper case to match. Matching a header also restarts the
                    // separator and position counters of the new group.
                    current = MENU.PUNTI;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // POLY)Gestione polilinee]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")GESTIONE POLILINEE]")))
                {
                    current = MENU.POLY;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // RASTER)Gestione Raster]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")GESTIONE RASTER]")))
                {
                    current = MENU.RASTER;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // CARTGEO)Cartografia e Geodesia]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")CARTOGRAFIA E GEODESIA]")))
                {
                    current = MENU.CARTGEO;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // TOPO)Topografia e Catasto]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")TOPOGRAFIA E CATASTO]")))
                {
                    current = MENU.TOPO;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // MODELLI)Modelli Digitali]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")MODELLI DIGITALI]")))
                {
                    current = MENU.MODELLI;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // SPIANA)Spianamenti e sbancamenti]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")SPIANAMENTI E SBANCAMENTI]")))
                {
                    current = MENU.SPIANA;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // ASSI)Assi tracciati]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")ASSI TRACCIATI]")))
                {
                    current = MENU.ASSI;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // INTERS)Intersezioni stradali]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")INTERSEZIONI STRADALI]")))
                {
                    current = MENU.INTERS;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // PROF)Profili]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")PROFILI]")))
                {
                    current = MENU.PROF;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // SEZ)Sezioni]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")SEZIONI]")))
                {
                    current = MENU.SEZ;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // SIGN)Segnaletica stradale]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")SEGNALETICA STRADALE]")))
                {
                    current = MENU.SIGN;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // MODVIS)Modellazione e visualizzazione]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")MODELLAZIONE E VISUALIZZAZIONE]")))
                {
                    current = MENU.MODVIS;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // BAC)Bacini idrografici]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")BACINI IDROGRAFICI]")) && current != MENU.NONE)
                {
                    // This title only opens the BAC group when a group is already active. Outside
                    // a group, for example after the TOOLBOX header, a line ending in the same
                    // text falls through to the final else and is not collected.
                    current = MENU.BAC;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // ACQ)Acquedotti e reti in pressione]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")ACQUEDOTTI E RETI IN PRESSIONE]")))
                {
                    current = MENU.ACQ;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // SEW)Fognature e reti di drenaggio]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")FOGNATURE E RETI DI DRENAGGIO]")))
                {
                    current = MENU.SEW;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // NUVOLE)Nuvole Punti]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")NUVOLE PUNTI]")))
                {
                    current = MENU.NUVOLE;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // FOTO)Foto -> Modello]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")FOTO -> MODELLO]")))
                {
                    current = MENU.FOTOMODEL;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // BIM)BIM]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")BIM]")))
                {
                    current = MENU.BIM;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // IO)Importa/esporta]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")IMPORTA/ESPORTA]")))
                {
                    current = MENU.IO;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // TABDATI)Tabelle dati]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")TABELLE DATI]")))
                {
                    current = MENU.TABDATI;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // OGGETTI)Gestione oggetti]
                if (rline.ToUpper().EndsWith(diz.TrMsg(")GESTIONE OGGETTI]")))
                {
                    current = MENU.OGGETTI;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                if (rline.ToUpper().EndsWith(diz.TrMsg(")TOOLBOX]")))
                {
                    // Lines under this header are not collected, since Toolbox is filled in Init.
                    current = MENU.NONE;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                // ENTITA)Modifica entità]
                if (rline.ToLower().EndsWith(diz.TrMsg("modifica entità]")))
                {
                    // Unlike the other headers, this one is compared in lower case, so its
                    // translation has to be lower case.
                    current = MENU.ENTITA;
                    idxSep = 0;
                    idxEl = 0;
                }
                else
                if (rline.ToUpper().StartsWith("ID_SELEZOBJ"))
                {
                    // Ends the current group without resetting the counters; the lines after it
                    // are skipped until the next header.
                    current = MENU.NONE;
                }
                else
                if (current == MENU.PUNTI)
                {
                    // Items whose Title is empty, for example lines with no "[" or no ")" before
                    // the "]", are dropped.
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Punti.Add(item);
                }
                else
                if (current == MENU.POLY)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Poly.Add(item);
                }
                else
                if (current == MENU.RASTER)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Raster.Add(item);
                }
                else
                if (current == MENU.CARTGEO)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Cartgeo.Add(item);
                }
                else
                if (current == MENU.TOPO)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Topo.Add(item);
                }
                else
                if (current == MENU.MODELLI)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Modelli.Add(item);
                }
                else
                if (current == MENU.SPIANA)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Spiana.Add(item);
                }
                else
                if (current == MENU.ASSI)
                {
                    // The title is taken after the last ")" of the label, so this text is removed
                    // first to keep its ")" from becoming the start of the title.
                    if (rline.Contains("(HY-8)")) rline = rline.Replace("(HY-8)", "");
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Assi.Add(item);
                }
                else
                if (current == MENU.INTERS)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Inters.Add(item);
                }
                else
                if (current == MENU.PROF)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Prof.Add(item);
                }
                else
                if (current == MENU.SEZ)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Sez.Add(item);
                }
                else
                if (current == MENU.SIGN)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Sign.Add(item);
                }
                else
                if (current == MENU.MODVIS)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Modvis.Add(item);
                }
                else
                if (current == MENU.BAC)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Bac.Add(item);
                }
                else
                if (current == MENU.ACQ)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Acq.Add(item);
                }
                else
                if (current == MENU.SEW)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Sew.Add(item);
                }
                else
                if (current == MENU.NUVOLE)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Nuvole.Add(item);
                }
                else
                if (current == MENU.FOTOMODEL)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Fotomodel.Add(item);
                }
                else
                if (current == MENU.BIM)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Bim.Add(item);
                }
                else
                if (current == MENU.IO)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Io.Add(item);
                }
                else
                if (current == MENU.TABDATI)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Tabdati.Add(item);
                }
                else
                if (current == MENU.OGGETTI)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Oggetti.Add(item);
                }
                else
                if (current == MENU.ENTITA)
                {
                    MenuItem item = GetMNS_MenuItem(rline);
                    if (item.Title != "") Entita.Add(item);
                }
                else
                {
                    // Reached only when no group is active; the state stays at NONE until the next
                    // header.
                    current = MENU.NONE;
                }
            }
            r.Close();
            return 1;
        }
        /// <summary>
        /// Separator counter within the current group; its value becomes the separator's Command so
        /// separators can be told apart in the settings file.
        /// </summary>
        private int idxSep;
        /// <summary>
        /// Running position of every item within the current group, separators and submenu titles
        /// included.
        /// </summary>
        private int idxEl;
        /// <summary>
        /// Counter for submenu title commands, reset only at the start of ReadMNS.
        /// </summary>
        private int idxGroup;

        /// <summary>
        /// Parses one menu line into an item with a title, submenu, position, usage environment
        /// flags, command and icon. It also advances the instance counters and the current submenu,
        /// so the lines must be passed in file order.
        /// </summary>
        private MenuItem GetMNS_MenuItem(string line)
        {
            MenuItem item = new MenuItem();
            bool grp = false;
            bool strmenu = false;

            // A line without "[" returns the new item with no field set.
            int i1 = line.IndexOf("[");
            if (i1 >= 0)
            {
                string resta = line.Substring(i1 + 1);
                // Separatore
                if (resta == "--]")
                {
                    item.Title = "--";
                    if (tempSubGroup != "") item.SubGroup = tempSubGroup;
                    item.Command = idxSep.ToString();
                    idxSep++;
                    item.Position = idxEl;
                    idxEl++;
                    return item;
                }
                // Titolo del gruppo
                if (resta.StartsWith("->") && tempSubGroup == "")
                {
                    // "->" opens a submenu only when none is open; a "->" line inside an open
                    // submenu is read as an ordinary item.
                    grp = true;
                }
                else
                if (resta.StartsWith("<-"))
                {
                    // "<-" marks the last item of the open submenu; the submenu is closed after
                    // this item has been assigned to it.
                    strmenu = true;
                }
                // Ambiente d'uso del comando
                if (resta.Contains("\"CD-PX\"") && resta.Contains(",,~"))
                {
                    // The flags from all four quoted names are combined with OR. For one name,
                    // ",,~" is checked first, so a line containing both patterns takes only the
                    // ",,~" result. For example, "CD-SE" with ",~," gives RR, PX and ST.
                    item.Ambiente |= CDAmbienti.ST;
                }
                else if (resta.Contains("\"CD-PX\"") && resta.Contains(",~,"))
                {
                    item.Ambiente |= CDAmbienti.PX | CDAmbienti.RR | CDAmbienti.SE;
                }

                if (resta.Contains("\"CD-SE\"") && resta.Contains(",,~"))
                {
                    item.Ambiente |= CDAmbienti.SE;
                }
                else if (resta.Contains("\"CD-SE\"") && resta.Contains(",~,"))
                {
                    item.Ambiente |= CDAmbienti.RR | CDAmbienti.PX | CDAmbienti.ST;
                }

                if (resta.Contains("\"CD-RR\"") && resta.Contains(",,~"))
                {
                    item.Ambiente |= CDAmbienti.RR;
                }
                else if (resta.Contains("\"CD-RR\"") && resta.Contains(",~,"))
                {
                    item.Ambiente |= CDAmbienti.PX | CDAmbienti.SE | CDAmbienti.ST;
                }

                if (resta.Contains("\"CD-PS\"") && resta.Contains(",,~"))
                {
                    item.Ambiente |= CDAmbienti.ST;
                }
                else if (resta.Contains("\"CD-PS\"") && resta.Contains(",~,"))
                {
                    item.Ambiente |= CDAmbienti.SE | CDAmbienti.RR | CDAmbienti.ST;
                }

                // A line that names none of the four patterns is enabled in all four environments.
                if (item.Ambiente == CDAmbienti.NONE)
                {
                    item.Ambiente |= CDAmbienti.SE | CDAmbienti.RR | CDAmbienti.ST | CDAmbienti.PX;
                }

                // Titolo dell'entità di menu
                string str = resta.Substring(0, resta.LastIndexOf("]") + 1);
                // The label is the text between the last ")" and the last "]". For example, resta
                // "X)Nome]^C^Ccmd" gives j1 = 1 and j2 = 6, so the title is "Nome". With no "]",
                // str is empty and no title is set.
                int j1 = str.LastIndexOf(")");
                int j2 = str.LastIndexOf("]");
                if (j1 > 0 && j2 > j1)
                {
                    if (grp)
                    {
                        // A submenu title belongs to its own submenu and becomes the subgroup of
                        // the lines that follow it.
                        item.Title = str.Substring(j1 + 1, j2 - j1 - 1);
                        item.SubGroup = item.Title;
                        tempSubGroup = item.Title;

                        // The placeholder command gives submenu titles a key for the settings
                        // file; it is replaced below if the line also carries a command.
                        item.Command = "g" + idxGroup.ToString();
                        idxGroup++;

                        item.Position = idxEl;
                        idxEl++;
                    }
                    else
                    {
                        item.Title = str.Substring(j1 + 1, j2 - j1 - 1);
                        if (tempSubGroup != "")
                        {
                            item.SubGroup = tempSubGroup;
                            item.Position = idxEl;
                            idxEl++;
                        }
                        else
                        {
                            item.Position = idxEl;
                            idxEl++;
                        }
                        // Cleared after the item has taken the subgroup, so the closing item still
                        // belongs to the submenu.
                        if (strmenu) tempSubGroup = "";
                    }
                }

                // Comandi
                int j3 = resta.LastIndexOf("^C^C");
                // The command is everything after the last "^C^C"; in the example above it is
                // "cmd". Lines without it, or with it at index 0, are marked not enabled.
                if (j3 > 0)
                {
                    item.Enable = true;
                    item.Command = resta.Substring(j3 + 4);
                    // icone
                    string iconfile = cdpath + item.Command + ".bmp";
                    // The icon file has the same name as the command, for example "cmd.bmp" in the
                    // program folder.
                    if (File.Exists(iconfile))
                    {
                        // Bitmap.FromFile keeps the file open until the image is disposed, which
                        // ResetListe does before clearing the lists.
                        item.Icon = Bitmap.FromFile(iconfile);
                    }
                }
                else
                {
                    item.Enable = false;
                }
            }
            return item;
        }
        /// <summary>
        /// Commands are sent to the stored document only while CDProjectManager reports the program
        /// as initialised, except the initialisation command itself, which is always sent so that
        /// it can start the program. Nothing is sent when no document is set.
        /// </summary>
        public void LaunchCommand(string cmd)
        {
            // Matches only the command with its trailing newline, in any case; without the newline
            // the text falls to the initialised check.
            if (cmd.ToUpper() == "CDINIT\n")
            {
                if (dwg != null) dwg.SendStringToExecute(cmd, true, false, false);
                return;
            }
            if (CDProjectManager.IsCDInizializzato())
            {
                // The first argument activates the document, and the last false keeps the command
                // from being echoed.
                if (dwg != null) dwg.SendStringToExecute(cmd, true, false, false);
            }
        }

        /// <summary>
        /// Adds commands that the menu file does not define: one after "sostobj" in Oggetti and
        /// three after "pol2d2q" in Poly.
        /// </summary>
        private void Add_NO_MNS_Items()
        {
            // Once the first insertion is made, every later item, the inserted one included, has
            // its Position set to its list index; items before the match keep the positions from
            // the menu file.
            bool written = false;
            for (int i = 0; i < Oggetti.Count; i++)
            {
                // Ridimensiona cartigli di Sezione
                if (Oggetti[i].Command.ToLower() == "sostobj")
                {
                    // The new item takes the environments of the item it follows; since its
                    // command differs, the loop does not insert again after it.
                    MenuItem ms = new MenuItem(diz.TrMsg("Ridimensiona Cartigli Sezione"), "CDSESIZE", Oggetti[i].Ambiente, null);
                    string iconfile = cdpath + "cdsesize.bmp";
                    if (File.Exists(iconfile))
                    {
                        ms.Icon = Bitmap.FromFile(iconfile);
                    }
                    // After the insertion, the next pass of the loop reaches the new item and
                    // numbers it i + 1.
                    Oggetti.Insert(i + 1, ms);
                    written = true;
                }
                if (written)
                    Oggetti[i].Position = i;
            }
            for (int i = 0; i < Poly.Count; i++)
            {
                // Esporta e Importa polilinee
                if (Poly[i].Command.ToLower() == "pol2d2q")
                {
                    // Each of the three items is inserted at i + 1, so they end up in reverse
                    // order: CDPOLFILTER, CDPOLVXDEL, then CDPOLEXP. Only the export item gets no
                    // icon.
                    MenuItem ms = new MenuItem(diz.TrMsg("Esport/Importa polilinee"), "CDPOLEXP", Poly[i].Ambiente, null);
                    Poly.Insert(i + 1, ms);

                    ms = new MenuItem(diz.TrMsg("Elimina vertici polilinea"), "CDPOLVXDEL", Poly[i].Ambiente, null);
                    string iconfile = cdpath + "cdpolvxdel.bmp";
                    if (File.Exists(iconfile))
                    {
                        ms.Icon = Bitmap.FromFile(iconfile);
                    }
                    Poly.Insert(i + 1, ms);

                    ms = new MenuItem(diz.TrMsg("Filtra Vertici Polilinee"), "CDPOLFILTER", Poly[i].Ambiente, null);
                    iconfile = cdpath + "cdpolfilter.bmp";
                    if (File.Exists(iconfile))
                    {
                        ms.Icon = Bitmap.FromFile(iconfile);
                    }
                    Poly.Insert(i + 1, ms);
                    // Only the first matching entry gets the extra items.
                    break;
                }
            }
            // Every Poly item is renumbered to its list index, so the positions follow the order
            // after the insertions.
            for (int i = 0; i < Poly.Count; i++) Poly[i].Position = i;
        }
    }
}
