namespace ValdaRio
{
    partial class FEditaPedidoDeRacao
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
            this.panelDados = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbGranja = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbDataDeEmissao = new GRBase.components.DateTextBox();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btIncluirItem = new System.Windows.Forms.ToolStripButton();
            this.btExcluirItem = new System.Windows.Forms.ToolStripButton();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.NomeDoItemDeEstoque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadePedida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeAjustada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btSalvar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDados
            // 
            this.panelDados.Controls.Add(this.label1);
            this.panelDados.Controls.Add(this.cbGranja);
            this.panelDados.Controls.Add(this.label2);
            this.panelDados.Controls.Add(this.tbDataDeEmissao);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(640, 70);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Granja:";
            // 
            // cbGranja
            // 
            this.cbGranja.Location = new System.Drawing.Point(110, 12);
            this.cbGranja.Name = "cbGranja";
            this.cbGranja.Size = new System.Drawing.Size(300, 21);
            this.cbGranja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGranja.DisplayMember = "Nome";
            this.cbGranja.ValueMember = "Id";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "Data de emissão:";
            // 
            // tbDataDeEmissao
            // 
            this.tbDataDeEmissao.Location = new System.Drawing.Point(110, 39);
            this.tbDataDeEmissao.Name = "tbDataDeEmissao";
            this.tbDataDeEmissao.Size = new System.Drawing.Size(104, 21);
            // 
            // toolBar
            // 
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btIncluirItem,
            this.btExcluirItem});
            this.toolBar.Name = "toolBar";
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // btIncluirItem
            // 
            this.btIncluirItem.Image = global::ValdaRio.Properties.Resources.page_white_add;
            this.btIncluirItem.Name = "btIncluirItem";
            this.btIncluirItem.Text = "Incluir ração";
            this.btIncluirItem.Click += new System.EventHandler(this.btIncluirItem_Click);
            // 
            // btExcluirItem
            // 
            this.btExcluirItem.Image = global::ValdaRio.Properties.Resources.page_white_delete;
            this.btExcluirItem.Name = "btExcluirItem";
            this.btExcluirItem.Text = "Excluir ração";
            this.btExcluirItem.Click += new System.EventHandler(this.btExcluirItem_Click);
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.AllowUserToDeleteRows = false;
            this.gridItens.AllowUserToResizeRows = false;
            this.gridItens.AutoGenerateColumns = false;
            this.gridItens.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NomeDoItemDeEstoque,
            this.QuantidadePedida,
            this.QuantidadeAjustada});
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.MultiSelect = false;
            this.gridItens.Name = "gridItens";
            this.gridItens.RowHeadersVisible = false;
            this.gridItens.RowTemplate.Height = 18;
            this.gridItens.TabIndex = 1;
            // 
            // NomeDoItemDeEstoque
            // 
            this.NomeDoItemDeEstoque.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItemDeEstoque.DataPropertyName = "NomeDoItemDeEstoque";
            this.NomeDoItemDeEstoque.HeaderText = "Ração";
            this.NomeDoItemDeEstoque.Name = "NomeDoItemDeEstoque";
            this.NomeDoItemDeEstoque.ReadOnly = true;
            // 
            // QuantidadePedida
            // 
            this.QuantidadePedida.DataPropertyName = "QuantidadePedida";
            this.QuantidadePedida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadePedida.HeaderText = "Quantidade pedida (Kg)";
            this.QuantidadePedida.Name = "QuantidadePedida";
            this.QuantidadePedida.Width = 130;
            // 
            // QuantidadeAjustada
            // 
            this.QuantidadeAjustada.DataPropertyName = "QuantidadeAjustada";
            this.QuantidadeAjustada.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeAjustada.HeaderText = "Quantidade ajustada (Kg)";
            this.QuantidadeAjustada.Name = "QuantidadeAjustada";
            this.QuantidadeAjustada.Width = 130;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(640, 36);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.Text = "Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // FEditaPedidoDeRacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.panelDados);
            this.Controls.Add(this.panelBotoes);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "FEditaPedidoDeRacao";
            this.Text = "069 - Pedido de ração";
            this.Load += new System.EventHandler(this.view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbGranja;
        private System.Windows.Forms.Label label2;
        private GRBase.components.DateTextBox tbDataDeEmissao;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton btIncluirItem;
        private System.Windows.Forms.ToolStripButton btExcluirItem;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoItemDeEstoque;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadePedida;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeAjustada;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btSalvar;
    }
}
