namespace ValdaRio
{
    partial class FSelecaoDePedidosParaCarregamento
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
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.Carregar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IdPedido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataDeEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaGranja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Saldo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeACarregar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDados
            // 
            this.panelDados.Controls.Add(this.label1);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(760, 36);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Marque os pedidos a carregar e as quantidades; cada granja recebe uma ordem de carregamento.";
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.AllowUserToDeleteRows = false;
            this.gridItens.AllowUserToResizeRows = false;
            this.gridItens.AutoGenerateColumns = false;
            this.gridItens.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Carregar,
            this.IdPedido,
            this.DataDeEmissao,
            this.NomeDaGranja,
            this.NomeDoItem,
            this.Saldo,
            this.QuantidadeACarregar});
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.MultiSelect = false;
            this.gridItens.Name = "gridItens";
            this.gridItens.RowHeadersVisible = false;
            this.gridItens.RowTemplate.Height = 18;
            this.gridItens.TabIndex = 1;
            // 
            // Carregar
            // 
            this.Carregar.DataPropertyName = "Carregar";
            this.Carregar.HeaderText = "Carregar";
            this.Carregar.Name = "Carregar";
            this.Carregar.Width = 60;
            // 
            // IdPedido
            // 
            this.IdPedido.DataPropertyName = "IdPedido";
            this.IdPedido.HeaderText = "Pedido";
            this.IdPedido.Name = "IdPedido";
            this.IdPedido.ReadOnly = true;
            this.IdPedido.Width = 60;
            // 
            // DataDeEmissao
            // 
            this.DataDeEmissao.DataPropertyName = "DataDeEmissao";
            this.DataDeEmissao.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter, Format = "dd/MM/yyyy" };
            this.DataDeEmissao.HeaderText = "Emissão";
            this.DataDeEmissao.Name = "DataDeEmissao";
            this.DataDeEmissao.ReadOnly = true;
            this.DataDeEmissao.Width = 80;
            // 
            // NomeDaGranja
            // 
            this.NomeDaGranja.DataPropertyName = "NomeDaGranja";
            this.NomeDaGranja.HeaderText = "Granja";
            this.NomeDaGranja.Name = "NomeDaGranja";
            this.NomeDaGranja.ReadOnly = true;
            this.NomeDaGranja.Width = 150;
            // 
            // NomeDoItem
            // 
            this.NomeDoItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItem.DataPropertyName = "NomeDoItem";
            this.NomeDoItem.HeaderText = "Ração";
            this.NomeDoItem.Name = "NomeDoItem";
            this.NomeDoItem.ReadOnly = true;
            // 
            // Saldo
            // 
            this.Saldo.DataPropertyName = "Saldo";
            this.Saldo.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.Saldo.HeaderText = "Saldo (Kg)";
            this.Saldo.Name = "Saldo";
            this.Saldo.ReadOnly = true;
            this.Saldo.Width = 90;
            // 
            // QuantidadeACarregar
            // 
            this.QuantidadeACarregar.DataPropertyName = "QuantidadeACarregar";
            this.QuantidadeACarregar.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeACarregar.HeaderText = "A carregar (Kg)";
            this.QuantidadeACarregar.Name = "QuantidadeACarregar";
            this.QuantidadeACarregar.Width = 100;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btOK);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(760, 36);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // FSelecaoDePedidosParaCarregamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(760, 400);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.panelDados);
            this.Controls.Add(this.panelBotoes);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "FSelecaoDePedidosParaCarregamento";
            this.Text = "071 - Pedidos a carregar";
            this.Load += new System.EventHandler(this.view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Carregar;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdPedido;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataDeEmissao;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaGranja;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Saldo;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeACarregar;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btOK;
    }
}
