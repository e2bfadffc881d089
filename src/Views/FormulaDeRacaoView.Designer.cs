namespace ValdaRio.Views
{
    partial class FormulaDeRacaoView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelDados = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbProduto = new System.Windows.Forms.TextBox();
            this.btSelecionarProduto = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lbVersao = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDataDaImplantacao = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbUsuario = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbPercentagemMilhoSeco = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbPercentagemMilhoUmido = new System.Windows.Forms.TextBox();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btIncluirItem = new System.Windows.Forms.ToolStripButton();
            this.btExcluirItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btExcel = new System.Windows.Forms.ToolStripButton();
            this.btPdf = new System.Windows.Forms.ToolStripButton();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.NomeDoProduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tolerancia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustoUnitario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CustoDoIngrediente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btSalvar = new System.Windows.Forms.Button();
            this.panelDados.SuspendLayout();
            this.toolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDados
            // 
            this.panelDados.Controls.Add(this.label1);
            this.panelDados.Controls.Add(this.tbProduto);
            this.panelDados.Controls.Add(this.btSelecionarProduto);
            this.panelDados.Controls.Add(this.label2);
            this.panelDados.Controls.Add(this.lbVersao);
            this.panelDados.Controls.Add(this.label3);
            this.panelDados.Controls.Add(this.tbDataDaImplantacao);
            this.panelDados.Controls.Add(this.label4);
            this.panelDados.Controls.Add(this.lbUsuario);
            this.panelDados.Controls.Add(this.label5);
            this.panelDados.Controls.Add(this.tbPercentagemMilhoSeco);
            this.panelDados.Controls.Add(this.label6);
            this.panelDados.Controls.Add(this.tbPercentagemMilhoUmido);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDados.Location = new System.Drawing.Point(0, 0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(640, 96);
            this.panelDados.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Produto:";
            // 
            // tbProduto
            // 
            this.tbProduto.Location = new System.Drawing.Point(130, 12);
            this.tbProduto.Name = "tbProduto";
            this.tbProduto.ReadOnly = true;
            this.tbProduto.Size = new System.Drawing.Size(300, 21);
            this.tbProduto.TabStop = false;
            // 
            // btSelecionarProduto
            // 
            this.btSelecionarProduto.Location = new System.Drawing.Point(433, 11);
            this.btSelecionarProduto.Name = "btSelecionarProduto";
            this.btSelecionarProduto.Size = new System.Drawing.Size(28, 23);
            this.btSelecionarProduto.TabIndex = 0;
            this.btSelecionarProduto.Text = "...";
            this.btSelecionarProduto.UseVisualStyleBackColor = true;
            this.btSelecionarProduto.Click += new System.EventHandler(this.btSelecionarProduto_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(480, 15);
            this.label2.Name = "label2";
            this.label2.Text = "Versão:";
            // 
            // lbVersao
            // 
            this.lbVersao.AutoSize = true;
            this.lbVersao.Location = new System.Drawing.Point(530, 15);
            this.lbVersao.Name = "lbVersao";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 42);
            this.label3.Name = "label3";
            this.label3.Text = "Data da Implantação:";
            // 
            // tbDataDaImplantacao
            // 
            this.tbDataDaImplantacao.Location = new System.Drawing.Point(130, 39);
            this.tbDataDaImplantacao.Name = "tbDataDaImplantacao";
            this.tbDataDaImplantacao.Size = new System.Drawing.Size(80, 21);
            this.tbDataDaImplantacao.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(230, 42);
            this.label4.Name = "label4";
            this.label4.Text = "Implantada por:";
            // 
            // lbUsuario
            // 
            this.lbUsuario.AutoSize = true;
            this.lbUsuario.Location = new System.Drawing.Point(320, 42);
            this.lbUsuario.Name = "lbUsuario";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 69);
            this.label5.Name = "label5";
            this.label5.Text = "Milho grão seco (%):";
            // 
            // tbPercentagemMilhoSeco
            // 
            this.tbPercentagemMilhoSeco.Location = new System.Drawing.Point(130, 66);
            this.tbPercentagemMilhoSeco.Name = "tbPercentagemMilhoSeco";
            this.tbPercentagemMilhoSeco.Size = new System.Drawing.Size(80, 21);
            this.tbPercentagemMilhoSeco.TabIndex = 2;
            this.tbPercentagemMilhoSeco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(230, 69);
            this.label6.Name = "label6";
            this.label6.Text = "Milho grão úmido (%):";
            // 
            // tbPercentagemMilhoUmido
            // 
            this.tbPercentagemMilhoUmido.Location = new System.Drawing.Point(350, 66);
            this.tbPercentagemMilhoUmido.Name = "tbPercentagemMilhoUmido";
            this.tbPercentagemMilhoUmido.Size = new System.Drawing.Size(80, 21);
            this.tbPercentagemMilhoUmido.TabIndex = 3;
            this.tbPercentagemMilhoUmido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // toolBar
            // 
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btIncluirItem,
            this.btExcluirItem,
            this.toolStripSeparator1,
            this.btExcel,
            this.btPdf});
            this.toolBar.Location = new System.Drawing.Point(0, 96);
            this.toolBar.Name = "toolBar";
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar.Size = new System.Drawing.Size(640, 25);
            this.toolBar.TabIndex = 1;
            // 
            // btIncluirItem
            // 
            this.btIncluirItem.Image = global::ValdaRio.Properties.Resources.page_white_add;
            this.btIncluirItem.Name = "btIncluirItem";
            this.btIncluirItem.Text = "Incluir ingrediente";
            this.btIncluirItem.ToolTipText = "Incluir ingrediente (Ins)";
            this.btIncluirItem.Click += new System.EventHandler(this.btIncluirItem_Click);
            // 
            // btExcluirItem
            // 
            this.btExcluirItem.Image = global::ValdaRio.Properties.Resources.page_white_delete;
            this.btExcluirItem.Name = "btExcluirItem";
            this.btExcluirItem.Text = "Excluir ingrediente";
            this.btExcluirItem.ToolTipText = "Excluir ingrediente (Del)";
            this.btExcluirItem.Click += new System.EventHandler(this.btExcluirItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btExcel
            // 
            this.btExcel.Image = global::ValdaRio.Properties.Resources.excel;
            this.btExcel.Name = "btExcel";
            this.btExcel.Text = "Excel";
            this.btExcel.Click += new System.EventHandler(this.btExcel_Click);
            // 
            // btPdf
            // 
            this.btPdf.Image = global::ValdaRio.Properties.Resources.page_white_acrobat;
            this.btPdf.Name = "btPdf";
            this.btPdf.Text = "Pdf";
            this.btPdf.Click += new System.EventHandler(this.btPdf_Click);
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.AllowUserToDeleteRows = false;
            this.gridItens.AllowUserToResizeRows = false;
            this.gridItens.AutoGenerateColumns = false;
            this.gridItens.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NomeDoProduto,
            this.Quantidade,
            this.Tolerancia,
            this.CustoUnitario,
            this.CustoDoIngrediente});
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.gridItens.Location = new System.Drawing.Point(0, 121);
            this.gridItens.MultiSelect = false;
            this.gridItens.Name = "gridItens";
            this.gridItens.RowHeadersVisible = false;
            this.gridItens.RowTemplate.Height = 18;
            this.gridItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridItens.Size = new System.Drawing.Size(640, 269);
            this.gridItens.TabIndex = 2;
            this.gridItens.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridItens_CellBeginEdit);
            this.gridItens.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridItens_CellFormatting);
            this.gridItens.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridItens_DataError);
            // 
            // NomeDoProduto
            // 
            this.NomeDoProduto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoProduto.DataPropertyName = "NomeDoProduto";
            this.NomeDoProduto.HeaderText = "Ingrediente";
            this.NomeDoProduto.Name = "NomeDoProduto";
            this.NomeDoProduto.ReadOnly = true;
            // 
            // Quantidade
            // 
            this.Quantidade.DataPropertyName = "Quantidade";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "#,##0.000";
            this.Quantidade.DefaultCellStyle = dataGridViewCellStyle1;
            this.Quantidade.HeaderText = "Quantidade (Kg)";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.Width = 100;
            // 
            // Tolerancia
            // 
            this.Tolerancia.DataPropertyName = "Tolerancia";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "##0.00";
            this.Tolerancia.DefaultCellStyle = dataGridViewCellStyle2;
            this.Tolerancia.HeaderText = "Tolerância (%)";
            this.Tolerancia.Name = "Tolerancia";
            this.Tolerancia.Width = 90;
            // 
            // CustoUnitario
            // 
            this.CustoUnitario.DataPropertyName = "CustoUnitario";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "#,##0.000";
            this.CustoUnitario.DefaultCellStyle = dataGridViewCellStyle3;
            this.CustoUnitario.HeaderText = "Custo Unitário (R$)";
            this.CustoUnitario.Name = "CustoUnitario";
            this.CustoUnitario.ReadOnly = true;
            this.CustoUnitario.Width = 110;
            // 
            // CustoDoIngrediente
            // 
            this.CustoDoIngrediente.DataPropertyName = "CustoDoIngrediente";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "#,##0.000";
            this.CustoDoIngrediente.DefaultCellStyle = dataGridViewCellStyle4;
            this.CustoDoIngrediente.HeaderText = "Custo do Ingrediente";
            this.CustoDoIngrediente.Name = "CustoDoIngrediente";
            this.CustoDoIngrediente.ReadOnly = true;
            this.CustoDoIngrediente.Width = 120;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Location = new System.Drawing.Point(0, 390);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(640, 38);
            this.panelBotoes.TabIndex = 3;
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // FormulaDeRacaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(640, 428);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.panelDados);
            this.Controls.Add(this.panelBotoes);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormulaDeRacaoView";
            this.Text = "Fórmula de ração";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            this.panelBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbProduto;
        private System.Windows.Forms.Button btSelecionarProduto;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbVersao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbDataDaImplantacao;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbUsuario;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbPercentagemMilhoSeco;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbPercentagemMilhoUmido;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton btIncluirItem;
        private System.Windows.Forms.ToolStripButton btExcluirItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btExcel;
        private System.Windows.Forms.ToolStripButton btPdf;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoProduto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tolerancia;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustoUnitario;
        private System.Windows.Forms.DataGridViewTextBoxColumn CustoDoIngrediente;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btSalvar;
    }
}
