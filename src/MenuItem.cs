/*
 * Holds the data for one palette menu entry: its title, command string, icon, position, subgroup
 * and enable/visible flags, tied to a CDAmbienti value.
 */
namespace Quatania.PaletteMenu
{
    using Quatania.ProjectManager;
    using System.Drawing;

    public class MenuItem
    {
        public CDAmbienti Ambiente { get; set; }

        public Image Icon { get; set; }

        public int Position { get; set; }

        public string Title
        {
            get;
            set;
        } = "";

        public string Command
        {
            get;
            set;
        } = "";

        public bool Enable
        {
            get;
            set;
        } = true;

        public bool Visible
        {
            get;
            set;
        } = true;

        public string SubGroup
        {
            get;
            set;
        } = "";

        public MenuItem()
        {

        }

        /// <summary>
        /// Sets only the title, command, CDAmbienti value and icon. Position stays 0, Enable and
        /// Visible stay true, and SubGroup stays empty.
        /// </summary>
        public MenuItem(string _title, string _cmd, CDAmbienti _amb, Image img = null)
        {
            Title = _title;
            Command = _cmd;
            Ambiente = _amb;
            Icon = img;
        }
    }
}
