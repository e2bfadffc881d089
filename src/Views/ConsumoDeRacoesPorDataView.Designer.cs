namespace ValdaRio.Views
{
    partial class ConsumoDeRacoesPorDataView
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
            this.lbDescricao = new System.Windows.Forms.Label();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btIncluir = new System.Windows.Forms.ToolStripButton();
            this.btAlterar = new System.Windows.Forms.ToolStripButton();
            this.btConsultar = new System.Windows.Forms.ToolStripButton();
            this.btExcluir = new System.Windows.Forms.ToolStripButton();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.NomeDoItemDeEstoque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoLocalDeArmazenagem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDeAnimais = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConsumoPorAnimal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btFechar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDados
            // 
            this.panelDados.Controls.Add(this.lbDescricao);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(700, 36);
            // 
            // lbDescricao
            // 
            this.lbDescricao.AutoSize = true;
            this.lbDescricao.Location = new System.Drawing.Point(12, 12);
            this.lbDescricao.Name = "lbDescricao";
            // 
            // toolBar
            // 
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btIncluir,
            this.btAlterar,
            this.btConsultar,
            this.btExcluir});
            this.toolBar.Name = "toolBar";
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // btIncluir
            // 
            this.btIncluir.Image = global::ValdaRio.Properties.Resources.page_white_add;
            this.btIncluir.Name = "btIncluir";
            this.btIncluir.Text = "Incluir";
            this.btIncluir.Click += new System.EventHandler(this.btIncluir_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.Image = global::ValdaRio.Properties.Resources.page_white_edit;
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Text = "Alterar";
            this.btAlterar.Click += new System.EventHandler(this.btAlterar_Click);
            // 
            // btConsultar
            // 
            this.btConsultar.Image = global::ValdaRio.Properties.Resources.page_white_find;
            this.btConsultar.Name = "btConsultar";
            this.btConsultar.Text = "Consultar";
            this.btConsultar.Click += new System.EventHandler(this.btConsultar_Click);
            // 
            // btExcluir
            // 
            this.btExcluir.Image = global::ValdaRio.Properties.Resources.page_white_delete;
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Text = "Excluir";
            this.btExcluir.Click += new System.EventHandler(this.btExcluir_Click);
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
            this.NomeDoLocalDeArmazenagem,
            this.NumeroDeAnimais,
            this.ConsumoPorAnimal,
            this.Quantidade});
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.MultiSelect = false;
            this.gridItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridItens.Name = "gridItens";
            this.gridItens.ReadOnly = true;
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
            // NomeDoLocalDeArmazenagem
            // 
            this.NomeDoLocalDeArmazenagem.DataPropertyName = "NomeDoLocalDeArmazenagem";
            this.NomeDoLocalDeArmazenagem.HeaderText = "Local de armazenagem";
            this.NomeDoLocalDeArmazenagem.Name = "NomeDoLocalDeArmazenagem";
            this.NomeDoLocalDeArmazenagem.ReadOnly = true;
            this.NomeDoLocalDeArmazenagem.Width = 160;
            // 
            // NumeroDeAnimais
            // 
            this.NumeroDeAnimais.DataPropertyName = "NumeroDeAnimais";
            this.NumeroDeAnimais.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0" };
            this.NumeroDeAnimais.HeaderText = "Animais";
            this.NumeroDeAnimais.Name = "NumeroDeAnimais";
            this.NumeroDeAnimais.ReadOnly = true;
            this.NumeroDeAnimais.Width = 70;
            // 
            // ConsumoPorAnimal
            // 
            this.ConsumoPorAnimal.DataPropertyName = "ConsumoPorAnimal";
            this.ConsumoPorAnimal.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.ConsumoPorAnimal.HeaderText = "Consumo/animal (Kg)";
            this.ConsumoPorAnimal.Name = "ConsumoPorAnimal";
            this.ConsumoPorAnimal.ReadOnly = true;
            this.ConsumoPorAnimal.Width = 110;
            // 
            // Quantidade
            // 
            this.Quantidade.DataPropertyName = "Quantidade";
            this.Quantidade.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0" };
            this.Quantidade.HeaderText = "Consumo total (Kg)";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.ReadOnly = true;
            this.Quantidade.Width = 110;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btFechar);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(700, 36);
            // 
            // btFechar
            // 
            this.btFechar.Name = "btFechar";
            this.btFechar.Size = new System.Drawing.Size(75, 23);
            this.btFechar.Text = "Fechar";
            this.btFechar.UseVisualStyleBackColor = true;
            this.btFechar.Click += new System.EventHandler(this.btFechar_Click);
            // 
            // ConsumoDeRacoesPorDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 360);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.panelDados);
            this.Controls.Add(this.panelBotoes);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "ConsumoDeRacoesPorDataView";
            this.Text = "177 - Lançamentos de consumo de rações";
            this.Load += new System.EventHandler(this.view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Label lbDescricao;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton btIncluir;
        private System.Windows.Forms.ToolStripButton btAlterar;
        private System.Windows.Forms.ToolStripButton btConsultar;
        private System.Windows.Forms.ToolStripButton btExcluir;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoItemDeEstoque;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoLocalDeArmazenagem;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDeAnimais;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConsumoPorAnimal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Button btFechar;
    }
}
