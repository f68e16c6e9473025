/*
 * Lets the user edit the palette menu's settings: which menu groups are enabled, which items each
 * group shows and in what order, the group row height and the icons-only option. Load fills the
 * left tree with one node per group, and each node carries that group's MenuItem list in Tag.
 * Selecting a group rebuilds the right tree from that list. Before the selection moves, each
 * right-hand node's check state and order are written back into its MenuItem. Closing copies the
 * options and the group checks into MenuManager's static settings, and Ctrl plus left-drag
 * reorders items or moves them into and out of titled subgroups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quatania.PaletteMenu
{
    public partial class FormImpostazioni : Form
    {
        /// <summary>
        /// Translates every caption; the designer's Italian text is passed in as the lookup key.
        /// </summary>
        TranslationManager diz;
        MenuManager mm;

        /// <summary>
        /// Top node of tvGroups, created in Load; only its direct children are groups, and it is
        /// kept checked.
        /// </summary>
        TreeNode rootGroups;
        /// <summary>
        /// Group node whose item list was last loaded into tvSub.
        /// </summary>
        TreeNode currentGroup;
        public FormImpostazioni(TranslationManager _tm, MenuManager _mm)
        {
            // Must run first, because every control field is null until the designer code creates
            // it.
            InitializeComponent();
            diz = _tm;
            mm = _mm;

            tvSub.AllowDrop = true;

            // The designer limits num_H to 28..40, and assigning Value outside Minimum..Maximum
            // throws ArgumentOutOfRangeException, so a stored height such as 50 falls back to 28.
            if(MenuManager.Hgroup >= num_H.Minimum && MenuManager.Hgroup <= num_H.Maximum)
            {
                num_H.Value = MenuManager.Hgroup;
            } else 
            {
                num_H.Value = num_H.Minimum;
            }

            // Each caption is replaced by its translation in place, so the designer text must
            // match a key known to the translator.
            this.Text = diz.TrMsg(this.Text);
            ck_OnlyIcons.Text = diz.TrMsg(ck_OnlyIcons.Text);

            b_group_abilita.Text = diz.TrMsg(b_group_abilita.Text);
            b_group_disabilita.Text = diz.TrMsg(b_group_disabilita.Text);
            b_restore.Text = diz.TrMsg(b_restore.Text);
            b_sub_abilita.Text = diz.TrMsg(b_sub_abilita.Text);
            b_sub_disabilita.Text = diz.TrMsg(b_sub_disabilita.Text);

            label1.Text = diz.TrMsg(label1.Text);

            this.Load += FormImpostazioni_Load;
            this.FormClosing += FormImpostazioni_FormClosing;

            // BeforeSelect saves the group that is leaving tvSub, and AfterSelect then loads the
            // new one; the pair depends on this order, which the TreeView guarantees.
            tvGroups.AfterSelect += TvGroups_AfterSelect;
            tvGroups.BeforeSelect += TvGroups_BeforeSelect;
            tvGroups.AfterCheck += TvGroups_AfterCheck;
            tvSub.AfterCheck += TvSub_AfterCheck;
            

            // The group and sub enable items share one handler, which tells them apart by sender;
            // the two disable items work the same way.
            b_group_abilita.Click += CheckAll_Click;
            b_group_disabilita.Click += UncheckAll_Click;

            b_restore.Click += RestoreMenu_Click;

            b_sub_abilita.Click += CheckAll_Click;
            b_sub_disabilita.Click += UncheckAll_Click;

            //gestione drag & drop nel menu contestuale
            tvSub.ItemDrag += new ItemDragEventHandler(tvSub_ItemDrag);
            // DragEnter, DragOver and DragDrop only take effect because AllowDrop was set on tvSub
            // above.
            tvSub.DragEnter += new DragEventHandler(tvSub_DragEnter);
            tvSub.DragOver += new DragEventHandler(tvSub_DragOver);
            tvSub.DragDrop += new DragEventHandler(tvSub_DragDrop);
            //fine
        }

        /// <summary>
        /// Only user actions are handled, so a user's attempt to uncheck the root is undone at
        /// once. The re-check fires AfterCheck again with Action Unknown, which ends the chain. The
        /// groups under the root are never touched here.
        /// </summary>
        private void TvGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if(e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {
                if(e.Node == rootGroups)
                {
                    rootGroups.Checked = true;
                }
            }
        }
        /// <summary>
        /// When a title is checked or unchecked by hand, all of its items follow it; a node without
        /// children has nothing to pass on.
        /// </summary>
        private void TvSub_AfterCheck(object sender, TreeViewEventArgs e)
        {
            /*
            e.Action == TreeViewAction.Unknown - comandi del codice per abilitare / disabilitare
             */
            if (e.Action != TreeViewAction.Unknown && e.Node.Nodes.Count > 0)
            {
                this.CheckAllChildNodes(e.Node, e.Node.Checked);
            }
        }
        /// <summary>
        /// Recurses through every level below treeNode. Each assignment fires AfterCheck with
        /// Action Unknown, so TvSub_AfterCheck does not start a second cascade.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }
        private void FormImpostazioni_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Selecting the root fires BeforeSelect while the current group is still in tvSub, so
            // its edits are saved before anything is read. If the root is already selected, tvSub
            // is empty and there is nothing to save.
            tvGroups.SelectedNode = rootGroups;

            MenuManager.OnlyIconsGroup = ck_OnlyIcons.Checked;
            MenuManager.Hgroup = (int)num_H.Value;

            // Group keys are the node Names "1".."23". A Name that does not parse leaves k at 0
            // and is skipped, so only positive keys are cast to MENU.
            foreach (TreeNode nGroup in rootGroups.Nodes)
            {
                int k = 0;
                int.TryParse(nGroup.Name, out k);
                if(k > 0)
                {
                    MenuManager.MenuGroups[(MenuManager.MENU)k] = nGroup.Checked;
                }
            }
        }

        /// <summary>
        /// Writes tvSub back into the MenuItems. Visible comes from each check box, and Position is
        /// a running index over top-level nodes, with a title's children placed right after it. For
        /// example, A, then title G holding x and y, then B gives A=0, G=1, x=2, y=3, B=4.
        /// </summary>
        private void TvGroups_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            int index = 0;
            foreach (TreeNode n in tvSub.Nodes)
            {
                if (n.Tag != null && n.Tag is MenuItem)
                {
                    MenuItem mi = n.Tag as MenuItem;
                    mi.Visible = n.Checked;
                    mi.Position = index;
                    index++;
                    if(mi.Title == mi.SubGroup)
                    {
                        foreach (TreeNode m in n.Nodes)
                        {
                            if (m.Tag is MenuItem)
                            {
                                (m.Tag as MenuItem).Visible = m.Checked;
                                (m.Tag as MenuItem).Position = index;
                                index++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds tvSub from the List&lt;MenuItem&gt; held in the selected group's Tag.
        /// </summary>
        private void TvGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root carries no list in Tag, so selecting it only empties the right tree.
            if (e.Node == rootGroups)
            {
                tvSub.Nodes.Clear();
                return;
            }
            if (e.Node.Tag != null)
            {
                tvSub.Nodes.Clear();

                List<MenuItem> subs = (List<MenuItem>)e.Node.Tag;
                currentGroup = e.Node;

                // A fresh image list is built for each group. "noimage" is the fallback, and each
                // icon is keyed by its item's Command so a node can find it by key.
                ImageList il = new ImageList();
                il.Images.Add("noimage", Quatania.PaletteMenu.Properties.Resources.vuoto);

                foreach (MenuItem mi in subs)
                {
                    if (mi.Icon != null)
                    {
                        il.Images.Add(mi.Command, mi.Icon);
                    }
                }

                // The list of the group shown before is released as this one replaces it.
                if (tvSub.ImageList != null)
                    tvSub.ImageList.Dispose();
                tvSub.ImageList = il;//impostazione imageList del gruppo

                // Items are sorted by Position so the order saved in BeforeSelect comes back. A
                // title must sort before its items, because items find their parent node through
                // the SubGroup key. index counts only top-level nodes, so every Insert appends at
                // the end.
                int index = 0;
                foreach (MenuItem mi in subs.OrderBy(t => t.Position))
                {
                    TreeNode node = null;
                    if (mi.SubGroup == "")
                    {
                        node = tvSub.Nodes.Insert(index, mi.Title, mi.Title);
                        index++;
                    }
                    else
                    {
                        // A title node is created by the first item whose Title equals its
                        // SubGroup.
                        if (mi.SubGroup == mi.Title && !tvSub.Nodes.ContainsKey(mi.SubGroup))
                        {
                            //titoli di gruppo privi di voci singole
                            TreeNode container = tvSub.Nodes.Insert(index, mi.SubGroup, mi.SubGroup);
                            // This check is provisional; the loop after the build sets it from the
                            // title's children.
                            container.Checked = true;
                            container.Tag = mi;//imposto in Tag il contenuto del titolo che cioè corrisponde a mi
                            index++;
                            continue;
                        } 
                        else 
                        {
                            //nuova voce di menu singolo
                            TreeNode[] nOr = tvSub.Nodes.Find(mi.SubGroup, true);
                            if (nOr.Length == 0) continue;//potrebbe non trovare il gruppo di voci

                            // Find searches the whole tree, and the first node whose key matches
                            // SubGroup becomes the parent.
                            node = nOr[0].Nodes.Add(mi.Title, mi.Title);
                        }
                            


                    }
                    if (mi.Icon != null)
                    {
                        node.ImageKey = node.SelectedImageKey = mi.Command;
                    }
                    else
                    {
                        node.ImageKey = node.SelectedImageKey = "noimage";
                    }
                    // Setting Checked in code raises AfterCheck with Action Unknown, so building
                    // the tree does not cascade checks into children.
                    node.Checked = mi.Visible;
                    node.Tag = mi;
                }

                // A title is shown checked when at least one of its items is checked. A title with
                // no items ends up unchecked, and BeforeSelect then stores it as Visible false.
                foreach(TreeNode nn in tvSub.Nodes)
                {
                    if(nn.Tag is MenuItem)
                    {
                        MenuItem mim = (MenuItem)nn.Tag;

                        if(mim.Title == mim.SubGroup)
                        {
                            bool anyChecked = false;
                            foreach (TreeNode child in nn.Nodes)
                            {
                                if (child.Checked)
                                {
                                    anyChecked = true;
                                    break;
                                }
                            }
                            nn.Checked = anyChecked;
                        }
                    }
                }
            }
        }

        private void FormImpostazioni_Load(object sender, EventArgs e)
        {
            // Loads the stored options into the controls before the group tree is built.
            ck_OnlyIcons.Checked = MenuManager.OnlyIconsGroup;

            // The root uses image index -1, so it shows no group icon, and it starts checked
            // because TvGroups_AfterCheck keeps it that way.
            rootGroups = tvGroups.Nodes.Add("root",diz.TrMsg("GRUPPI MENU"), -1, -1);
            rootGroups.Checked = true;

            // Keys run "1".."23" for the cast in FormClosing. Image indexes 0..22 follow the key
            // order in imageListGroups, and Tag holds the group's List<MenuItem> that AfterSelect
            // casts back.
            TreeNode n1 = rootGroups.Nodes.Add("1", diz.TrMsg("Gestione Punti"), 0, 0);
            n1.Checked = MenuManager.MenuGroups[MenuManager.MENU.PUNTI];
            n1.Tag = MenuManager.Punti;

            TreeNode n2 = rootGroups.Nodes.Add("2", diz.TrMsg("Gestione Polilinee"),1,1);
            n2.Checked = MenuManager.MenuGroups[MenuManager.MENU.POLY];
            n2.Tag = MenuManager.Poly;

            TreeNode n3 = rootGroups.Nodes.Add("3", diz.TrMsg("Raster"), 2,2);
            n3.Checked = MenuManager.MenuGroups[MenuManager.MENU.RASTER];
            n3.Tag = MenuManager.Raster;

            TreeNode n4 = rootGroups.Nodes.Add("4", diz.TrMsg("Cartografia e Geodesia"), 3,3);
            n4.Checked = MenuManager.MenuGroups[MenuManager.MENU.CARTGEO];
            n4.Tag = MenuManager.Cartgeo;

            TreeNode n5 = rootGroups.Nodes.Add("5", diz.TrMsg("Topografia e Catasto"), 4,4);
            n5.Checked = MenuManager.MenuGroups[MenuManager.MENU.TOPO];
            n5.Tag = MenuManager.Topo;

            TreeNode n6 = rootGroups.Nodes.Add("6", diz.TrMsg("Modelli Digitali"), 5,5);
            n6.Checked = MenuManager.MenuGroups[MenuManager.MENU.MODELLI];
            n6.Tag = MenuManager.Modelli;

            TreeNode n7 = rootGroups.Nodes.Add("7", diz.TrMsg("Spianamenti e Sbancamenti"), 6,6);
            n7.Checked = MenuManager.MenuGroups[MenuManager.MENU.SPIANA];
            n7.Tag = MenuManager.Spiana;

            TreeNode n8 = rootGroups.Nodes.Add("8", diz.TrMsg("Assi Tracciati"), 7,7);
            n8.Checked = MenuManager.MenuGroups[MenuManager.MENU.ASSI];
            n8.Tag = MenuManager.Assi;

            TreeNode n9 = rootGroups.Nodes.Add("9", diz.TrMsg("Intersezioni Stradali"), 8,8);
            n9.Checked = MenuManager.MenuGroups[MenuManager.MENU.INTERS];
            n9.Tag = MenuManager.Inters;

            TreeNode n10 = rootGroups.Nodes.Add("10", diz.TrMsg("Profili"), 9,9);
            n10.Checked = MenuManager.MenuGroups[MenuManager.MENU.PROF];
            n10.Tag = MenuManager.Prof;

            TreeNode n11 = rootGroups.Nodes.Add("11", diz.TrMsg("Sezioni"), 10,10);
            n11.Checked = MenuManager.MenuGroups[MenuManager.MENU.SEZ];
            n11.Tag = MenuManager.Sez;

            TreeNode n12 = rootGroups.Nodes.Add("12", diz.TrMsg("Segnaletica Stradale"), 11,11);
            n12.Checked = MenuManager.MenuGroups[MenuManager.MENU.SIGN];
            n12.Tag = MenuManager.Sign;

            TreeNode n13 = rootGroups.Nodes.Add("13", diz.TrMsg("Modellazione e Visualizzazione"),12,12);
            n13.Checked = MenuManager.MenuGroups[MenuManager.MENU.MODVIS];
            n13.Tag = MenuManager.Modvis;

            TreeNode n14 = rootGroups.Nodes.Add("14", diz.TrMsg("Bacini Idrografici"),13,13);
            n14.Checked = MenuManager.MenuGroups[MenuManager.MENU.BAC];
            n14.Tag = MenuManager.Bac;

            TreeNode n15 = rootGroups.Nodes.Add("15", diz.TrMsg("Acquedotti e Reti in Pressione"),14,14);
            n15.Checked = MenuManager.MenuGroups[MenuManager.MENU.ACQ];
            n15.Tag = MenuManager.Acq;

            TreeNode n16 = rootGroups.Nodes.Add("16", diz.TrMsg("Fognature e Reti di Drenaggio"),15,15);
            n16.Checked = MenuManager.MenuGroups[MenuManager.MENU.SEW];
            n16.Tag = MenuManager.Sew;

            TreeNode n17 = rootGroups.Nodes.Add("17", diz.TrMsg("Nuvole Punti"), 16,16);
            n17.Checked = MenuManager.MenuGroups[MenuManager.MENU.NUVOLE];
            n17.Tag = MenuManager.Nuvole;

            TreeNode n18 = rootGroups.Nodes.Add("18", diz.TrMsg("Foto -> Modello"), 17,17);
            n18.Checked = MenuManager.MenuGroups[MenuManager.MENU.FOTOMODEL];
            n18.Tag = MenuManager.Fotomodel;

            TreeNode n19 = rootGroups.Nodes.Add("19", diz.TrMsg("BIM"), 18,18);
            n19.Checked = MenuManager.MenuGroups[MenuManager.MENU.BIM];
            n19.Tag = MenuManager.Bim;

            TreeNode n20 = rootGroups.Nodes.Add("20", diz.TrMsg("Importa/Esporta"), 19, 19);
            n20.Checked = MenuManager.MenuGroups[MenuManager.MENU.IO];
            n20.Tag = MenuManager.Io;

            TreeNode n21 = rootGroups.Nodes.Add("21", diz.TrMsg("Tabell Dati"), 20, 20);
            n21.Checked = MenuManager.MenuGroups[MenuManager.MENU.TABDATI];
            n21.Tag = MenuManager.Tabdati;

            TreeNode n22 = rootGroups.Nodes.Add("22", diz.TrMsg("Gestione Oggetti"), 21, 21);
            n22.Checked = MenuManager.MenuGroups[MenuManager.MENU.OGGETTI];
            n22.Tag = MenuManager.Oggetti;

            TreeNode n23 = rootGroups.Nodes.Add("23", diz.TrMsg("Gestione Entità"), 22, 22);
            n23.Checked = MenuManager.MenuGroups[MenuManager.MENU.ENTITA];
            n23.Tag = MenuManager.Entita;

            // These fixed heights apply only to this dialog. num_H is only copied into
            // MenuManager.Hgroup when the form closes.
            tvGroups.ItemHeight = 20;
            tvSub.ItemHeight = 18;

            // Expands the root so all groups are visible without a click.
            tvGroups.ExpandAll();
        }

        /// <summary>
        /// The group branch checks every direct child of the root. The sub branch checks every
        /// top-level node and one level of children. Because these changes come from code, the
        /// AfterCheck handlers add nothing to them.
        /// </summary>
        private void CheckAll_Click(object sender, EventArgs e)
        {
            if (sender == b_group_abilita)
            {
                foreach(TreeNode n in rootGroups.Nodes)
                {
                    n.Checked = true;
                }
            } else if(sender == b_sub_abilita)
            {
                foreach(TreeNode n in tvSub.Nodes)
                {
                    n.Checked = true;
                    if(n.Nodes.Count > 0)
                    {
                        foreach (TreeNode m in n.Nodes)
                        {
                            m.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like CheckAll_Click, but clears the same nodes instead of checking them.
        /// </summary>
        private void UncheckAll_Click(object sender, EventArgs e)
        {
            if (sender == b_group_disabilita)
            {
                foreach (TreeNode n in rootGroups.Nodes)
                {
                    n.Checked = false;
                }
            }
            else if (sender == b_sub_disabilita)
            {
                foreach (TreeNode n in tvSub.Nodes)
                {
                    n.Checked = false;
                    if (n.Nodes.Count > 0)
                    {
                        foreach (TreeNode m in n.Nodes)
                        {
                            m.Checked = false;
                        }
                    }
                }
            }
        }

        private void RestoreMenu_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms with Yes.
            if (MessageBox.Show(null, diz.TrMsg("ATTENZIONE!\nIl ripristino del menu originale comporta la perdita di tutte le impostazioni personalizzate!\nProcedere?"), "CIVIL Design", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Abort tells the caller to restore the original menu instead of applying edits.
                // FormClosing still runs after Close and stores the current options and group
                // checks.
                DialogResult = DialogResult.Abort;
                Close();
            }
        }

        #region gestione drag and drop contextmenu
        private void tvSub_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Control.ModifierKeys.HasFlag(Keys.Control) /* fatto per non confondersi con la funzione del check */)
            {
                // Passes the TreeNode itself as the drag data, and tvSub_DragDrop reads it back by
                // type.
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void tvSub_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag over tvSub is offered as a move. Whether the data is really a TreeNode is
            // checked only on drop.
            e.Effect = DragDropEffects.Move;
        }

        private void tvSub_DragOver(object sender, DragEventArgs e)
        {
            // e.X and e.Y are screen coordinates, so they are converted to tvSub's client area.
            // The node under the cursor is selected as a drop marker, and over empty space the
            // selection becomes null.
            System.Drawing.Point targetPoint = tvSub.PointToClient(new Point(e.X, e.Y));
            tvSub.SelectedNode = tvSub.GetNodeAt(targetPoint);
        }

        private void tvSub_DragDrop(object sender, DragEventArgs e)
        {
            System.Drawing.Point targetPoint = tvSub.PointToClient(new Point(e.X, e.Y));

            TreeNode targetNode = tvSub.GetNodeAt(targetPoint);

            TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

            // A drop on empty space, or of data that is not a TreeNode, is ignored.
            if (targetNode == null || draggedNode == null) return;

            //impedisce di spostare un titolo di gruppo dentro un altro gruppo
            if (draggedNode.Nodes.Count > 0 && targetNode.Parent != null) return;

            // Dropping a node onto itself or onto one of its own descendants would detach it from
            // the tree, so both cases are refused.
            if (!draggedNode.Equals(targetNode) && !ContainsNode(draggedNode, targetNode))
            {
                // The index is taken before Remove. For siblings A(0), B(1), C(2), dropping A on C
                // gives indx=2, and after removal B, C, A results. Dropping C on A gives indx=0,
                // so C, A, B results.
                int indx = targetNode.Index;
                draggedNode.Remove();
                // After Remove the dragged node never has a parent, so this only tests whether the
                // target is a child. In that case the dragged node joins the target's subgroup at
                // the target's position and takes the target's SubGroup.
                if(targetNode.Parent != null && draggedNode.Parent == null)
                {
                    //spostamento di elemento in sottonodo
                    targetNode.Parent.Nodes.Insert(indx, draggedNode);

                    //aggiorno anche il parametro Subgroup
                    (draggedNode.Tag as MenuItem).SubGroup = (targetNode.Tag as MenuItem).SubGroup;
                } else
                {
                    //se il target non è un sottogruppo posso spostare il nodo trascinato
                    tvSub.Nodes.Insert(indx, draggedNode);

                    //se il nodo non ha sottovoci azzero il subgroup
                    if (draggedNode.Nodes.Count == 0)
                    {
                        (draggedNode.Tag as MenuItem).SubGroup = "";
                    }
                }
                
            }
        }

        /// <summary>
        /// Walks up from node2 through its parents and returns true if node1 is an ancestor at any
        /// depth. A top-level node2 returns false.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            if (node2.Parent == null) return false;

            if (node2.Parent.Equals(node1)) return true;

            return ContainsNode(node1, node2.Parent);
        }
        #endregion

    }
}
