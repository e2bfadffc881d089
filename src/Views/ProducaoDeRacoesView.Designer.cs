namespace ValdaRio.Views
{
    partial class ProducaoDeRacoesView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btFiltrar = new System.Windows.Forms.ToolStripDropDownButton();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExportarParaExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.panelFiltro = new System.Windows.Forms.Panel();
            this.lkDescricaoDoPeriodo = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbLocalizar = new System.Windows.Forms.TextBox();
            this.grid = new System.Windows.Forms.DataGridView();
            this.DataDeProducao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoItemDeEstoque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbreviaturaDaUnidadeDeMedida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaGranja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeProduzida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.toolBar.SuspendLayout();
            this.panelFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btFiltrar,
            this.btAtualizar,
            this.toolStripSeparator1,
            this.mnExportar});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new System.Windows.Forms.Padding(4);
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar.Size = new System.Drawing.Size(900, 50);
            this.toolBar.TabIndex = 0;
            // 
            // btFiltrar
            // 
            this.btFiltrar.Image = global::ValdaRio.Properties.Resources.filter_add;
            this.btFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.DropDownOpening += new System.EventHandler(this.btFiltrar_DropDownOpening);
            this.btFiltrar.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btFiltrar_DropDownItemClicked);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Image = global::ValdaRio.Properties.Resources.refresh;
            this.btAtualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.ToolTipText = "Atualizar (F5)";
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mnExportar
            // 
            this.mnExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarPdf});
            this.mnExportar.Image = global::ValdaRio.Properties.Resources.page_white_acrobat;
            this.mnExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnExportar.Name = "mnExportar";
            this.mnExportar.Text = "Exportar";
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = global::ValdaRio.Properties.Resources.excel;
            this.mnExportarParaExcel.Name = "mnExportarParaExcel";
            this.mnExportarParaExcel.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnExportarParaExcel.Text = "Excel";
            this.mnExportarParaExcel.Click += new System.EventHandler(this.mnExportarParaExcel_Click);
            // 
            // mnExportarPdf
            // 
            this.mnExportarPdf.Image = global::ValdaRio.Properties.Resources.page_white_acrobat;
            this.mnExportarPdf.Name = "mnExportarPdf";
            this.mnExportarPdf.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnExportarPdf.Text = "Pdf";
            this.mnExportarPdf.Click += new System.EventHandler(this.mnExportarPdf_Click);
            // 
            // panelFiltro
            // 
            this.panelFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFiltro.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelFiltro.Controls.Add(this.lkDescricaoDoPeriodo);
            this.panelFiltro.Controls.Add(this.label1);
            this.panelFiltro.Controls.Add(this.tbLocalizar);
            this.panelFiltro.Location = new System.Drawing.Point(415, 9);
            this.panelFiltro.Name = "panelFiltro";
            this.panelFiltro.Size = new System.Drawing.Size(480, 31);
            this.panelFiltro.TabIndex = 1;
            // 
            // lkDescricaoDoPeriodo
            // 
            this.lkDescricaoDoPeriodo.AutoSize = true;
            this.lkDescricaoDoPeriodo.Location = new System.Drawing.Point(3, 9);
            this.lkDescricaoDoPeriodo.Name = "lkDescricaoDoPeriodo";
            this.lkDescricaoDoPeriodo.TabIndex = 0;
            this.lkDescricaoDoPeriodo.TabStop = true;
            this.lkDescricaoDoPeriodo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkDescricaoDoPeriodo_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(215, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Localizar :";
            // 
            // tbLocalizar
            // 
            this.tbLocalizar.Location = new System.Drawing.Point(275, 5);
            this.tbLocalizar.Name = "tbLocalizar";
            this.tbLocalizar.Size = new System.Drawing.Size(199, 21);
            this.tbLocalizar.TabIndex = 1;
            this.tbLocalizar.TextChanged += new System.EventHandler(this.tbLocalizar_TextChanged);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataDeProducao,
            this.NomeDoItemDeEstoque,
            this.AbreviaturaDaUnidadeDeMedida,
            this.NomeDaGranja,
            this.QuantidadeProduzida});
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.TabIndex = 2;
            this.grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            // 
            // DataDeProducao
            // 
            this.DataDeProducao.DataPropertyName = "DataDeProducao";
            this.DataDeProducao.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, Format = "dd/MM/yyyy" };
            this.DataDeProducao.HeaderText = "Data de produção";
            this.DataDeProducao.Name = "DataDeProducao";
            this.DataDeProducao.ReadOnly = true;
            this.DataDeProducao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DataDeProducao.Width = 100;
            // 
            // NomeDoItemDeEstoque
            // 
            this.NomeDoItemDeEstoque.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItemDeEstoque.DataPropertyName = "NomeDoItemDeEstoque";
            this.NomeDoItemDeEstoque.HeaderText = "Ração";
            this.NomeDoItemDeEstoque.Name = "NomeDoItemDeEstoque";
            this.NomeDoItemDeEstoque.ReadOnly = true;
            this.NomeDoItemDeEstoque.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // AbreviaturaDaUnidadeDeMedida
            // 
            this.AbreviaturaDaUnidadeDeMedida.DataPropertyName = "AbreviaturaDaUnidadeDeMedida";
            this.AbreviaturaDaUnidadeDeMedida.HeaderText = "Unidade";
            this.AbreviaturaDaUnidadeDeMedida.Name = "AbreviaturaDaUnidadeDeMedida";
            this.AbreviaturaDaUnidadeDeMedida.ReadOnly = true;
            this.AbreviaturaDaUnidadeDeMedida.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.AbreviaturaDaUnidadeDeMedida.Width = 60;
            // 
            // NomeDaGranja
            // 
            this.NomeDaGranja.DataPropertyName = "NomeDaGranja";
            this.NomeDaGranja.HeaderText = "Granja";
            this.NomeDaGranja.Name = "NomeDaGranja";
            this.NomeDaGranja.ReadOnly = true;
            this.NomeDaGranja.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NomeDaGranja.Width = 180;
            // 
            // QuantidadeProduzida
            // 
            this.QuantidadeProduzida.DataPropertyName = "QuantidadeProduzida";
            this.QuantidadeProduzida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeProduzida.HeaderText = "Quantidade produzida";
            this.QuantidadeProduzida.Name = "QuantidadeProduzida";
            this.QuantidadeProduzida.ReadOnly = true;
            this.QuantidadeProduzida.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.QuantidadeProduzida.Width = 130;
            // 
            // timer
            // 
            this.timer.Interval = 600;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ProducaoDeRacoesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.Controls.Add(this.panelFiltro);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ProducaoDeRacoesView";
            this.Text = "Produção de rações";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.panelFiltro.ResumeLayout(false);
            this.panelFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton mnExportar;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaExcel;
        private System.Windows.Forms.ToolStripMenuItem mnExportarPdf;
        private System.Windows.Forms.Panel panelFiltro;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataDeProducao;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoItemDeEstoque;
        private System.Windows.Forms.DataGridViewTextBoxColumn AbreviaturaDaUnidadeDeMedida;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaGranja;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeProduzida;
    }
}
