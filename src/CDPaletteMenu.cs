/*
 * Implements a dockable AutoCAD palette with a column of group buttons, a command toolbar and a
 * toolbox drop-down. Clicking a group button builds a throwaway context menu from that group's
 * MenuItem list on MenuManager. Each entry is enabled only when its own flag is set and it shares
 * a bit with the active environment. Choosing an entry sends its command name plus a newline
 * through MenuManager.LaunchCommand. The control must be attached to its CDPaletteSetMenu through
 * the PaletteSet setter, which subscribes to drawing and visibility events; Close removes the
 * palette and unsubscribes. Group visibility, icon-only mode and row sizes come from static
 * MenuManager settings and are reapplied on every paint, resize and options change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Quatania.CDPalette;
using Autodesk.AutoCAD.Runtime;
using Quatania.ProjectManager;
using Autodesk.AutoCAD.GraphicsInterface;

#pragma warning disable CS0618
#pragma warning disable CS1591


namespace Quatania.PaletteMenu
{
    /// <summary>
    /// Implements ICDPaletteSetMenu so a CDPaletteSetMenu can host it; its own state is the four
    /// fields below plus the static MenuManager settings it reads.
    /// </summary>
    public class CDPaletteMenu : UserControl, ICDPaletteSetMenu
    {
        /// <summary>
        /// Drawing the palette currently follows; replaced on every DwgBecameCurrent and handed to
        /// the new MenuManager when the menu is reset.
        /// </summary>
        private Autodesk.AutoCAD.ApplicationServices.Document dwg;
        /// <summary>
        /// Owning palette set; stays null until PaletteSet is assigned, and the handlers check it
        /// before use.
        /// </summary>
        private CDPaletteSetMenu _parent;
        /// <summary>
        /// Translator for every visible string; it must be set before the constructor's Translate
        /// and SetTooltip calls.
        /// </summary>
        private TranslationManager diz;
        /// <summary>
        /// Per-control MenuManager that launches commands and stores settings; replaced by a fresh
        /// instance when the options dialog returns Abort.
        /// </summary>
        private MenuManager mm;

        /// <summary>
        /// Single tooltip provider for the group buttons, filled or emptied by SetTooltip.
        /// </summary>
        private ToolTip tt = new ToolTip();

        //Definizioni proprietà interfaccia
        public string PaletteName { get { return diz.TrMsg("CIVIL Design ") + mm.CDver; } }

        /// <summary>
        /// Assign once: each assignment adds another subscription to the new set, and only Close
        /// removes them.
        /// </summary>
        public CDPaletteSetMenu PaletteSet
        {
            get { return _parent; }
            set
            {
                _parent = value;
                // Through these events the set tells this control when the active drawing changes,
                // a drawing is closed, or the set is hidden.
                _parent.DwgBecameCurrent += new DocumentCollectionEventHandler(_parent_DwgBecameCurrent);
                _parent.DwgDestroyed += new DocumentDestroyedEventHandler(_parent_DwgDestroyed);
                _parent.StateChanged += new PaletteSetStateEventHandler(_parent_StateChanged);
            }
        }

        //Gestisce chisura tavolozza in caso di cambio workspace
        private void _parent_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            // Reacts only while the set is visible; a transition to Hide then closes this palette,
            // which also removes it from the set.
            if ((_parent != null) && _parent.Visible)
            {
                if (e.NewState == StateEventIndex.Hide)
                {
                    this.Close();
                }
            }
        }

        //Gestisce annullamento tavolozza su cambio documento attivo
        private void _parent_DwgBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            // The document is stored and passed to MenuManager before the enable check, so later
            // commands target the new drawing even if the control ends up disabled.
            dwg = e.Document;
            if (mm != null)
            {
                mm.SetDocument(e.Document);
            }

            // A missing document or database disables the whole control, greying out every button.
            if ((dwg == null) || (dwg.Database == null))
            {
                this.Enabled = false;
            }
            else
            {
                // Re-enabling waits for a visible set; while the set is hidden, Enabled is left as
                // it was.
                if ((_parent != null) && _parent.Visible)
                {
                    this.Enabled = true;
                }
            }
        }

        //Gestisce disattivazione tavolozza su chiusura documento attivo
        private void _parent_DwgDestroyed(object sender, DocumentDestroyedEventArgs e)
        {
            // Disables only when the closed drawing left no active document; closing one of
            // several drawings keeps the palette usable.
            if ((_parent != null) && _parent.GetDwgManager().MdiActiveDocument == null)
            {
                this.Enabled = false;
            }
        }

        //Metodo di chiusura tavolozza
        public void Close()
        {
            if (_parent != null)
            {
                // The set removes the palette by the name PaletteName returns, built from the
                // translated title and mm.CDver.
                _parent.RemovePalette(PaletteName);
                // The closed palette no longer follows the drawings or the set.
                _parent.DwgBecameCurrent -= new DocumentCollectionEventHandler(_parent_DwgBecameCurrent);
                _parent.DwgDestroyed -= new DocumentDestroyedEventHandler(_parent_DwgDestroyed);
                _parent.StateChanged -= new PaletteSetStateEventHandler(_parent_StateChanged);
            }
            // Runs mm.ResetListe whether or not a set was attached.
            mm.ResetListe();
        }

        public CDPaletteMenu(TranslationManager _diz, Autodesk.AutoCAD.ApplicationServices.Document _dwg, MenuManager _mm)
        {
            // Designer controls must exist before any of the steps below reference them.
            InitializeComponent();

            //Inizializza proprietà avanzate
            diz = _diz;
            dwg = _dwg;
            mm = _mm;

            //Attiva tooltip
            tt.InitialDelay = 500;
            // Tooltips appear after 500 ms of hovering and use the plain rectangular style instead
            // of a balloon.
            tt.IsBalloon = false;

            //Traduce interfaccia
            TranslateForm.Translate(this.Controls, diz);
            // ToolStrip items are ToolStripItems rather than Controls, so each strip is passed to
            // Translate on its own.
            TranslateForm.Translate(toolStripUp, diz);
            TranslateForm.Translate(toolStripUpCmd, diz);

            //Rimuove testo pulsanti gruppo
            SetButtonGroups(MenuManager.OnlyIconsGroup);
            // Button labels and tooltips are then set from OnlyIconsGroup, overriding what
            // Translate wrote: icon-only mode pairs with tooltips, labelled mode removes them.
            SetTooltip(MenuManager.OnlyIconsGroup);

            //Inizializza overrides
            toolStripUp.Renderer = new ToolStripOverride();
            // Both strips draw through ToolStripOverride instead of the default renderer.
            toolStripUpCmd.Renderer = new ToolStripOverride();

            //Popola toolbox
            foreach (MenuItem mi in MenuManager.Toolbox)
            {
                // Each toolbox entry becomes a drop-down item; entries titled "--" keep their text
                // and icon but get no Tag and no Click, so they launch nothing.
                ToolStripItem tsi = cb_toolbox.DropDownItems.Add(mi.Title, mi.Icon);
                if (mi.Title != "--")
                {
                    tsi.Tag = mi.Command;
                    tsi.Click += new EventHandler(OnMenuClick);
                }
            }

            //eventi tavolozza
            this.Paint += new PaintEventHandler(Element_Paint);
            // Paint reapplies colours, row heights and labels; Resize recomputes the toolbar row
            // height and scrolling.
            this.Resize += CDPaletteMenu_Resize;

            //eventi controlli
            b_close.Click += B_close_Click;
            b_options.Click += B_options_Click;
            // All 24 group buttons share GroupButton_Click, which picks the item list by sender.
            b_punti.Click += GroupButton_Click;
            b_poly.Click += GroupButton_Click;
            b_raster.Click += GroupButton_Click;
            b_cartgeo.Click += GroupButton_Click;
            b_topo.Click += GroupButton_Click;
            b_modelli.Click += GroupButton_Click;
            b_spiana.Click += GroupButton_Click;
            b_assi.Click += GroupButton_Click;
            b_inters.Click += GroupButton_Click;
            b_prof.Click += GroupButton_Click;
            b_sez.Click += GroupButton_Click;
            b_sign.Click += GroupButton_Click;
            b_modvis.Click += GroupButton_Click;
            b_bac.Click += GroupButton_Click;
            b_acq.Click += GroupButton_Click;
            b_sew.Click += GroupButton_Click;
            b_nuvole.Click += GroupButton_Click;
            b_fotomodel.Click += GroupButton_Click;
            b_bim.Click += GroupButton_Click;
            b_io.Click += GroupButton_Click;
            b_tabdati.Click += GroupButton_Click;
            b_oggetti.Click += GroupButton_Click;
            b_entita.Click += GroupButton_Click;
            b_supporto.Click += GroupButton_Click;
            // The seven toolbar buttons share one handler that maps each to a fixed command name.
            b_cdinit.Click += OnToolstripCommandClick;
            b_selezobj.Click += OnToolstripCommandClick;
            b_vistadef.Click += OnToolstripCommandClick;
            b_manager.Click += OnToolstripCommandClick;
            b_edit.Click += OnToolstripCommandClick;
            b_setvarcd.Click += OnToolstripCommandClick;
            b_cdgestdin.Click += OnToolstripCommandClick;
        }

        //Adatta a larghezza tavolozza
        private void CDPaletteMenu_Resize(object sender, EventArgs e)
        {
            // Panel2 is the area below the fixed 25-pixel top strip, so its height is what the
            // rows of tlp can use.
            int hPanel2 = sc.Panel2.Height;
            // A panel narrower than 100 pixels gives the command toolbar row 70 pixels instead of
            // 50, leaving room for its flow-layout buttons to wrap.
            if (sc.Panel2.Width < 100)
            {
                tlp.RowStyles[0].Height = 70;
            }
            else
            {
                tlp.RowStyles[0].Height = 50;
            }

            // Counts only visible groups, whose rows are Hgroup tall; hidden group rows are 0.
            int n = MenuManager.MenuGroups.Where(t => t.Value).Count();
            // Scrolls when the visible rows plus 50 pixels do not fit: with Hgroup 26 and all 24
            // groups shown the threshold is 24 × 26 + 50 = 674, so a 650-pixel panel scrolls and a
            // 700-pixel one does not.
            if (hPanel2 < (n * MenuManager.Hgroup + 50))
            {
                tlp.AutoScroll = true;
            }
            else
            {
                tlp.AutoScroll = false;
            }
        }

        #region Eventi controlli .................................................

        /// <summary>
        /// Avvia menu di configurazione
        /// </summary>
        private void B_options_Click(object sender, EventArgs e)
        {
            //Avvia form da Modal
            FormImpostazioni f = new FormImpostazioni(diz, mm);
            // The dialog result picks the path: OK applies the edited settings, Abort resets to
            // defaults, any other result changes nothing here.
            DialogResult res = f.ShowDialog();

            if (res == DialogResult.OK)
            {
                //Applica modifiche alle impostazioni dei gruppi del menu
                foreach (KeyValuePair<MenuManager.MENU, bool> kvp in MenuManager.MenuGroups)
                {
                    // MENU values are used directly as row indices in tlp, so each value must
                    // match the row its button sits in; a hidden group collapses to height 0.
                    tlp.RowStyles[(int)kvp.Key].Height = kvp.Value ? MenuManager.Hgroup : 0;
                }
                // The last row, below the group buttons, is set to Hgroup as well.
                tlp.RowStyles[tlp.RowCount - 1].Height = MenuManager.Hgroup;

                //Salva e rilegge la scelta testo pulsanti
                SetButtonGroups(MenuManager.OnlyIconsGroup);
                SetTooltip(MenuManager.OnlyIconsGroup);

                //Rileggi stile larghezza tavolozza
                CDPaletteMenu_Resize(null, new EventArgs());

                // Settings are saved only after they have been applied to the layout.
                mm.SaveMenuSettings();
            }

            else if (res == DialogResult.Abort)
            {
                //Reset impostazioni salvate
                mm.DeleteMenuSettings();
                // A fresh MenuManager replaces the old one, so every later command and save goes
                // through it; ResetListe runs before Init, and both run before the static lists
                // are read below.
                mm = new MenuManager(diz, dwg);

                mm.ResetListe();
                mm.Init();

                //Applica modifiche alle impostazioni dei gruppi del menu
                foreach (KeyValuePair<MenuManager.MENU, bool> kvp in MenuManager.MenuGroups)
                {
                    // Every group row is restored to Hgroup here, whatever visibility MenuGroups
                    // holds.
                    tlp.RowStyles[(int)kvp.Key].Height = MenuManager.Hgroup;
                }

                //Rileggi impostazioni di default testo pulsanti
                SetButtonGroups(MenuManager.OnlyIconsGroup);
                SetTooltip(MenuManager.OnlyIconsGroup);

                // Cleared first so the rebuild does not append a second copy of each toolbox
                // entry; the new entries' clicks go through the new mm field.
                cb_toolbox.DropDownItems.Clear();
                //Popola toolbox
                foreach (MenuItem mi in MenuManager.Toolbox)
                {
                    ToolStripItem tsi = cb_toolbox.DropDownItems.Add(mi.Title, mi.Icon);
                    if (mi.Title != "--")
                    {
                        tsi.Tag = mi.Command;
                        tsi.Click += new EventHandler(OnMenuClick);
                    }
                }

                // A null owner shows the confirmation without a parent window.
                MessageBox.Show(null, diz.TrMsg("Menu ripristinato!"), "CIVIL Design");
            }
        }

        /// <summary>
        /// Chiude tavolozza
        /// </summary>
        private void B_close_Click(object sender, EventArgs e)
        {
            // Same path as a Hide of the set: removes the palette and drops the event
            // subscriptions.
            this.Close();
        }

        /// <summary>
        /// Gestione click pulsanti gruppo
        /// </summary>
        private void GroupButton_Click(object sender, EventArgs e)
        {
            // Each button maps to its own static item list on MenuManager; the chain compares
            // references, so a sender not listed here opens no menu.
            if (sender == b_punti)
            {
                ShowContextMenu(b_punti, MenuManager.Punti);
            }
            else if (sender == b_poly)
            {
                ShowContextMenu(b_poly, MenuManager.Poly);
            }
            else if (sender == b_raster)
            {
                ShowContextMenu(b_raster, MenuManager.Raster);
            }
            else if (sender == b_cartgeo)
            {
                ShowContextMenu(b_cartgeo, MenuManager.Cartgeo);
            }
            else if (sender == b_topo)
            {
                ShowContextMenu(b_topo, MenuManager.Topo);
            }
            else if (sender == b_modelli)
            {
                ShowContextMenu(b_modelli, MenuManager.Modelli);
            }
            else if (sender == b_spiana)
            {
                ShowContextMenu(b_spiana, MenuManager.Spiana);
            }
            else if (sender == b_assi)
            {
                ShowContextMenu(b_assi, MenuManager.Assi);
            }
            else if (sender == b_inters)
            {
                ShowContextMenu(b_inters, MenuManager.Inters);
            }
            else if (sender == b_prof)
            {
                ShowContextMenu(b_prof, MenuManager.Prof);
            }
            else if (sender == b_sez)
            {
                ShowContextMenu(b_sez, MenuManager.Sez);
            }
            else if (sender == b_sign)
            {
                ShowContextMenu(b_sign, MenuManager.Sign);
            }
            else if (sender == b_modvis)
            {
                ShowContextMenu(b_modvis, MenuManager.Modvis);
            }
            else if (sender == b_bac)
            {
                ShowContextMenu(b_bac, MenuManager.Bac);
            }
            else if (sender == b_acq)
            {
                ShowContextMenu(b_acq, MenuManager.Acq);
            }
            else if (sender == b_sew)
            {
                ShowContextMenu(b_sew, MenuManager.Sew);
            }
            else if (sender == b_nuvole)
            {
                ShowContextMenu(b_nuvole, MenuManager.Nuvole);
            }
            else if (sender == b_fotomodel)
            {
                ShowContextMenu(b_fotomodel, MenuManager.Fotomodel);
            }
            else if (sender == b_bim)
            {
                ShowContextMenu(b_bim, MenuManager.Bim);
            }
            else if (sender == b_io)
            {
                ShowContextMenu(b_io, MenuManager.Io);
            }
            else if (sender == b_tabdati)
            {
                ShowContextMenu(b_tabdati, MenuManager.Tabdati);
            }
            else if (sender == b_oggetti)
            {
                ShowContextMenu(b_oggetti, MenuManager.Oggetti);
            }
            else if (sender == b_entita)
            {
                ShowContextMenu(b_entita, MenuManager.Entita);
            }
            else if (sender == b_supporto)
            {
                ShowContextMenu(b_supporto, MenuManager.Supporto);
            }
        }

        /// <summary>
        /// Mostra un menu contestuale del gruppo cliccato
        /// </summary>
        private void ShowContextMenu(Button button, List<MenuItem> list)
        {
            // Active environment as an int bitmask, tested against each item's Ambiente below.
            int Ambiente = (int)CDProjectManager.Utils.GetAmbienteAttivo();

            //Crea nuovo menu
            ContextMenuStrip menu = new ContextMenuStrip();
            // A new menu is built for each click, so it is disposed once it has closed and its
            // click has run.
            menu.Closed += (s, ev) => BeginInvoke(new MethodInvoker(menu.Dispose));

            //Elenco sottogruppi permessi
            List<ToolStripMenuItem> sottogruppi = new List<ToolStripMenuItem>();

            //Configura il menu ordinando per posizione
            foreach (MenuItem mi in list.OrderBy(t => t.Position))
            {
                // An item whose Title equals its SubGroup is a header: it becomes a top-level
                // entry named after the subgroup so its children can find it with Items.Find.
                // Items are taken in Position order, so a child with a lower Position than its
                // header finds nothing and is dropped.
                if (mi.Title == mi.SubGroup)
                {
                    //E' un sottogruppo, aggiunge il gruppo specifico e lo nomina per inserimenti successivi
                    ToolStripItem tsi = menu.Items.Add(mi.Title);
                    tsi.Paint += new PaintEventHandler(MenuElementPaint);
                    tsi.Name = mi.SubGroup;
                }
                else
                {
                    // Top-level rows: invisible items and invisible separators are skipped
                    // entirely.
                    if (mi.SubGroup == "")
                    {
                        //Nessun sottogruppo, permette funzione descritta sotto
                        if (mi.Title == "--" && mi.Visible)
                        {
                            //Separatore
                            var mit = new ToolStripSeparator();
                            mit.Paint += new PaintEventHandler(MenuElementPaint);
                            menu.Items.Add(mit);
                        }
                        else
                        {
                            //permesso con setting
                            if (mi.Visible)
                            {
                                // The command name travels in Tag, and OnMenuClick reads it back.
                                ToolStripItem mit = menu.Items.Add(mi.Title, mi.Icon, new EventHandler(OnMenuClick));
                                mit.Paint += new PaintEventHandler(MenuElementPaint);
                                mit.Tag = mi.Command;
                                // Enabled needs both the item's Enable flag and an environment bit
                                // shared with the active one: with an active value of 2, an item
                                // with Ambiente 3 gives 3 & 2 = 2 and stays enabled, while one
                                // with Ambiente 1 gives 0 and is greyed out.
                                mit.Enabled = mi.Enable;
                                //Se nessun ambiente selezionato o ambiente diverso da quello in uso, disabilita comando
                                if ((((int)mi.Ambiente & Ambiente) == 0) || !mit.Enabled)
                                {
                                    mit.Enabled = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        //Possiede sottogruppo, recupera e lo aggiunge a quelle aperte e permesse
                        ToolStripItem[] cercaggruppo = menu.Items.Find(mi.SubGroup, false);
                        // A child whose header has not been added yet is dropped without error.
                        if (cercaggruppo.Length > 0)
                        {
                            // The cast relies on Add(string) on a context menu creating a
                            // ToolStripMenuItem, which holds for any header text other than "-".
                            ToolStripMenuItem gruppo = (ToolStripMenuItem)cercaggruppo[0];
                            if (mi.Title == "--" && mi.Visible)
                            {
                                //Separatore
                                var mit = new ToolStripSeparator();
                                mit.Paint += new PaintEventHandler(MenuElementPaint);
                                gruppo.DropDownItems.Add(mit);
                            }
                            else
                            {
                                //Item, se attivo lo crea e abilita
                                if (mi.Visible)
                                {
                                    // Same Tag and environment rules as the top-level items,
                                    // applied inside the header's drop-down.
                                    ToolStripItem mit = gruppo.DropDownItems.Add(mi.Title, mi.Icon, new EventHandler(OnMenuClick));
                                    mit.Paint += new PaintEventHandler(MenuElementPaint);
                                    mit.Tag = mi.Command;
                                    mit.Enabled = mi.Enable;
                                    //Se nessun ambiente selezionato o ambiente diverso da quello in uso, disabilita comando
                                    if ((((int)mi.Ambiente & Ambiente) == 0) || !mit.Enabled)
                                    {
                                        mit.Enabled = false;
                                    }
                                }
                            }
                            //Aggiunge il gruppo trovato alla lista sottogruppi aperti e permessi
                            sottogruppi.Add(gruppo);
                        }
                    }
                }
            }

            //Elimina i sottogruppi di tipo splitbutton rimasti senza menu item
            foreach (var sub in sottogruppi)
            {
                // A header is kept if any of its drop-down entries carries a command Tag;
                // separators never do, so a header holding only separators is removed. A header
                // whose children were all invisible never enters the list and stays.
                bool remove = true;
                foreach (ToolStripItem item in sub.DropDownItems)
                {
                    if (item.Tag != null)
                    {
                        remove = false;
                        break;
                    }
                }
                if (remove)
                {
                    menu.Items.Remove(sub);
                }
            }

            //Posizionamento
            Point menuPos = tlp.PointToScreen(button.Location);
            // button.Location is relative to tlp, hence tlp.PointToScreen; a right-docked set
            // opens the menu to the left by its width, any other dock to the right of the button.
            if (PaletteSet.Dock == DockSides.Right)
            {
                menuPos.X -= menu.Width;
            }
            else
            {
                menuPos.X += button.Width;
            }
            menu.Show(menuPos);
        }

        /// <summary>
        /// Gestione sfondo separatori menu contestuale
        /// </summary>
        private void MenuElementPaint(object sender, PaintEventArgs e)
        {
            // Separators are painted by hand: a BgColor4 fill, then a navy line at mid-height from
            // x = 30 to 4 pixels short of the right edge. Other items only get BgColor4 as back
            // colour and keep the default drawing.
            if (sender is ToolStripSeparator)
            {
                ToolStripSeparator tss = (ToolStripSeparator)sender;
                using (SolidBrush brush = new SolidBrush(CDPaletteCommand.BgColor4))
                using (Pen pen = new Pen(Color.Navy))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, tss.Width, tss.Height);
                    e.Graphics.DrawLine(pen, 30, tss.Height / 2, tss.Width - 4, tss.Height / 2);
                }
            }
            else if (sender is ToolStripItem)
            {
                ((ToolStripItem)sender).BackColor = CDPaletteCommand.BgColor4;
            }
        }

        /// <summary>
        /// Attiva un comando diretto dai sottomenu
        /// </summary>
        void OnMenuClick(object sender, EventArgs e)
        {
            // Items without a Tag, such as toolbox "--" entries, are ignored; the newline is
            // appended here, so Tag holds the bare command name.
            ToolStripItem tsi = sender as ToolStripItem;
            if (tsi != null && tsi.Tag != null)
            {
                mm.LaunchCommand((tsi.Tag as string) + "\n");
            }
        }

        /// <summary>
        /// Attiva comandi diretti dai toolbar
        /// </summary>
        void OnToolstripCommandClick(object sender, EventArgs e)
        {
            // Each button sends a fixed command name with a trailing newline; a sender not listed
            // here sends nothing.
            if (sender is ToolStripButton)
            {
                if (sender == b_selezobj)
                {
                    mm.LaunchCommand("selezobj\n");
                }
                else if (sender == b_vistadef)
                {
                    mm.LaunchCommand("vistadef\n");
                }
                else if (sender == b_manager)
                {
                    mm.LaunchCommand("cdmanager\n");
                }
                else if (sender == b_edit)
                {
                    mm.LaunchCommand("cdedit\n");
                }
                else if (sender == b_setvarcd)
                {
                    mm.LaunchCommand("cdvar\n");
                }
                else if (sender == b_cdgestdin)
                {
                    mm.LaunchCommand("cdgestdin\n");
                }
                else if (sender == b_cdinit)
                {
                    mm.LaunchCommand("cdinit\n");
                }
            }
        }

        #endregion

        #region metodi interni .................................................

        /// <summary>
        /// Gestisce disegno elementi tavolozza
        /// </summary>
        private void Element_Paint(object sender, PaintEventArgs e)
        {
            //Stile tavolozza
            this.BackColor = CDPaletteCommand.BgColor;
            // Colours come from CDPaletteCommand's static values and are reassigned on every
            // paint, so changes there show on the next repaint.
            sc.BackColor = CDPaletteCommand.BgColor;
            tlp.BackColor = CDPaletteCommand.BgColor;
            // Only Buttons in tlp are restyled; the command tool strip in row 0 is coloured
            // separately below.
            foreach (Control c in tlp.Controls)
            {
                if (c is Button)
                {
                    c.BackColor = CDPaletteCommand.BgColor3;
                    c.ForeColor = CDPaletteCommand.FgColor;
                    c.Margin = new Padding(2);
                    (c as Button).FlatAppearance.MouseOverBackColor = Color.MediumSeaGreen;
                }
            }

            //Barra comandi stile
            toolStripUpCmd.BackColor = CDPaletteCommand.BgColor2;

            //Applica impostazioni dei gruppi menu
            foreach (KeyValuePair<MenuManager.MENU, bool> kvp in MenuManager.MenuGroups)
            {
                // Same row rule as the OK path in B_options_Click, repeated on each paint.
                tlp.RowStyles[(int)kvp.Key].Height = kvp.Value ? MenuManager.Hgroup : 0;
            }

            //Rimuove testo pulsanti
            SetButtonGroups(MenuManager.OnlyIconsGroup);
            // Labels and tooltips are also reapplied on each paint, keeping them in step with
            // MenuManager.OnlyIconsGroup.
            SetTooltip(MenuManager.OnlyIconsGroup);
        }

        /// <summary>
        /// Imposta testo e immagine dei pulsanti comandi
        /// </summary>
        private void SetButtonGroups(bool onlyIcon)
        {
            // Text is set first, then image alignment: centred when the button shows only an icon,
            // right-aligned beside the left-aligned text otherwise.
            SetGroupsText(onlyIcon);

            foreach (Control c in tlp.Controls)
            {
                if (c is Button)
                {
                    Button button = c as Button;
                    if (onlyIcon)
                    {
                        button.ImageAlign = ContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        button.ImageAlign = ContentAlignment.MiddleRight;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Called with OnlyIconsGroup, so tooltips exist only while labels are hidden; false
        /// removes every tooltip held by tt.
        /// </summary>
        private void SetTooltip(bool on)
        {
            if (on)
            {
                tt.SetToolTip(b_punti, diz.TrMsg("Gestione Punti"));
                tt.SetToolTip(b_poly, diz.TrMsg("Gestione Polilinee"));
                tt.SetToolTip(b_raster, diz.TrMsg("Gestione Raster"));
                tt.SetToolTip(b_cartgeo, diz.TrMsg("Cartografia e Geodesia"));
                tt.SetToolTip(b_topo, diz.TrMsg("Topografia e Catasto"));
                tt.SetToolTip(b_modelli, diz.TrMsg("Modelli Digitali"));
                tt.SetToolTip(b_spiana, diz.TrMsg("Spianamenti e Sbancamenti"));
                tt.SetToolTip(b_assi, diz.TrMsg("Assi Tracciati"));
                tt.SetToolTip(b_inters, diz.TrMsg("Intersezioni Stradali"));
                tt.SetToolTip(b_prof, diz.TrMsg("Profili"));
                tt.SetToolTip(b_sez, diz.TrMsg("Sezioni"));
                tt.SetToolTip(b_sign, diz.TrMsg("Segnaletica Stradale"));
                tt.SetToolTip(b_modvis, diz.TrMsg("Modellazione e Visualizzazione"));
                tt.SetToolTip(b_bac, diz.TrMsg("Bacini Idrografici"));
                tt.SetToolTip(b_acq, diz.TrMsg("Acquedotti e Reti in Pressione"));
                tt.SetToolTip(b_sew, diz.TrMsg("Fognature e Reti a di Drenaggio"));
                tt.SetToolTip(b_nuvole, diz.TrMsg("Nuvole Punti"));
                tt.SetToolTip(b_fotomodel, diz.TrMsg("Foto -> Modello"));
                tt.SetToolTip(b_bim, diz.TrMsg("BIM"));
                tt.SetToolTip(b_io, diz.TrMsg("Importa/Esporta"));
                tt.SetToolTip(b_tabdati, diz.TrMsg("Tabelle Dati"));
                tt.SetToolTip(b_oggetti, diz.TrMsg("Gestione Oggetti"));
                tt.SetToolTip(b_entita, diz.TrMsg("Modifica Entità"));
                tt.SetToolTip(b_supporto, diz.TrMsg("Supporto"));
            }
            else
            {
                tt.RemoveAll();
            }
        }

        /// <summary>
        /// true clears the labels for icon-only mode; false writes the translated labels listed
        /// here, which replace the designer texts.
        /// </summary>
        private void SetGroupsText(bool off)
        {
            if (off)
            {
                b_punti.Text = diz.TrMsg("");
                b_poly.Text = diz.TrMsg("");
                b_raster.Text = diz.TrMsg("");
                b_cartgeo.Text = diz.TrMsg("");
                b_topo.Text = diz.TrMsg("");
                b_modelli.Text = diz.TrMsg("");
                b_spiana.Text = diz.TrMsg("");
                b_assi.Text = diz.TrMsg("");
                b_inters.Text = diz.TrMsg("");
                b_prof.Text = diz.TrMsg("");
                b_sez.Text = diz.TrMsg("");
                b_sign.Text = diz.TrMsg("");
                b_modvis.Text = diz.TrMsg("");
                b_bac.Text = diz.TrMsg("");
                b_acq.Text = diz.TrMsg("");
                b_sew.Text = diz.TrMsg("");
                b_nuvole.Text = diz.TrMsg("");
                b_fotomodel.Text = diz.TrMsg("");
                b_bim.Text = diz.TrMsg("");
                b_io.Text = diz.TrMsg("");
                b_tabdati.Text = diz.TrMsg("");
                b_oggetti.Text = diz.TrMsg("");
                b_entita.Text = diz.TrMsg("");
                b_supporto.Text = diz.TrMsg("");
            }
            else
            {
                b_punti.Text = diz.TrMsg("Punti");
                b_poly.Text = diz.TrMsg("Polilinee");
                b_raster.Text = diz.TrMsg("Raster");
                b_cartgeo.Text = diz.TrMsg("Cartografia");
                b_topo.Text = diz.TrMsg("Topografia");
                b_modelli.Text = diz.TrMsg("Modelli");
                b_spiana.Text = diz.TrMsg("Spianamenti");
                b_assi.Text = diz.TrMsg("Assi");
                b_inters.Text = diz.TrMsg("Intersezioni");
                b_prof.Text = diz.TrMsg("Profili");
                b_sez.Text = diz.TrMsg("Sezioni");
                b_sign.Text = diz.TrMsg("Segnaletica");
                b_modvis.Text = diz.TrMsg("Model/View");
                b_bac.Text = diz.TrMsg("Bacini Idrografici");
                b_acq.Text = diz.TrMsg("Reti Pressione");
                b_sew.Text = diz.TrMsg("Reti Drenaggio");
                b_nuvole.Text = diz.TrMsg("Nuvole");
                b_fotomodel.Text = diz.TrMsg("Foto -> Modello");
                b_bim.Text = diz.TrMsg("BIM");
                b_io.Text = diz.TrMsg("Importa/Esporta");
                b_tabdati.Text = diz.TrMsg("Tabelle Dati");
                b_oggetti.Text = diz.TrMsg("Oggetti");
                b_entita.Text = diz.TrMsg("Entità");
                b_supporto.Text = diz.TrMsg("Supporto");
            }
        }

        #region Component Designer generated code

        private IContainer components = null;
        private ToolStrip toolStripUp;
        private ToolStripButton b_options;
        /// <summary>
        /// sc splits a fixed 25-pixel top panel holding the close and options strip from the button
        /// area below.
        /// </summary>
        private SplitContainer sc;
        /// <summary>
        /// tlp has one column of 26 rows: row 0 holds the command tool strip, rows 1 to 24 the
        /// group buttons, and row 25 stays empty.
        /// </summary>
        private TableLayoutPanel tlp;
        private Button b_punti;
        private Button b_poly;
        private Button b_raster;
        private Button b_modelli;
        private Button b_topo;
        private Button b_cartgeo;
        private Button b_assi;
        private Button b_spiana;
        private ToolStripButton b_close;
        private Button b_modvis;
        private Button b_sign;
        private Button b_sez;
        private Button b_prof;
        private Button b_inters;
        private Button b_entita;
        private Button b_oggetti;
        private Button b_tabdati;
        private Button b_io;
        private Button b_bim;
        private Button b_fotomodel;
        private Button b_nuvole;
        private Button b_sew;
        private Button b_acq;
        private Button b_bac;
        private ToolStrip toolStripUpCmd;
        private ToolStripButton b_selezobj;
        private ToolStripButton b_vistadef;
        private ToolStripButton b_manager;
        private ToolStripButton b_edit;
        private ToolStripButton b_setvarcd;
        private ToolStripButton b_cdgestdin;
        private Button b_supporto;
        private ToolStripDropDownButton cb_toolbox;
        private ToolStripButton b_cdinit;

        /// <summary>
        /// Releases the designer components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree; layout is suspended while children are added and resumed at the
        /// end, so layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CDPaletteMenu));
            this.toolStripUp = new ToolStrip();
            this.b_close = new ToolStripButton();
            this.b_options = new ToolStripButton();
            this.sc = new SplitContainer();
            this.tlp = new TableLayoutPanel();
            this.b_supporto = new Button();
            this.b_entita = new Button();
            this.b_oggetti = new Button();
            this.b_tabdati = new Button();
            this.b_io = new Button();
            this.b_bim = new Button();
            this.b_fotomodel = new Button();
            this.b_nuvole = new Button();
            this.b_sew = new Button();
            this.b_acq = new Button();
            this.b_bac = new Button();
            this.b_modvis = new Button();
            this.b_sign = new Button();
            this.b_sez = new Button();
            this.b_prof = new Button();
            this.b_inters = new Button();
            this.b_assi = new Button();
            this.b_spiana = new Button();
            this.b_modelli = new Button();
            this.b_topo = new Button();
            this.b_cartgeo = new Button();
            this.b_raster = new Button();
            this.b_poly = new Button();
            this.b_punti = new Button();
            this.toolStripUpCmd = new ToolStrip();
            this.b_cdinit = new ToolStripButton();
            this.b_selezobj = new ToolStripButton();
            this.b_vistadef = new ToolStripButton();
            this.b_manager = new ToolStripButton();
            this.b_edit = new ToolStripButton();
            this.b_setvarcd = new ToolStripButton();
            this.b_cdgestdin = new ToolStripButton();
            this.cb_toolbox = new ToolStripDropDownButton();
            this.toolStripUp.SuspendLayout();
            ((ISupportInitialize)(this.sc)).BeginInit();
            this.sc.Panel1.SuspendLayout();
            this.sc.Panel2.SuspendLayout();
            this.sc.SuspendLayout();
            this.tlp.SuspendLayout();
            this.toolStripUpCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripUp
            // 
            this.toolStripUp.AutoSize = false;
            this.toolStripUp.BackColor = Color.MediumSeaGreen;
            this.toolStripUp.Dock = DockStyle.Fill;
            this.toolStripUp.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripUp.Items.AddRange(new ToolStripItem[] { this.b_close, this.b_options });
            this.toolStripUp.Location = new Point(0, 0);
            this.toolStripUp.Name = "toolStripUp";
            this.toolStripUp.Padding = new Padding(0);
            this.toolStripUp.Size = new Size(110, 25);
            this.toolStripUp.TabIndex = 0;
            // 
            // b_close
            // 
            this.b_close.Alignment = ToolStripItemAlignment.Right;
            this.b_close.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_close.Image = global::Quatania.PaletteMenu.Properties.Resources.close;
            this.b_close.ImageScaling = ToolStripItemImageScaling.None;
            this.b_close.ImageTransparentColor = Color.Magenta;
            this.b_close.Name = "b_close";
            this.b_close.Size = new Size(23, 22);
            this.b_close.Text = "Chiudi";
            // 
            // b_options
            // 
            this.b_options.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_options.Image = global::Quatania.PaletteMenu.Properties.Resources.options;
            this.b_options.ImageScaling = ToolStripItemImageScaling.None;
            this.b_options.ImageTransparentColor = Color.Magenta;
            this.b_options.Name = "b_options";
            this.b_options.Size = new Size(23, 22);
            this.b_options.Text = "Impostazioni";
            // 
            // sc
            // 
            this.sc.Dock = DockStyle.Fill;
            this.sc.FixedPanel = FixedPanel.Panel1;
            this.sc.IsSplitterFixed = true;
            this.sc.Location = new Point(0, 0);
            this.sc.Name = "sc";
            this.sc.Orientation = Orientation.Horizontal;
            this.sc.Panel1.Controls.Add(this.toolStripUp);
            this.sc.Panel2.Controls.Add(this.tlp);
            this.sc.Size = new Size(110, 725);
            this.sc.SplitterDistance = 25;
            this.sc.SplitterWidth = 1;
            this.sc.TabIndex = 1;
            // 
            // tlp
            // 
            this.tlp.BackColor = Color.DimGray;
            this.tlp.ColumnCount = 1;
            this.tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp.Controls.Add(this.b_supporto, 0, 24);
            this.tlp.Controls.Add(this.b_entita, 0, 23);
            this.tlp.Controls.Add(this.b_oggetti, 0, 22);
            this.tlp.Controls.Add(this.b_tabdati, 0, 21);
            this.tlp.Controls.Add(this.b_io, 0, 20);
            this.tlp.Controls.Add(this.b_bim, 0, 19);
            this.tlp.Controls.Add(this.b_fotomodel, 0, 18);
            this.tlp.Controls.Add(this.b_nuvole, 0, 17);
            this.tlp.Controls.Add(this.b_sew, 0, 16);
            this.tlp.Controls.Add(this.b_acq, 0, 15);
            this.tlp.Controls.Add(this.b_bac, 0, 14);
            this.tlp.Controls.Add(this.b_modvis, 0, 13);
            this.tlp.Controls.Add(this.b_sign, 0, 12);
            this.tlp.Controls.Add(this.b_sez, 0, 11);
            this.tlp.Controls.Add(this.b_prof, 0, 10);
            this.tlp.Controls.Add(this.b_inters, 0, 9);
            this.tlp.Controls.Add(this.b_assi, 0, 8);
            this.tlp.Controls.Add(this.b_spiana, 0, 7);
            this.tlp.Controls.Add(this.b_modelli, 0, 6);
            this.tlp.Controls.Add(this.b_topo, 0, 5);
            this.tlp.Controls.Add(this.b_cartgeo, 0, 4);
            this.tlp.Controls.Add(this.b_raster, 0, 3);
            this.tlp.Controls.Add(this.b_poly, 0, 2);
            this.tlp.Controls.Add(this.b_punti, 0, 1);
            this.tlp.Controls.Add(this.toolStripUpCmd, 0, 0);
            this.tlp.Dock = DockStyle.Fill;
            this.tlp.Location = new Point(0, 0);
            this.tlp.Name = "tlp";
            this.tlp.RowCount = 26;
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlp.Size = new Size(110, 699);
            this.tlp.TabIndex = 0;
            // 
            // b_supporto
            // 
            this.b_supporto.Dock = DockStyle.Top;
            this.b_supporto.FlatStyle = FlatStyle.Flat;
            this.b_supporto.ForeColor = Color.LightGray;
            this.b_supporto.Image = global::Quatania.PaletteMenu.Properties.Resources.Supporto;
            this.b_supporto.ImageAlign = ContentAlignment.MiddleRight;
            this.b_supporto.Location = new Point(1, 649);
            this.b_supporto.Margin = new Padding(1);
            this.b_supporto.Name = "b_supporto";
            this.b_supporto.Size = new Size(108, 24);
            this.b_supporto.TabIndex = 24;
            this.b_supporto.Text = "Supporto";
            this.b_supporto.TextAlign = ContentAlignment.MiddleLeft;
            this.b_supporto.UseVisualStyleBackColor = true;
            // 
            // b_entita
            // 
            this.b_entita.Dock = DockStyle.Fill;
            this.b_entita.FlatStyle = FlatStyle.Flat;
            this.b_entita.ForeColor = Color.LightGray;
            this.b_entita.Image = global::Quatania.PaletteMenu.Properties.Resources.entita;
            this.b_entita.ImageAlign = ContentAlignment.MiddleRight;
            this.b_entita.Location = new Point(1, 623);
            this.b_entita.Margin = new Padding(1);
            this.b_entita.Name = "b_entita";
            this.b_entita.Size = new Size(108, 24);
            this.b_entita.TabIndex = 22;
            this.b_entita.Text = "Entità";
            this.b_entita.TextAlign = ContentAlignment.MiddleLeft;
            this.b_entita.UseVisualStyleBackColor = true;
            // 
            // b_oggetti
            // 
            this.b_oggetti.Dock = DockStyle.Fill;
            this.b_oggetti.FlatStyle = FlatStyle.Flat;
            this.b_oggetti.ForeColor = Color.LightGray;
            this.b_oggetti.Image = global::Quatania.PaletteMenu.Properties.Resources.Oggetti;
            this.b_oggetti.ImageAlign = ContentAlignment.MiddleRight;
            this.b_oggetti.Location = new Point(1, 597);
            this.b_oggetti.Margin = new Padding(1);
            this.b_oggetti.Name = "b_oggetti";
            this.b_oggetti.Size = new Size(108, 24);
            this.b_oggetti.TabIndex = 21;
            this.b_oggetti.Text = "Oggetti";
            this.b_oggetti.TextAlign = ContentAlignment.MiddleLeft;
            this.b_oggetti.UseVisualStyleBackColor = true;
            // 
            // b_tabdati
            // 
            this.b_tabdati.Dock = DockStyle.Fill;
            this.b_tabdati.FlatStyle = FlatStyle.Flat;
            this.b_tabdati.ForeColor = Color.LightGray;
            this.b_tabdati.Image = global::Quatania.PaletteMenu.Properties.Resources.Tabdati;
            this.b_tabdati.ImageAlign = ContentAlignment.MiddleRight;
            this.b_tabdati.Location = new Point(1, 571);
            this.b_tabdati.Margin = new Padding(1);
            this.b_tabdati.Name = "b_tabdati";
            this.b_tabdati.Size = new Size(108, 24);
            this.b_tabdati.TabIndex = 20;
            this.b_tabdati.Text = "Tabelle dati";
            this.b_tabdati.TextAlign = ContentAlignment.MiddleLeft;
            this.b_tabdati.UseVisualStyleBackColor = true;
            // 
            // b_io
            // 
            this.b_io.Dock = DockStyle.Fill;
            this.b_io.FlatStyle = FlatStyle.Flat;
            this.b_io.ForeColor = Color.LightGray;
            this.b_io.Image = global::Quatania.PaletteMenu.Properties.Resources.IO;
            this.b_io.ImageAlign = ContentAlignment.MiddleRight;
            this.b_io.Location = new Point(1, 545);
            this.b_io.Margin = new Padding(1);
            this.b_io.Name = "b_io";
            this.b_io.Size = new Size(108, 24);
            this.b_io.TabIndex = 19;
            this.b_io.Text = "Importa/Esporta";
            this.b_io.TextAlign = ContentAlignment.MiddleLeft;
            this.b_io.UseVisualStyleBackColor = true;
            // 
            // b_bim
            // 
            this.b_bim.Dock = DockStyle.Fill;
            this.b_bim.FlatStyle = FlatStyle.Flat;
            this.b_bim.ForeColor = Color.LightGray;
            this.b_bim.Image = global::Quatania.PaletteMenu.Properties.Resources.Bim;
            this.b_bim.ImageAlign = ContentAlignment.MiddleRight;
            this.b_bim.Location = new Point(1, 519);
            this.b_bim.Margin = new Padding(1);
            this.b_bim.Name = "b_bim";
            this.b_bim.Size = new Size(108, 24);
            this.b_bim.TabIndex = 18;
            this.b_bim.Text = "BIM";
            this.b_bim.TextAlign = ContentAlignment.MiddleLeft;
            this.b_bim.UseVisualStyleBackColor = true;
            // 
            // b_fotomodel
            // 
            this.b_fotomodel.Dock = DockStyle.Fill;
            this.b_fotomodel.FlatStyle = FlatStyle.Flat;
            this.b_fotomodel.ForeColor = Color.LightGray;
            this.b_fotomodel.Image = global::Quatania.PaletteMenu.Properties.Resources.Fotomodel;
            this.b_fotomodel.ImageAlign = ContentAlignment.MiddleRight;
            this.b_fotomodel.Location = new Point(1, 493);
            this.b_fotomodel.Margin = new Padding(1);
            this.b_fotomodel.Name = "b_fotomodel";
            this.b_fotomodel.Size = new Size(108, 24);
            this.b_fotomodel.TabIndex = 17;
            this.b_fotomodel.Text = "Foto -> Modello";
            this.b_fotomodel.TextAlign = ContentAlignment.MiddleLeft;
            this.b_fotomodel.UseVisualStyleBackColor = true;
            // 
            // b_nuvole
            // 
            this.b_nuvole.Dock = DockStyle.Fill;
            this.b_nuvole.FlatStyle = FlatStyle.Flat;
            this.b_nuvole.ForeColor = Color.LightGray;
            this.b_nuvole.Image = global::Quatania.PaletteMenu.Properties.Resources.Nuvola;
            this.b_nuvole.ImageAlign = ContentAlignment.MiddleRight;
            this.b_nuvole.Location = new Point(1, 467);
            this.b_nuvole.Margin = new Padding(1);
            this.b_nuvole.Name = "b_nuvole";
            this.b_nuvole.Size = new Size(108, 24);
            this.b_nuvole.TabIndex = 16;
            this.b_nuvole.Text = "Nuvole punti";
            this.b_nuvole.TextAlign = ContentAlignment.MiddleLeft;
            this.b_nuvole.UseVisualStyleBackColor = true;
            // 
            // b_sew
            // 
            this.b_sew.Dock = DockStyle.Fill;
            this.b_sew.FlatStyle = FlatStyle.Flat;
            this.b_sew.ForeColor = Color.LightGray;
            this.b_sew.Image = ((System.Drawing.Image)(resources.GetObject("b_sew.Image")));
            this.b_sew.ImageAlign = ContentAlignment.MiddleRight;
            this.b_sew.Location = new Point(1, 441);
            this.b_sew.Margin = new Padding(1);
            this.b_sew.Name = "b_sew";
            this.b_sew.Size = new Size(108, 24);
            this.b_sew.TabIndex = 15;
            this.b_sew.Text = "Reti drenaggio";
            this.b_sew.TextAlign = ContentAlignment.MiddleLeft;
            this.b_sew.UseVisualStyleBackColor = true;
            // 
            // b_acq
            // 
            this.b_acq.Dock = DockStyle.Fill;
            this.b_acq.FlatStyle = FlatStyle.Flat;
            this.b_acq.ForeColor = Color.LightGray;
            this.b_acq.Image = ((System.Drawing.Image)(resources.GetObject("b_acq.Image")));
            this.b_acq.ImageAlign = ContentAlignment.MiddleRight;
            this.b_acq.Location = new Point(1, 415);
            this.b_acq.Margin = new Padding(1);
            this.b_acq.Name = "b_acq";
            this.b_acq.Size = new Size(108, 24);
            this.b_acq.TabIndex = 14;
            this.b_acq.Text = "Reti pressione";
            this.b_acq.TextAlign = ContentAlignment.MiddleLeft;
            this.b_acq.UseVisualStyleBackColor = true;
            // 
            // b_bac
            // 
            this.b_bac.Dock = DockStyle.Fill;
            this.b_bac.FlatStyle = FlatStyle.Flat;
            this.b_bac.ForeColor = Color.LightGray;
            this.b_bac.Image = ((System.Drawing.Image)(resources.GetObject("b_bac.Image")));
            this.b_bac.ImageAlign = ContentAlignment.MiddleRight;
            this.b_bac.Location = new Point(1, 389);
            this.b_bac.Margin = new Padding(1);
            this.b_bac.Name = "b_bac";
            this.b_bac.Size = new Size(108, 24);
            this.b_bac.TabIndex = 13;
            this.b_bac.Text = "Bacini idrografici";
            this.b_bac.TextAlign = ContentAlignment.MiddleLeft;
            this.b_bac.UseVisualStyleBackColor = true;
            // 
            // b_modvis
            // 
            this.b_modvis.Dock = DockStyle.Fill;
            this.b_modvis.FlatStyle = FlatStyle.Flat;
            this.b_modvis.ForeColor = Color.LightGray;
            this.b_modvis.Image = ((System.Drawing.Image)(resources.GetObject("b_modvis.Image")));
            this.b_modvis.ImageAlign = ContentAlignment.MiddleRight;
            this.b_modvis.Location = new Point(1, 363);
            this.b_modvis.Margin = new Padding(1);
            this.b_modvis.Name = "b_modvis";
            this.b_modvis.Size = new Size(108, 24);
            this.b_modvis.TabIndex = 12;
            this.b_modvis.Text = "Model&&View";
            this.b_modvis.TextAlign = ContentAlignment.MiddleLeft;
            this.b_modvis.UseVisualStyleBackColor = true;
            // 
            // b_sign
            // 
            this.b_sign.Dock = DockStyle.Fill;
            this.b_sign.FlatStyle = FlatStyle.Flat;
            this.b_sign.ForeColor = Color.LightGray;
            this.b_sign.Image = ((System.Drawing.Image)(resources.GetObject("b_sign.Image")));
            this.b_sign.ImageAlign = ContentAlignment.MiddleRight;
            this.b_sign.Location = new Point(1, 337);
            this.b_sign.Margin = new Padding(1);
            this.b_sign.Name = "b_sign";
            this.b_sign.Size = new Size(108, 24);
            this.b_sign.TabIndex = 11;
            this.b_sign.Text = "Segnali stradali";
            this.b_sign.TextAlign = ContentAlignment.MiddleLeft;
            this.b_sign.UseVisualStyleBackColor = true;
            // 
            // b_sez
            // 
            this.b_sez.Dock = DockStyle.Fill;
            this.b_sez.FlatStyle = FlatStyle.Flat;
            this.b_sez.ForeColor = Color.LightGray;
            this.b_sez.Image = global::Quatania.PaletteMenu.Properties.Resources.Sez;
            this.b_sez.ImageAlign = ContentAlignment.MiddleRight;
            this.b_sez.Location = new Point(1, 311);
            this.b_sez.Margin = new Padding(1);
            this.b_sez.Name = "b_sez";
            this.b_sez.Size = new Size(108, 24);
            this.b_sez.TabIndex = 10;
            this.b_sez.Text = "Sezioni";
            this.b_sez.TextAlign = ContentAlignment.MiddleLeft;
            this.b_sez.UseVisualStyleBackColor = true;
            // 
            // b_prof
            // 
            this.b_prof.Dock = DockStyle.Fill;
            this.b_prof.FlatStyle = FlatStyle.Flat;
            this.b_prof.ForeColor = Color.LightGray;
            this.b_prof.Image = global::Quatania.PaletteMenu.Properties.Resources.Prof;
            this.b_prof.ImageAlign = ContentAlignment.MiddleRight;
            this.b_prof.Location = new Point(1, 285);
            this.b_prof.Margin = new Padding(1);
            this.b_prof.Name = "b_prof";
            this.b_prof.Size = new Size(108, 24);
            this.b_prof.TabIndex = 9;
            this.b_prof.Text = "Profili";
            this.b_prof.TextAlign = ContentAlignment.MiddleLeft;
            this.b_prof.UseVisualStyleBackColor = true;
            // 
            // b_inters
            // 
            this.b_inters.Dock = DockStyle.Fill;
            this.b_inters.FlatStyle = FlatStyle.Flat;
            this.b_inters.ForeColor = Color.LightGray;
            this.b_inters.Image = ((System.Drawing.Image)(resources.GetObject("b_inters.Image")));
            this.b_inters.ImageAlign = ContentAlignment.MiddleRight;
            this.b_inters.Location = new Point(1, 259);
            this.b_inters.Margin = new Padding(1);
            this.b_inters.Name = "b_inters";
            this.b_inters.Size = new Size(108, 24);
            this.b_inters.TabIndex = 8;
            this.b_inters.Text = "Intersezioni";
            this.b_inters.TextAlign = ContentAlignment.MiddleLeft;
            this.b_inters.UseVisualStyleBackColor = true;
            // 
            // b_assi
            // 
            this.b_assi.Dock = DockStyle.Fill;
            this.b_assi.FlatStyle = FlatStyle.Flat;
            this.b_assi.ForeColor = Color.LightGray;
            this.b_assi.Image = global::Quatania.PaletteMenu.Properties.Resources.Assi;
            this.b_assi.ImageAlign = ContentAlignment.MiddleRight;
            this.b_assi.Location = new Point(1, 233);
            this.b_assi.Margin = new Padding(1);
            this.b_assi.Name = "b_assi";
            this.b_assi.Size = new Size(108, 24);
            this.b_assi.TabIndex = 7;
            this.b_assi.Text = "Assi";
            this.b_assi.TextAlign = ContentAlignment.MiddleLeft;
            this.b_assi.UseVisualStyleBackColor = true;
            // 
            // b_spiana
            // 
            this.b_spiana.Dock = DockStyle.Fill;
            this.b_spiana.FlatStyle = FlatStyle.Flat;
            this.b_spiana.ForeColor = Color.LightGray;
            this.b_spiana.Image = ((System.Drawing.Image)(resources.GetObject("b_spiana.Image")));
            this.b_spiana.ImageAlign = ContentAlignment.MiddleRight;
            this.b_spiana.Location = new Point(1, 207);
            this.b_spiana.Margin = new Padding(1);
            this.b_spiana.Name = "b_spiana";
            this.b_spiana.Size = new Size(108, 24);
            this.b_spiana.TabIndex = 6;
            this.b_spiana.Text = "Spianamenti";
            this.b_spiana.TextAlign = ContentAlignment.MiddleLeft;
            this.b_spiana.UseVisualStyleBackColor = true;
            // 
            // b_modelli
            // 
            this.b_modelli.Dock = DockStyle.Fill;
            this.b_modelli.FlatStyle = FlatStyle.Flat;
            this.b_modelli.ForeColor = Color.LightGray;
            this.b_modelli.Image = ((System.Drawing.Image)(resources.GetObject("b_modelli.Image")));
            this.b_modelli.ImageAlign = ContentAlignment.MiddleRight;
            this.b_modelli.Location = new Point(1, 181);
            this.b_modelli.Margin = new Padding(1);
            this.b_modelli.Name = "b_modelli";
            this.b_modelli.Size = new Size(108, 24);
            this.b_modelli.TabIndex = 5;
            this.b_modelli.Text = "Modelli";
            this.b_modelli.TextAlign = ContentAlignment.MiddleLeft;
            this.b_modelli.UseVisualStyleBackColor = true;
            // 
            // b_topo
            // 
            this.b_topo.Dock = DockStyle.Fill;
            this.b_topo.FlatStyle = FlatStyle.Flat;
            this.b_topo.ForeColor = Color.LightGray;
            this.b_topo.Image = global::Quatania.PaletteMenu.Properties.Resources.Topo;
            this.b_topo.ImageAlign = ContentAlignment.MiddleRight;
            this.b_topo.Location = new Point(1, 155);
            this.b_topo.Margin = new Padding(1);
            this.b_topo.Name = "b_topo";
            this.b_topo.Size = new Size(108, 24);
            this.b_topo.TabIndex = 4;
            this.b_topo.Text = "Topografia";
            this.b_topo.TextAlign = ContentAlignment.MiddleLeft;
            this.b_topo.UseVisualStyleBackColor = true;
            // 
            // b_cartgeo
            // 
            this.b_cartgeo.Dock = DockStyle.Fill;
            this.b_cartgeo.FlatStyle = FlatStyle.Flat;
            this.b_cartgeo.ForeColor = Color.LightGray;
            this.b_cartgeo.Image = global::Quatania.PaletteMenu.Properties.Resources.Cartgeo;
            this.b_cartgeo.ImageAlign = ContentAlignment.MiddleRight;
            this.b_cartgeo.Location = new Point(1, 129);
            this.b_cartgeo.Margin = new Padding(1);
            this.b_cartgeo.Name = "b_cartgeo";
            this.b_cartgeo.Size = new Size(108, 24);
            this.b_cartgeo.TabIndex = 3;
            this.b_cartgeo.Text = "Cartografia";
            this.b_cartgeo.TextAlign = ContentAlignment.MiddleLeft;
            this.b_cartgeo.UseVisualStyleBackColor = true;
            // 
            // b_raster
            // 
            this.b_raster.Dock = DockStyle.Fill;
            this.b_raster.FlatStyle = FlatStyle.Flat;
            this.b_raster.ForeColor = Color.LightGray;
            this.b_raster.Image = global::Quatania.PaletteMenu.Properties.Resources.Raster;
            this.b_raster.ImageAlign = ContentAlignment.MiddleRight;
            this.b_raster.Location = new Point(1, 103);
            this.b_raster.Margin = new Padding(1);
            this.b_raster.Name = "b_raster";
            this.b_raster.Size = new Size(108, 24);
            this.b_raster.TabIndex = 2;
            this.b_raster.Text = "Raster";
            this.b_raster.TextAlign = ContentAlignment.MiddleLeft;
            this.b_raster.UseVisualStyleBackColor = true;
            // 
            // b_poly
            // 
            this.b_poly.Dock = DockStyle.Fill;
            this.b_poly.FlatStyle = FlatStyle.Flat;
            this.b_poly.ForeColor = Color.LightGray;
            this.b_poly.Image = global::Quatania.PaletteMenu.Properties.Resources.Poly;
            this.b_poly.ImageAlign = ContentAlignment.MiddleRight;
            this.b_poly.Location = new Point(1, 77);
            this.b_poly.Margin = new Padding(1);
            this.b_poly.Name = "b_poly";
            this.b_poly.Size = new Size(108, 24);
            this.b_poly.TabIndex = 1;
            this.b_poly.Text = "Polilinee";
            this.b_poly.TextAlign = ContentAlignment.MiddleLeft;
            this.b_poly.UseVisualStyleBackColor = true;
            // 
            // b_punti
            // 
            this.b_punti.Dock = DockStyle.Fill;
            this.b_punti.FlatStyle = FlatStyle.Flat;
            this.b_punti.ForeColor = Color.LightGray;
            this.b_punti.Image = global::Quatania.PaletteMenu.Properties.Resources.Punti;
            this.b_punti.ImageAlign = ContentAlignment.MiddleRight;
            this.b_punti.Location = new Point(1, 51);
            this.b_punti.Margin = new Padding(1);
            this.b_punti.Name = "b_punti";
            this.b_punti.Size = new Size(108, 24);
            this.b_punti.TabIndex = 0;
            this.b_punti.Text = "Punti";
            this.b_punti.TextAlign = ContentAlignment.MiddleLeft;
            this.b_punti.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.b_punti.UseVisualStyleBackColor = true;
            // 
            // toolStripUpCmd
            // 
            this.toolStripUpCmd.BackColor = Color.Gray;
            this.toolStripUpCmd.CanOverflow = false;
            this.toolStripUpCmd.Dock = DockStyle.Fill;
            this.toolStripUpCmd.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripUpCmd.Items.AddRange(new ToolStripItem[] { this.b_cdinit, this.b_selezobj, this.b_vistadef, this.b_manager, this.b_edit, this.b_setvarcd, this.b_cdgestdin, this.cb_toolbox });
            this.toolStripUpCmd.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStripUpCmd.Location = new Point(0, 0);
            this.toolStripUpCmd.Name = "toolStripUpCmd";
            this.toolStripUpCmd.Padding = new Padding(0);
            this.toolStripUpCmd.Size = new Size(110, 50);
            this.toolStripUpCmd.TabIndex = 23;
            // 
            // b_cdinit
            // 
            this.b_cdinit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_cdinit.Image = global::Quatania.PaletteMenu.Properties.Resources.cdinit;
            this.b_cdinit.ImageTransparentColor = Color.Magenta;
            this.b_cdinit.Name = "b_cdinit";
            this.b_cdinit.Size = new Size(23, 20);
            this.b_cdinit.Text = "Inizializza";
            // 
            // b_selezobj
            // 
            this.b_selezobj.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_selezobj.Image = ((System.Drawing.Image)(resources.GetObject("b_selezobj.Image")));
            this.b_selezobj.ImageScaling = ToolStripItemImageScaling.None;
            this.b_selezobj.ImageTransparentColor = Color.Magenta;
            this.b_selezobj.Name = "b_selezobj";
            this.b_selezobj.Size = new Size(23, 20);
            this.b_selezobj.Text = "Seleziona oggetto";
            // 
            // b_vistadef
            // 
            this.b_vistadef.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_vistadef.Image = global::Quatania.PaletteMenu.Properties.Resources.VISTADEF;
            this.b_vistadef.ImageScaling = ToolStripItemImageScaling.None;
            this.b_vistadef.ImageTransparentColor = Color.Magenta;
            this.b_vistadef.Name = "b_vistadef";
            this.b_vistadef.Size = new Size(23, 20);
            this.b_vistadef.Text = "Vista deformata";
            // 
            // b_manager
            // 
            this.b_manager.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_manager.Image = global::Quatania.PaletteMenu.Properties.Resources.CDMANAGER;
            this.b_manager.ImageScaling = ToolStripItemImageScaling.None;
            this.b_manager.ImageTransparentColor = Color.Magenta;
            this.b_manager.Name = "b_manager";
            this.b_manager.Size = new Size(23, 20);
            this.b_manager.Text = "Manager";
            // 
            // b_edit
            // 
            this.b_edit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_edit.Image = global::Quatania.PaletteMenu.Properties.Resources.CDEDIT;
            this.b_edit.ImageScaling = ToolStripItemImageScaling.None;
            this.b_edit.ImageTransparentColor = Color.Magenta;
            this.b_edit.Name = "b_edit";
            this.b_edit.Size = new Size(23, 20);
            this.b_edit.Text = "Editor";
            // 
            // b_setvarcd
            // 
            this.b_setvarcd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_setvarcd.Image = ((System.Drawing.Image)(resources.GetObject("b_setvarcd.Image")));
            this.b_setvarcd.ImageScaling = ToolStripItemImageScaling.None;
            this.b_setvarcd.ImageTransparentColor = Color.Magenta;
            this.b_setvarcd.Name = "b_setvarcd";
            this.b_setvarcd.Size = new Size(23, 20);
            this.b_setvarcd.Text = "Variabili di CIVIL Design";
            // 
            // b_cdgestdin
            // 
            this.b_cdgestdin.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.b_cdgestdin.Image = ((System.Drawing.Image)(resources.GetObject("b_cdgestdin.Image")));
            this.b_cdgestdin.ImageScaling = ToolStripItemImageScaling.None;
            this.b_cdgestdin.ImageTransparentColor = Color.Magenta;
            this.b_cdgestdin.Name = "b_cdgestdin";
            this.b_cdgestdin.Size = new Size(23, 20);
            this.b_cdgestdin.Text = "Gestione dinamicità";
            // 
            // cb_toolbox
            // 
            this.cb_toolbox.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.cb_toolbox.Image = ((System.Drawing.Image)(resources.GetObject("cb_toolbox.Image")));
            this.cb_toolbox.ImageScaling = ToolStripItemImageScaling.None;
            this.cb_toolbox.ImageTransparentColor = Color.Magenta;
            this.cb_toolbox.Name = "cb_toolbox";
            this.cb_toolbox.Size = new Size(29, 20);
            this.cb_toolbox.Text = "TOOLBOX";
            // 
            // CDPaletteMenu
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = Color.DimGray;
            this.Controls.Add(this.sc);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "CDPaletteMenu";
            this.Size = new Size(110, 725);
            this.toolStripUp.ResumeLayout(false);
            this.toolStripUp.PerformLayout();
            this.sc.Panel1.ResumeLayout(false);
            this.sc.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.sc)).EndInit();
            this.sc.ResumeLayout(false);
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            this.toolStripUpCmd.ResumeLayout(false);
            this.toolStripUpCmd.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
