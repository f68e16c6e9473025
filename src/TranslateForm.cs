/*
 * Rewrites the Text of WinForms controls and tool strip items in place by passing each current
 * text through TranslationManager.TrMsg. The displayed text itself is the lookup key, so these
 * calls translate from whatever text the controls hold at the time.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using static Quatania.ProjectManager.CDProjectManager;



namespace Quatania.PaletteMenu

{
    public static class TranslateForm
    {
        /// <summary>
        /// Recurses into each control's child collection, so controls nested in panels or group
        /// boxes are translated at any depth.
        /// </summary>
        public static void Translate(Control.ControlCollection controls, TranslationManager diz)
        {
            foreach (Control ctrl in controls)
            {
                ctrl.Text = diz.TrMsg(ctrl.Text);
                TranslateForm.Translate(ctrl.Controls, diz);
            }
        }

        /// <summary>
        /// Only the strip's top-level items are translated. Their drop-down children are not
        /// visited.
        /// </summary>
        public static void Translate(ContextMenuStrip cms, TranslationManager diz)
        {
            foreach (ToolStripItem tsi in cms.Items)
            {
                tsi.Text = diz.TrMsg(tsi.Text);
            }
        }

        public static void Translate(ToolStrip ts, TranslationManager diz)
        {
            foreach (ToolStripItem mc in ts.Items)
            {
                mc.Text = diz.TrMsg(mc.Text);
                // Descends exactly one level into drop-down buttons. Deeper submenus keep their
                // text.
                if (mc is ToolStripDropDownButton)
                {
                    foreach (ToolStripItem item in (mc as ToolStripDropDownButton).DropDownItems)
                    {
                        item.Text = diz.TrMsg(item.Text);
                    }
                }
            }
        }
    }
}
