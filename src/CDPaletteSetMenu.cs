using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;

namespace Quatania.CDPalette
{
    /// <summary>
    /// A palette that lives in a CDPaletteSetMenu under its PaletteName.
    /// </summary>
    public interface ICDPaletteSetMenu
    {
        string PaletteName { get; }
    }

    /// <summary>
    /// The palette set of the menu: it forwards the host's drawing events to its palettes.
    /// </summary>
    public class CDPaletteSetMenu : PaletteSet
    {
        public event DocumentCollectionEventHandler DwgBecameCurrent;
        public event DocumentDestroyedEventHandler DwgDestroyed;

        public CDPaletteSetMenu(string name) : base(name)
        {
            GetDwgManager().DocumentBecameCurrent += (sender, e) => DwgBecameCurrent?.Invoke(sender, e);
            GetDwgManager().DocumentDestroyed += (sender, e) => DwgDestroyed?.Invoke(sender, e);
        }

        public DocumentCollection GetDwgManager()
        {
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        }

        public void ActivatePalette(string name)
        {
            int index = IndexOf(name);
            if (index >= 0)
                Activate(index);
        }

        /// <summary>
        /// A set left with no palette hides; a name that is not in the set changes nothing, so
        /// hiding, which closes the palette, does not come back here endlessly.
        /// </summary>
        public void RemovePalette(string name)
        {
            int index = IndexOf(name);
            if (index < 0)
                return;
            Remove(index);
            if (Count == 0)
                Visible = false;
        }

        private int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                    return i;
            }
            return -1;
        }
    }

    public static class CDPaletteSetInitializer
    {
        public static CDPaletteSetMenu CreateCDPaletteSetMenu(ICDPaletteSetMenu menu)
        {
            CDPaletteSetMenu set = new CDPaletteSetMenu(menu.PaletteName);
            set.Add(menu.PaletteName, (Control)menu);
            return set;
        }
    }
}
