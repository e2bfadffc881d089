namespace ValdaRio.Views
{
    partial class ConsumoDeIngredientesDeRacoesView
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
            this.DataAtualizacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDaBatelada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoProduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnidadeDoProduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDoPedido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataDeEmissaoDoPedido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaGranja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoIngrediente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnidadeDoIngrediente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadePedida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeProduzida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeDestinada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeDeIngredienteUtilizada = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.toolBar.Size = new System.Drawing.Size(1280, 50);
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
            this.panelFiltro.Location = new System.Drawing.Point(795, 9);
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
            this.DataAtualizacao,
            this.NumeroDaBatelada,
            this.NomeDoProduto,
            this.UnidadeDoProduto,
            this.NumeroDoPedido,
            this.DataDeEmissaoDoPedido,
            this.NomeDaGranja,
            this.NomeDoIngrediente,
            this.UnidadeDoIngrediente,
            this.QuantidadePedida,
            this.QuantidadeProduzida,
            this.QuantidadeDestinada,
            this.QuantidadeDeIngredienteUtilizada});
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
            this.DataDeProducao.Width = 80;
            // 
            // DataAtualizacao
            // 
            this.DataAtualizacao.DataPropertyName = "DataAtualizacao";
            this.DataAtualizacao.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, Format = "dd/MM/yyyy HH:mm" };
            this.DataAtualizacao.HeaderText = "Atualização";
            this.DataAtualizacao.Name = "DataAtualizacao";
            this.DataAtualizacao.ReadOnly = true;
            this.DataAtualizacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DataAtualizacao.Width = 105;
            // 
            // NumeroDaBatelada
            // 
            this.NumeroDaBatelada.DataPropertyName = "NumeroDaBatelada";
            this.NumeroDaBatelada.HeaderText = "Batelada";
            this.NumeroDaBatelada.Name = "NumeroDaBatelada";
            this.NumeroDaBatelada.ReadOnly = true;
            this.NumeroDaBatelada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NumeroDaBatelada.Width = 60;
            // 
            // NomeDoProduto
            // 
            this.NomeDoProduto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoProduto.DataPropertyName = "NomeDoProduto";
            this.NomeDoProduto.HeaderText = "Ração";
            this.NomeDoProduto.Name = "NomeDoProduto";
            this.NomeDoProduto.ReadOnly = true;
            this.NomeDoProduto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // UnidadeDoProduto
            // 
            this.UnidadeDoProduto.DataPropertyName = "UnidadeDoProduto";
            this.UnidadeDoProduto.HeaderText = "Un.";
            this.UnidadeDoProduto.Name = "UnidadeDoProduto";
            this.UnidadeDoProduto.ReadOnly = true;
            this.UnidadeDoProduto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.UnidadeDoProduto.Width = 35;
            // 
            // NumeroDoPedido
            // 
            this.NumeroDoPedido.DataPropertyName = "NumeroDoPedido";
            this.NumeroDoPedido.HeaderText = "Pedido";
            this.NumeroDoPedido.Name = "NumeroDoPedido";
            this.NumeroDoPedido.ReadOnly = true;
            this.NumeroDoPedido.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NumeroDoPedido.Width = 55;
            // 
            // DataDeEmissaoDoPedido
            // 
            this.DataDeEmissaoDoPedido.DataPropertyName = "DataDeEmissaoDoPedido";
            this.DataDeEmissaoDoPedido.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, Format = "dd/MM/yyyy" };
            this.DataDeEmissaoDoPedido.HeaderText = "Emissão do pedido";
            this.DataDeEmissaoDoPedido.Name = "DataDeEmissaoDoPedido";
            this.DataDeEmissaoDoPedido.ReadOnly = true;
            this.DataDeEmissaoDoPedido.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DataDeEmissaoDoPedido.Width = 80;
            // 
            // NomeDaGranja
            // 
            this.NomeDaGranja.DataPropertyName = "NomeDaGranja";
            this.NomeDaGranja.HeaderText = "Granja";
            this.NomeDaGranja.Name = "NomeDaGranja";
            this.NomeDaGranja.ReadOnly = true;
            this.NomeDaGranja.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NomeDaGranja.Width = 130;
            // 
            // NomeDoIngrediente
            // 
            this.NomeDoIngrediente.DataPropertyName = "NomeDoIngrediente";
            this.NomeDoIngrediente.HeaderText = "Ingrediente";
            this.NomeDoIngrediente.Name = "NomeDoIngrediente";
            this.NomeDoIngrediente.ReadOnly = true;
            this.NomeDoIngrediente.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NomeDoIngrediente.Width = 150;
            // 
            // UnidadeDoIngrediente
            // 
            this.UnidadeDoIngrediente.DataPropertyName = "UnidadeDoIngrediente";
            this.UnidadeDoIngrediente.HeaderText = "Un.";
            this.UnidadeDoIngrediente.Name = "UnidadeDoIngrediente";
            this.UnidadeDoIngrediente.ReadOnly = true;
            this.UnidadeDoIngrediente.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.UnidadeDoIngrediente.Width = 35;
            // 
            // QuantidadePedida
            // 
            this.QuantidadePedida.DataPropertyName = "QuantidadePedida";
            this.QuantidadePedida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0" };
            this.QuantidadePedida.HeaderText = "Qtd. pedida";
            this.QuantidadePedida.Name = "QuantidadePedida";
            this.QuantidadePedida.ReadOnly = true;
            this.QuantidadePedida.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.QuantidadePedida.Width = 70;
            // 
            // QuantidadeProduzida
            // 
            this.QuantidadeProduzida.DataPropertyName = "QuantidadeProduzida";
            this.QuantidadeProduzida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0" };
            this.QuantidadeProduzida.HeaderText = "Qtd. produzida";
            this.QuantidadeProduzida.Name = "QuantidadeProduzida";
            this.QuantidadeProduzida.ReadOnly = true;
            this.QuantidadeProduzida.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.QuantidadeProduzida.Width = 75;
            // 
            // QuantidadeDestinada
            // 
            this.QuantidadeDestinada.DataPropertyName = "QuantidadeDestinada";
            this.QuantidadeDestinada.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0" };
            this.QuantidadeDestinada.HeaderText = "Qtd. destinada";
            this.QuantidadeDestinada.Name = "QuantidadeDestinada";
            this.QuantidadeDestinada.ReadOnly = true;
            this.QuantidadeDestinada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.QuantidadeDestinada.Width = 75;
            // 
            // QuantidadeDeIngredienteUtilizada
            // 
            this.QuantidadeDeIngredienteUtilizada.DataPropertyName = "QuantidadeDeIngredienteUtilizada";
            this.QuantidadeDeIngredienteUtilizada.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.000" };
            this.QuantidadeDeIngredienteUtilizada.HeaderText = "Ingrediente utilizado";
            this.QuantidadeDeIngredienteUtilizada.Name = "QuantidadeDeIngredienteUtilizada";
            this.QuantidadeDeIngredienteUtilizada.ReadOnly = true;
            this.QuantidadeDeIngredienteUtilizada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.QuantidadeDeIngredienteUtilizada.Width = 110;
            // 
            // timer
            // 
            this.timer.Interval = 600;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ConsumoDeIngredientesDeRacoesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 400);
            this.Controls.Add(this.panelFiltro);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ConsumoDeIngredientesDeRacoesView";
            this.Text = "Consumo de ingredientes de rações";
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
        private System.Windows.Forms.DataGridViewTextBoxColumn DataAtualizacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDaBatelada;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoProduto;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnidadeDoProduto;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDoPedido;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataDeEmissaoDoPedido;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaGranja;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoIngrediente;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnidadeDoIngrediente;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadePedida;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeProduzida;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeDestinada;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeDeIngredienteUtilizada;
    }
}
