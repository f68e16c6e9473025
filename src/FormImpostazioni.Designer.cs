namespace Quatania.PaletteMenu
{
    partial class FormImpostazioni
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImpostazioni));
            this.sc1 = new System.Windows.Forms.SplitContainer();
            this.sc2 = new System.Windows.Forms.SplitContainer();
            this.tvGroups = new System.Windows.Forms.TreeView();
            this.cms_group = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.b_group_abilita = new System.Windows.Forms.ToolStripMenuItem();
            this.b_group_disabilita = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.b_restore = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListGroups = new System.Windows.Forms.ImageList(this.components);
            this.tvSub = new System.Windows.Forms.TreeView();
            this.cms_sub = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.b_sub_abilita = new System.Windows.Forms.ToolStripMenuItem();
            this.b_sub_disabilita = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.num_H = new System.Windows.Forms.NumericUpDown();
            this.ck_OnlyIcons = new System.Windows.Forms.CheckBox();
            this.b_help = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.sc1)).BeginInit();
            this.sc1.Panel1.SuspendLayout();
            this.sc1.Panel2.SuspendLayout();
            this.sc1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc2)).BeginInit();
            this.sc2.Panel1.SuspendLayout();
            this.sc2.Panel2.SuspendLayout();
            this.sc2.SuspendLayout();
            this.cms_group.SuspendLayout();
            this.cms_sub.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_H)).BeginInit();
            this.SuspendLayout();
            // 
            // sc1
            // 
            this.sc1.BackColor = System.Drawing.Color.DimGray;
            this.sc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sc1.IsSplitterFixed = true;
            this.sc1.Location = new System.Drawing.Point(0, 0);
            this.sc1.Name = "sc1";
            this.sc1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sc1.Panel1
            // 
            this.sc1.Panel1.Controls.Add(this.sc2);
            // 
            // sc1.Panel2
            // 
            this.sc1.Panel2.Controls.Add(this.label1);
            this.sc1.Panel2.Controls.Add(this.num_H);
            this.sc1.Panel2.Controls.Add(this.ck_OnlyIcons);
            this.sc1.Panel2.Controls.Add(this.b_help);
            this.sc1.Panel2.Controls.Add(this.b_ok);
            this.sc1.Size = new System.Drawing.Size(684, 561);
            this.sc1.SplitterDistance = 520;
            this.sc1.TabIndex = 0;
            // 
            // sc2
            // 
            this.sc2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc2.Location = new System.Drawing.Point(0, 0);
            this.sc2.Name = "sc2";
            // 
            // sc2.Panel1
            // 
            this.sc2.Panel1.Controls.Add(this.tvGroups);
            // 
            // sc2.Panel2
            // 
            this.sc2.Panel2.Controls.Add(this.tvSub);
            this.sc2.Size = new System.Drawing.Size(684, 520);
            this.sc2.SplitterDistance = 249;
            this.sc2.TabIndex = 0;
            // 
            // tvGroups
            // 
            this.tvGroups.BackColor = System.Drawing.Color.DimGray;
            this.tvGroups.CheckBoxes = true;
            this.tvGroups.ContextMenuStrip = this.cms_group;
            this.tvGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGroups.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tvGroups.HideSelection = false;
            this.tvGroups.ImageIndex = 0;
            this.tvGroups.ImageList = this.imageListGroups;
            this.tvGroups.Location = new System.Drawing.Point(0, 0);
            this.tvGroups.Name = "tvGroups";
            this.tvGroups.SelectedImageIndex = 0;
            this.tvGroups.Size = new System.Drawing.Size(249, 520);
            this.tvGroups.TabIndex = 0;
            // 
            // cms_group
            // 
            this.cms_group.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.b_group_abilita,
            this.b_group_disabilita,
            this.toolStripSeparator1,
            this.b_restore});
            this.cms_group.Name = "cms_group";
            this.cms_group.Size = new System.Drawing.Size(207, 76);
            // 
            // b_group_abilita
            // 
            this.b_group_abilita.Name = "b_group_abilita";
            this.b_group_abilita.Size = new System.Drawing.Size(206, 22);
            this.b_group_abilita.Text = "Abilita tutto";
            // 
            // b_group_disabilita
            // 
            this.b_group_disabilita.Name = "b_group_disabilita";
            this.b_group_disabilita.Size = new System.Drawing.Size(206, 22);
            this.b_group_disabilita.Text = "Disabilita tutto";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(203, 6);
            // 
            // b_restore
            // 
            this.b_restore.Name = "b_restore";
            this.b_restore.Size = new System.Drawing.Size(206, 22);
            this.b_restore.Text = "Ripristina menu originale";
            // 
            // imageListGroups
            // 
            this.imageListGroups.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroups.ImageStream")));
            this.imageListGroups.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGroups.Images.SetKeyName(0, "Punti.png");
            this.imageListGroups.Images.SetKeyName(1, "Poly.png");
            this.imageListGroups.Images.SetKeyName(2, "Raster.png");
            this.imageListGroups.Images.SetKeyName(3, "Cartgeo.png");
            this.imageListGroups.Images.SetKeyName(4, "Topo.png");
            this.imageListGroups.Images.SetKeyName(5, "Modelli.png");
            this.imageListGroups.Images.SetKeyName(6, "SPIANA.png");
            this.imageListGroups.Images.SetKeyName(7, "Assi.png");
            this.imageListGroups.Images.SetKeyName(8, "inters.png");
            this.imageListGroups.Images.SetKeyName(9, "Prof.png");
            this.imageListGroups.Images.SetKeyName(10, "Sez.png");
            this.imageListGroups.Images.SetKeyName(11, "Sign.png");
            this.imageListGroups.Images.SetKeyName(12, "Modvis.png");
            this.imageListGroups.Images.SetKeyName(13, "Bac.png");
            this.imageListGroups.Images.SetKeyName(14, "Acq.png");
            this.imageListGroups.Images.SetKeyName(15, "Sew.png");
            this.imageListGroups.Images.SetKeyName(16, "Nuvola.png");
            this.imageListGroups.Images.SetKeyName(17, "Fotomodel.png");
            this.imageListGroups.Images.SetKeyName(18, "Bim.png");
            this.imageListGroups.Images.SetKeyName(19, "IO.png");
            this.imageListGroups.Images.SetKeyName(20, "Tabdati.png");
            this.imageListGroups.Images.SetKeyName(21, "Oggetti.png");
            this.imageListGroups.Images.SetKeyName(22, "entita.png");
            this.imageListGroups.Images.SetKeyName(23, "Supporto.png");
            // 
            // tvSub
            // 
            this.tvSub.BackColor = System.Drawing.Color.LightGray;
            this.tvSub.CheckBoxes = true;
            this.tvSub.ContextMenuStrip = this.cms_sub;
            this.tvSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSub.ForeColor = System.Drawing.Color.Black;
            this.tvSub.Location = new System.Drawing.Point(0, 0);
            this.tvSub.Name = "tvSub";
            this.tvSub.Size = new System.Drawing.Size(431, 520);
            this.tvSub.TabIndex = 0;
            // 
            // cms_sub
            // 
            this.cms_sub.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.b_sub_abilita,
            this.b_sub_disabilita});
            this.cms_sub.Name = "cms_sub";
            this.cms_sub.Size = new System.Drawing.Size(152, 48);
            // 
            // b_sub_abilita
            // 
            this.b_sub_abilita.Name = "b_sub_abilita";
            this.b_sub_abilita.Size = new System.Drawing.Size(151, 22);
            this.b_sub_abilita.Text = "Abilita tutto";
            // 
            // b_sub_disabilita
            // 
            this.b_sub_disabilita.Name = "b_sub_disabilita";
            this.b_sub_disabilita.Size = new System.Drawing.Size(151, 22);
            this.b_sub_disabilita.Text = "Disabilita tutto";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(250, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Altezza voci gruppo";
            // 
            // num_H
            // 
            this.num_H.BackColor = System.Drawing.Color.DimGray;
            this.num_H.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.num_H.Location = new System.Drawing.Point(356, 10);
            this.num_H.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.num_H.Minimum = new decimal(new int[] {
            28,
            0,
            0,
            0});
            this.num_H.Name = "num_H";
            this.num_H.Size = new System.Drawing.Size(51, 20);
            this.num_H.TabIndex = 2;
            this.num_H.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_H.Value = new decimal(new int[] {
            28,
            0,
            0,
            0});
            // 
            // ck_OnlyIcons
            // 
            this.ck_OnlyIcons.AutoSize = true;
            this.ck_OnlyIcons.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.ck_OnlyIcons.Location = new System.Drawing.Point(12, 11);
            this.ck_OnlyIcons.Name = "ck_OnlyIcons";
            this.ck_OnlyIcons.Size = new System.Drawing.Size(210, 17);
            this.ck_OnlyIcons.TabIndex = 1;
            this.ck_OnlyIcons.Text = "Mostra solo icone per i gruppi del menu";
            this.ck_OnlyIcons.UseVisualStyleBackColor = true;
            // 
            // b_help
            // 
            this.b_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_help.Cursor = System.Windows.Forms.Cursors.Default;
            this.b_help.Location = new System.Drawing.Point(601, 7);
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size(75, 23);
            this.b_help.TabIndex = 0;
            this.b_help.Text = "?";
            this.b_help.UseVisualStyleBackColor = true;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(520, 7);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(75, 23);
            this.b_ok.TabIndex = 0;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // FormImpostazioni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 561);
            this.Controls.Add(this.sc1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 600);
            this.Name = "FormImpostazioni";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impostazioni TOOLBOX Menu di CIVIL Design";
            this.sc1.Panel1.ResumeLayout(false);
            this.sc1.Panel2.ResumeLayout(false);
            this.sc1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc1)).EndInit();
            this.sc1.ResumeLayout(false);
            this.sc2.Panel1.ResumeLayout(false);
            this.sc2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc2)).EndInit();
            this.sc2.ResumeLayout(false);
            this.cms_group.ResumeLayout(false);
            this.cms_sub.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_H)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer sc1;
        private System.Windows.Forms.SplitContainer sc2;
        private System.Windows.Forms.TreeView tvGroups;
        private System.Windows.Forms.Button b_help;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.TreeView tvSub;
        private System.Windows.Forms.ImageList imageListGroups;
        private System.Windows.Forms.CheckBox ck_OnlyIcons;
        private System.Windows.Forms.ContextMenuStrip cms_group;
        private System.Windows.Forms.ContextMenuStrip cms_sub;
        private System.Windows.Forms.ToolStripMenuItem b_group_abilita;
        private System.Windows.Forms.ToolStripMenuItem b_group_disabilita;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem b_restore;
        private System.Windows.Forms.ToolStripMenuItem b_sub_abilita;
        private System.Windows.Forms.ToolStripMenuItem b_sub_disabilita;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown num_H;
    }
}
