/*
 * Maps Italian UI strings to English through a process-wide table. CreateDictionary must run
 * before TrMsg. It reads the language from Language.set under the CD path and, for ENG, fills the
 * shared dictionary from an embedded resource of '#'-separated fields whose header row names the
 * columns. TrMsg then finds a string's row in the ITA column and returns that row's ENG entry,
 * otherwise the input unchanged.
 */
namespace Quatania.PaletteMenu

{
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Internal;
    using Autodesk.AutoCAD.Runtime;
    using Quatania.ProjectManager;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using static Quatania.ProjectManager.CDProjectManager;
    using static Quatania.ProjectManager.CDProjectManager.Utils;

    public class TranslationManager
    {
        private enum LANGUAGE
        {
            ITA,
            ENG
        }
        /// <summary>
        /// Static, so the language set by any instance applies to all of them. It stays ITA until
        /// SetLanguage runs.
        /// </summary>
        static LANGUAGE lingua = LANGUAGE.ITA;
        static Dictionary<string, List<string>> dizionario = new Dictionary<string, List<string>>();

        public void CreateDictionary()
        {
            // The table only gains keys in ENG mode, so the resource is read once per process. In
            // ITA mode each call re-reads Language.set.
            if (dizionario.Count > 0)
                return;
            SetLanguage();
            if (lingua != LANGUAGE.ITA)
                ReadDictionary();
        }


        void SetLanguage()
        {
            lingua = LANGUAGE.ITA;
            string file = Quatania.ProjectManager.CDProjectManager.Utils.GetCDPath() + "Language.set";
            if (System.IO.File.Exists(file))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(file);
                // Only a first line exactly equal to ENG switches the language. Any other line, or
                // a missing file, keeps ITA.
                if (sr.ReadLine() == "ENG")
                    lingua = LANGUAGE.ENG;
                sr.Close();
            }
        }

        void ReadDictionary()
        {
            var assembly = Assembly.GetExecutingAssembly();
            string resourceName = "Quatania.PaletteMenu.Dizionario.txt";
            var reader = new System.IO.StreamReader(assembly.GetManifestResourceStream(resourceName));
            if (reader != null)
            {
                string[] separator = new string[] { "#" };
                string[] header = reader.ReadLine().Split(separator, StringSplitOptions.None);
                for (int c = 0; c < header.Length; c++)
                {
                    // Each header field becomes a column key. For example, the header ITA#ENG
                    // yields the keys ITA and ENG with empty lists. A repeated name makes Add
                    // throw.
                    dizionario.Add(header[c], new List<string>());
                }
                while (!reader.EndOfStream)
                {
                    string[] lineValues = reader.ReadLine().Split(separator, StringSplitOptions.None);
                    // Rows with a different field count are skipped. This keeps all column lists
                    // the same length, so an index in one column points to the same row in every
                    // other column.
                    if (lineValues.Length == header.Length)
                        for (int l = 0; l < lineValues.Length; l++)
                        {
                            dizionario[header[l]].Add(lineValues[l]);
                        }
                }
                reader.Close();
            }
        }

        public string TrMsg(string val)
        {
            if (lingua == LANGUAGE.ITA) return val;
            if (lingua == LANGUAGE.ENG)
            {
                String ret = val;
                if (dizionario.Keys.Contains("ITA") && dizionario.Keys.Contains("ENG"))
                {
                    List<string> vals_ita = dizionario["ITA"];
                    List<string> vals_eng = dizionario["ENG"];
                    // The match is exact and case-sensitive, and the first matching row wins. For
                    // example, with the single row Salva#Save, TrMsg("Salva") finds index 0 and
                    // returns Save.
                    var index = vals_ita.IndexOf(val);
                    if (index >= 0)
                        ret = vals_eng[index];
                }
                return ret;
            }
            return val;
        }
    }
}
