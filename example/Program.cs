// The host's part of starting the palette menu, played with the AutoCAD stand-in: open a
// drawing, call StartMenu, and run the window loop until the palette set's window is closed.
using System;
using System.Windows.Forms;
using Quatania.PaletteMenu;

static class Program
{
    [STAThread]
    static void Main()
    {
        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Add("Drawing1.dwg");
        CDPaletteCommand.StartMenu(0);
        if (Application.OpenForms.Count == 0)
            return;
        Form window = Application.OpenForms[0];
        // A hidden set, as after the palette's close button, ends the run too.
        window.VisibleChanged += (sender, e) => { if (!window.Visible) window.Close(); };
        Application.Run(window);
    }
}
