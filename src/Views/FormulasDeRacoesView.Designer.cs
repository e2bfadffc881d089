namespace ValdaRio.Views
{
    partial class FormulasDeRacoesView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormulasDeRacoesView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btIncluir = new System.Windows.Forms.ToolStripButton();
            this.btAlterar = new System.Windows.Forms.ToolStripButton();
            this.btCriarVersao = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btAtivar = new System.Windows.Forms.ToolStripButton();
            this.btInativar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btFiltrar = new System.Windows.Forms.ToolStripDropDownButton();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExportarParaPdf = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExportarParaExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btAcoes = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExcluir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConsultar = new System.Windows.Forms.ToolStripMenuItem();
            this.grid = new System.Windows.Forms.DataGridView();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoProduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Versao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataDaAtivacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataDaInativacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoUsuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.formulaDeRacaoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckInativas = new System.Windows.Forms.CheckBox();
            this.ckAtivas = new System.Windows.Forms.CheckBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tbLocalizar = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formulaDeRacaoBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btIncluir,
            this.btAlterar,
            this.btCriarVersao,
            this.toolStripSeparator1,
            this.btAtivar,
            this.btInativar,
            this.toolStripSeparator2,
            this.btFiltrar,
            this.btAtualizar,
            this.toolStripSeparator3,
            this.mnExportarParaPdf,
            this.toolStripSeparator4,
            this.btAcoes});
            this.toolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.MinimumSize = new System.Drawing.Size(0, 50);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new System.Windows.Forms.Padding(4);
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolBar.Size = new System.Drawing.Size(1098, 50);
            this.toolBar.TabIndex = 2;
            this.toolBar.TabStop = true;
            // 
            // btIncluir
            // 
            this.btIncluir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btIncluir.Image = ((System.Drawing.Image)(resources.GetObject("btIncluir.Image")));
            this.btIncluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btIncluir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btIncluir.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btIncluir.Name = "btIncluir";
            this.btIncluir.Size = new System.Drawing.Size(43, 41);
            this.btIncluir.Text = "Incluir";
            this.btIncluir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btIncluir.ToolTipText = "Incluir (Ins)";
            this.btIncluir.Click += new System.EventHandler(this.btIncluir_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAlterar.Image = ((System.Drawing.Image)(resources.GetObject("btAlterar.Image")));
            this.btAlterar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAlterar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAlterar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new System.Drawing.Size(48, 41);
            this.btAlterar.Text = "Alterar ";
            this.btAlterar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAlterar.ToolTipText = "Alterar (F2)";
            this.btAlterar.Click += new System.EventHandler(this.btAlterar_Click);
            // 
            // btCriarVersao
            // 
            this.btCriarVersao.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btCriarVersao.Image = ((System.Drawing.Image)(resources.GetObject("btCriarVersao.Image")));
            this.btCriarVersao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btCriarVersao.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCriarVersao.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btCriarVersao.Name = "btCriarVersao";
            this.btCriarVersao.Size = new System.Drawing.Size(72, 41);
            this.btCriarVersao.Text = "Criar Versão";
            this.btCriarVersao.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btCriarVersao.Click += new System.EventHandler(this.btCriarVersao_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 42);
            // 
            // btAtivar
            // 
            this.btAtivar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAtivar.Image = ((System.Drawing.Image)(resources.GetObject("btAtivar.Image")));
            this.btAtivar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAtivar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAtivar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAtivar.Name = "btAtivar";
            this.btAtivar.Size = new System.Drawing.Size(40, 41);
            this.btAtivar.Text = "Ativar";
            this.btAtivar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAtivar.Click += new System.EventHandler(this.btAtivar_Click);
            // 
            // btInativar
            // 
            this.btInativar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btInativar.Image = ((System.Drawing.Image)(resources.GetObject("btInativar.Image")));
            this.btInativar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btInativar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btInativar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btInativar.Name = "btInativar";
            this.btInativar.Size = new System.Drawing.Size(49, 41);
            this.btInativar.Text = "Inativar";
            this.btInativar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btInativar.Click += new System.EventHandler(this.btInativar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 42);
            // 
            // btFiltrar
            // 
            this.btFiltrar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btFiltrar.Image = ((System.Drawing.Image)(resources.GetObject("btFiltrar.Image")));
            this.btFiltrar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btFiltrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFiltrar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Size = new System.Drawing.Size(50, 41);
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btFiltrar.ToolTipText = "Filtrar";
            this.btFiltrar.DropDownOpening += new System.EventHandler(this.btFiltrar_DropDownOpening);
            this.btFiltrar.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btFiltrar_DropDownItemClicked);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAtualizar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAtualizar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(56, 41);
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAtualizar.ToolTipText = "Atualizar (F5)";
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 42);
            // 
            // mnExportarParaPdf
            // 
            this.mnExportarParaPdf.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarPdf});
            this.mnExportarParaPdf.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mnExportarParaPdf.Image = ((System.Drawing.Image)(resources.GetObject("mnExportarParaPdf.Image")));
            this.mnExportarParaPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnExportarParaPdf.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.mnExportarParaPdf.Name = "mnExportarParaPdf";
            this.mnExportarParaPdf.Size = new System.Drawing.Size(63, 41);
            this.mnExportarParaPdf.Text = "Exportar";
            this.mnExportarParaPdf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = global::ValdaRio.Properties.Resources.excel;
            this.mnExportarParaExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaExcel.Name = "mnExportarParaExcel";
            this.mnExportarParaExcel.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnExportarParaExcel.Size = new System.Drawing.Size(118, 22);
            this.mnExportarParaExcel.Text = "Excel";
            this.mnExportarParaExcel.Click += new System.EventHandler(this.mnExportarParaExcel_Click);
            // 
            // mnExportarPdf
            // 
            this.mnExportarPdf.Image = global::ValdaRio.Properties.Resources.page_white_acrobat;
            this.mnExportarPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarPdf.Name = "mnExportarPdf";
            this.mnExportarPdf.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnExportarPdf.Size = new System.Drawing.Size(118, 22);
            this.mnExportarPdf.Text = "Pdf";
            this.mnExportarPdf.Click += new System.EventHandler(this.mnExportarPdf_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 42);
            // 
            // btAcoes
            // 
            this.btAcoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExcluir,
            this.mnConsultar});
            this.btAcoes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAcoes.Image = ((System.Drawing.Image)(resources.GetObject("btAcoes.Image")));
            this.btAcoes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAcoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAcoes.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAcoes.Name = "btAcoes";
            this.btAcoes.Size = new System.Drawing.Size(77, 41);
            this.btAcoes.Text = "Mais Ações";
            this.btAcoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnExcluir
            // 
            this.mnExcluir.Image = global::ValdaRio.Properties.Resources.page_white_delete;
            this.mnExcluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExcluir.Name = "mnExcluir";
            this.mnExcluir.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnExcluir.Size = new System.Drawing.Size(131, 22);
            this.mnExcluir.Text = "Excluir";
            this.mnExcluir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.mnExcluir.Click += new System.EventHandler(this.mnExcluir_Click);
            // 
            // mnConsultar
            // 
            this.mnConsultar.Image = global::ValdaRio.Properties.Resources.page_white_find;
            this.mnConsultar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnConsultar.Name = "mnConsultar";
            this.mnConsultar.Size = new System.Drawing.Size(131, 22);
            this.mnConsultar.Text = "Consultar";
            this.mnConsultar.Click += new System.EventHandler(this.mnConsultar_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.NomeDoProduto,
            this.Versao,
            this.DataDaAtivacao,
            this.DataDaInativacao,
            this.NomeDoUsuario});
            this.grid.DataSource = this.formulaDeRacaoBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.SystemColors.ControlLight;
            this.grid.Location = new System.Drawing.Point(0, 50);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidth = 51;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowCellToolTips = false;
            this.grid.ShowEditingIcon = false;
            this.grid.Size = new System.Drawing.Size(1098, 282);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 3;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            // 
            // Id
            // 
            this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Id.DataPropertyName = "Id";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Id.DefaultCellStyle = dataGridViewCellStyle3;
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Width = 80;
            // 
            // NomeDoProduto
            // 
            this.NomeDoProduto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoProduto.DataPropertyName = "NomeDoProduto";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoProduto.DefaultCellStyle = dataGridViewCellStyle4;
            this.NomeDoProduto.HeaderText = "Produto";
            this.NomeDoProduto.MinimumWidth = 6;
            this.NomeDoProduto.Name = "NomeDoProduto";
            this.NomeDoProduto.ReadOnly = true;
            // 
            // Versao
            // 
            this.Versao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Versao.DataPropertyName = "Versao";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Versao.DefaultCellStyle = dataGridViewCellStyle5;
            this.Versao.HeaderText = "Versão";
            this.Versao.MinimumWidth = 6;
            this.Versao.Name = "Versao";
            this.Versao.ReadOnly = true;
            this.Versao.Width = 65;
            // 
            // DataDaAtivacao
            // 
            this.DataDaAtivacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DataDaAtivacao.DataPropertyName = "DataDaAtivacao";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "d";
            dataGridViewCellStyle6.NullValue = null;
            this.DataDaAtivacao.DefaultCellStyle = dataGridViewCellStyle6;
            this.DataDaAtivacao.HeaderText = "Data da Ativação";
            this.DataDaAtivacao.MinimumWidth = 6;
            this.DataDaAtivacao.Name = "DataDaAtivacao";
            this.DataDaAtivacao.ReadOnly = true;
            this.DataDaAtivacao.Width = 106;
            // 
            // DataDaInativacao
            // 
            this.DataDaInativacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.DataDaInativacao.DataPropertyName = "DataDaInativacao";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "d";
            dataGridViewCellStyle7.NullValue = null;
            this.DataDaInativacao.DefaultCellStyle = dataGridViewCellStyle7;
            this.DataDaInativacao.HeaderText = "Data da Inativação";
            this.DataDaInativacao.MinimumWidth = 6;
            this.DataDaInativacao.Name = "DataDaInativacao";
            this.DataDaInativacao.ReadOnly = true;
            this.DataDaInativacao.Width = 114;
            // 
            // NomeDoUsuario
            // 
            this.NomeDoUsuario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoUsuario.DataPropertyName = "NomeDoUsuario";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoUsuario.DefaultCellStyle = dataGridViewCellStyle8;
            this.NomeDoUsuario.HeaderText = "Implantada por";
            this.NomeDoUsuario.MinimumWidth = 6;
            this.NomeDoUsuario.Name = "NomeDoUsuario";
            this.NomeDoUsuario.ReadOnly = true;
            // 
            // formulaDeRacaoBindingSource
            // 
            this.formulaDeRacaoBindingSource.DataSource = typeof(ValdaRio.ViewModels.FormulasDeRacoesViewModel.FormulaVM);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.ckInativas);
            this.panel1.Controls.Add(this.ckAtivas);
            this.panel1.Location = new System.Drawing.Point(615, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 31);
            this.panel1.TabIndex = 4;
            // 
            // ckInativas
            // 
            this.ckInativas.AutoSize = true;
            this.ckInativas.Location = new System.Drawing.Point(90, 8);
            this.ckInativas.Name = "ckInativas";
            this.ckInativas.Size = new System.Drawing.Size(65, 17);
            this.ckInativas.TabIndex = 1;
            this.ckInativas.Text = "Inativas";
            this.ckInativas.UseVisualStyleBackColor = true;
            // 
            // ckAtivas
            // 
            this.ckAtivas.AutoSize = true;
            this.ckAtivas.Checked = true;
            this.ckAtivas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAtivas.Location = new System.Drawing.Point(13, 8);
            this.ckAtivas.Name = "ckAtivas";
            this.ckAtivas.Size = new System.Drawing.Size(56, 17);
            this.ckAtivas.TabIndex = 0;
            this.ckAtivas.Text = "Ativas";
            this.ckAtivas.UseVisualStyleBackColor = true;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "filter.png");
            // 
            // tbLocalizar
            // 
            this.tbLocalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalizar.Location = new System.Drawing.Point(896, 14);
            this.tbLocalizar.Name = "tbLocalizar";
            this.tbLocalizar.Size = new System.Drawing.Size(199, 21);
            this.tbLocalizar.TabIndex = 6;
            this.tbLocalizar.TextChanged += new System.EventHandler(this.tbLocalizar_TextChanged);
            this.tbLocalizar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLocalizar_KeyDown);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(835, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Localizar :";
            // 
            // FormulasDeRacoesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1098, 332);
            this.Controls.Add(this.tbLocalizar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormulasDeRacoesView";
            this.ShowInTaskbar = false;
            this.Text = "067 - Fórmulas de rações";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formulaDeRacaoBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton btIncluir;
        private System.Windows.Forms.ToolStripButton btAlterar;
        private System.Windows.Forms.ToolStripButton btAtivar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton btFiltrar;
        private System.Windows.Forms.ToolStripButton btAtualizar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.ToolStripButton btInativar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox ckInativas;
        private System.Windows.Forms.CheckBox ckAtivas;
        public System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.BindingSource formulaDeRacaoBindingSource;
        private System.Windows.Forms.ToolStripButton btCriarVersao;
        private System.Windows.Forms.ToolStripDropDownButton mnExportarParaPdf;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaExcel;
        private System.Windows.Forms.ToolStripMenuItem mnExportarPdf;
        private System.Windows.Forms.ToolStripDropDownButton btAcoes;
        private System.Windows.Forms.ToolStripMenuItem mnConsultar;
        private System.Windows.Forms.ToolStripMenuItem mnExcluir;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoProduto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Versao;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataDaAtivacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataDaInativacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoUsuario;
        private System.Windows.Forms.TextBox tbLocalizar;
        private System.Windows.Forms.Label label2;
    }
}
