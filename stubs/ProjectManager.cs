// Stand-in for the add-on's core, Quatania.ProjectManager (a host program, not rebuilt here).
// Its state comes from environment variables, with defaults:
//   CD_PATH         the folder of the menu and settings files (default: the program's own folder)
//   CD_AMBIENTE     the active environment, a CDAmbienti name or number (default: ST)
//   CD_INIZIALIZZATO "0" or "false" for a host that is not initialised (default: initialised)
using System;
using System.IO;

namespace Quatania.ProjectManager
{
    [Flags]
    public enum CDAmbienti
    {
        NONE = 0,
        ST = 1,
        PX = 2,
        RR = 4,
        SE = 8
    }

    public static class CDProjectManager
    {
        public static bool IsCDInizializzato()
        {
            string value = Environment.GetEnvironmentVariable("CD_INIZIALIZZATO");
            return value != "0" && !"false".Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        public static class Utils
        {
            public static string GetCDPath()
            {
                string path = Environment.GetEnvironmentVariable("CD_PATH");
                if (string.IsNullOrEmpty(path))
                    path = AppDomain.CurrentDomain.BaseDirectory;
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    path += Path.DirectorySeparatorChar;
                return path;
            }

            public static CDAmbienti GetAmbienteAttivo()
            {
                CDAmbienti ambiente;
                string value = Environment.GetEnvironmentVariable("CD_AMBIENTE");
                return Enum.TryParse(value, true, out ambiente) ? ambiente : CDAmbienti.ST;
            }
        }
    }
}
