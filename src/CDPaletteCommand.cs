/*
 * Opens the CIVIL Design menu palette inside AutoCAD, but only once the project manager reports it
 * is initialised. StartMenu builds a translator, a MenuManager and a CDPaletteMenu for the active
 * drawing, then wraps the palette in a palette set, shows it and keeps both in static fields. The
 * other static methods apply Win32 window calls to the process's main window.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using CDPT = Quatania.CDPalette;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using PMB = Quatania.ProjectManager.CDProjectManager;

namespace Quatania.PaletteMenu
{
    public class CDPaletteCommand
    {
        /// <summary>
        /// Adapts a raw window handle so it can be passed where WinForms expects an IWin32Window;
        /// the handle is stored as given and is not checked.
        /// </summary>
        public class WindowWrapper : IWin32Window
        {
            IntPtr _hwnd;
            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }
            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }
        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);
        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hwnd);
        /// <summary>
        /// Shared theme colours, from darkest BgColor2 (46,52,64) to lightest BgColor4
        /// (200,209,224); these are static fields, not constants.
        /// </summary>
        public static Color BgColor = Color.FromArgb(59, 68, 83);
        public static Color BgColor2 = Color.FromArgb(46, 52, 64);
        public static Color BgColor3 = Color.FromArgb(102, 111, 126);
        public static Color BgColor4 = Color.FromArgb(200, 209, 224);
        public static Color FgColor = Color.White;
        /// <summary>
        /// Replaced only when StartMenu completes, so a failed start leaves the previous palette
        /// set and palette in place.
        /// </summary>
        private static CDPT.CDPaletteSetMenu _pltSetMenu = null;
        private static CDPaletteMenu _plt_Menu = null;
        private static IntPtr _cadHwnd;

        public static void StartMenu(int activationType)
        {
            if (!PMB.IsCDInizializzato())
                return;
            _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;
            TranslationManager _trm = new TranslationManager();
            // The dictionary is filled before TrMsg or the menu objects use the translator.
            _trm.CreateDictionary();
            // Can be null when no drawing is open; the catch below then shows the error in a
            // message box instead of its editor.
            Document _doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            try
            {
                MenuManager _mnu_Manager = new MenuManager(_trm, _doc);
                // A result of 0 counts as failure, and any other value continues.
                int _initStatus = _mnu_Manager.Init();
                if (_initStatus == 0)
                {
                    MessageBox.Show(_trm.TrMsg("Problemi nella creazione del menu!"), "CIVIL Design");
                    return;
                }
                CDPaletteMenu _plt_Menu_Miei = new CDPaletteMenu(_trm, _doc, _mnu_Manager);
                // The set is shown and the palette activated before the back-reference is assigned
                // and the static fields are updated.
                _pltSetMenu = CDPT.CDPaletteSetInitializer.CreateCDPaletteSetMenu(_plt_Menu_Miei);
                _pltSetMenu.Visible = true;
                _pltSetMenu.ActivatePalette(_plt_Menu_Miei.PaletteName);
                _pltSetMenu.Name = "CIVIL Design " + _mnu_Manager.CDver;
                _plt_Menu_Miei.PaletteSet = _pltSetMenu;
                _plt_Menu = _plt_Menu_Miei;
            }
            catch (System.Exception ex)
            {
                // Errors go to the command line instead of a dialog, while a drawing is open.
                if (_doc != null)
                    _doc.Editor.WriteMessage("\nError: " + ex.Message);
                else
                    MessageBox.Show("Error: " + ex.Message, "CIVIL Design");
            }
        }
        /// <summary>
        /// Each helper reads MainWindowHandle again rather than using _cadHwnd; calling
        /// EnableMainWindow(false) blocks input until it is called with true.
        /// </summary>
        public static void SetActiveMainWindow()
        {
            SetActiveWindow(Process.GetCurrentProcess().MainWindowHandle);
        }
        public static void EnableMainWindow(bool enable)
        {
            EnableWindow(Process.GetCurrentProcess().MainWindowHandle, enable);
        }
        public static void SetFocusMainWindow()
        {
            SetFocus(Process.GetCurrentProcess().MainWindowHandle);
        }
    }
}
