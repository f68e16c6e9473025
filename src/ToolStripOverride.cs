/*
 * Draws tool strips in the professional style, minus their border.
 */
namespace Quatania.PaletteMenu
{
    using System.Windows.Forms;

    public class ToolStripOverride : ToolStripProfessionalRenderer {

        public ToolStripOverride() { }

        /// <summary>
        /// Not calling base leaves the border unpainted.
        /// </summary>
        protected override void OnRenderToolStripBorder (ToolStripRenderEventArgs e)
        {
        }
    }
}
