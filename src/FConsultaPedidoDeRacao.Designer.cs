namespace ValdaRio
{
    partial class FConsultaPedidoDeRacao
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
            this.lbId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbDataDeEmissao = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbGranja = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbDataDeCancelamento = new System.Windows.Forms.Label();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.NomeDoItemDeEstoque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadePedida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeAjustada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeProgramada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeProduzida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeExpedida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantidadeRecebida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btFechar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDados
            // 
            this.panelDados.Controls.Add(this.label1);
            this.panelDados.Controls.Add(this.lbId);
            this.panelDados.Controls.Add(this.label2);
            this.panelDados.Controls.Add(this.lbDataDeEmissao);
            this.panelDados.Controls.Add(this.label3);
            this.panelDados.Controls.Add(this.lbGranja);
            this.panelDados.Controls.Add(this.label4);
            this.panelDados.Controls.Add(this.lbDataDeCancelamento);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(800, 70);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Pedido:";
            // 
            // lbId
            // 
            this.lbId.AutoSize = true;
            this.lbId.Location = new System.Drawing.Point(110, 15);
            this.lbId.Name = "lbId";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(220, 15);
            this.label2.Name = "label2";
            this.label2.Text = "Data de emissão:";
            // 
            // lbDataDeEmissao
            // 
            this.lbDataDeEmissao.AutoSize = true;
            this.lbDataDeEmissao.Location = new System.Drawing.Point(320, 15);
            this.lbDataDeEmissao.Name = "lbDataDeEmissao";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 42);
            this.label3.Name = "label3";
            this.label3.Text = "Granja:";
            // 
            // lbGranja
            // 
            this.lbGranja.AutoSize = true;
            this.lbGranja.Location = new System.Drawing.Point(110, 42);
            this.lbGranja.Name = "lbGranja";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(420, 15);
            this.label4.Name = "label4";
            this.label4.Text = "Cancelamento:";
            // 
            // lbDataDeCancelamento
            // 
            this.lbDataDeCancelamento.AutoSize = true;
            this.lbDataDeCancelamento.Location = new System.Drawing.Point(510, 15);
            this.lbDataDeCancelamento.Name = "lbDataDeCancelamento";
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
            this.QuantidadeAjustada,
            this.QuantidadeProgramada,
            this.QuantidadeProduzida,
            this.QuantidadeExpedida,
            this.QuantidadeRecebida});
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.MultiSelect = false;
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
            // QuantidadePedida
            // 
            this.QuantidadePedida.DataPropertyName = "QuantidadePedida";
            this.QuantidadePedida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadePedida.HeaderText = "Pedida (Kg)";
            this.QuantidadePedida.Name = "QuantidadePedida";
            this.QuantidadePedida.ReadOnly = true;
            this.QuantidadePedida.Width = 90;
            // 
            // QuantidadeAjustada
            // 
            this.QuantidadeAjustada.DataPropertyName = "QuantidadeAjustada";
            this.QuantidadeAjustada.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeAjustada.HeaderText = "Ajustada (Kg)";
            this.QuantidadeAjustada.Name = "QuantidadeAjustada";
            this.QuantidadeAjustada.ReadOnly = true;
            this.QuantidadeAjustada.Width = 90;
            // 
            // QuantidadeProgramada
            // 
            this.QuantidadeProgramada.DataPropertyName = "QuantidadeProgramada";
            this.QuantidadeProgramada.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeProgramada.HeaderText = "Programada (Kg)";
            this.QuantidadeProgramada.Name = "QuantidadeProgramada";
            this.QuantidadeProgramada.ReadOnly = true;
            this.QuantidadeProgramada.Width = 90;
            // 
            // QuantidadeProduzida
            // 
            this.QuantidadeProduzida.DataPropertyName = "QuantidadeProduzida";
            this.QuantidadeProduzida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeProduzida.HeaderText = "Produzida (Kg)";
            this.QuantidadeProduzida.Name = "QuantidadeProduzida";
            this.QuantidadeProduzida.ReadOnly = true;
            this.QuantidadeProduzida.Width = 90;
            // 
            // QuantidadeExpedida
            // 
            this.QuantidadeExpedida.DataPropertyName = "QuantidadeExpedida";
            this.QuantidadeExpedida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeExpedida.HeaderText = "Embarcada (Kg)";
            this.QuantidadeExpedida.Name = "QuantidadeExpedida";
            this.QuantidadeExpedida.ReadOnly = true;
            this.QuantidadeExpedida.Width = 90;
            // 
            // QuantidadeRecebida
            // 
            this.QuantidadeRecebida.DataPropertyName = "QuantidadeRecebida";
            this.QuantidadeRecebida.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.QuantidadeRecebida.HeaderText = "Entregue (Kg)";
            this.QuantidadeRecebida.Name = "QuantidadeRecebida";
            this.QuantidadeRecebida.ReadOnly = true;
            this.QuantidadeRecebida.Width = 90;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btFechar);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(800, 36);
            // 
            // btFechar
            // 
            this.btFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btFechar.Name = "btFechar";
            this.btFechar.Size = new System.Drawing.Size(75, 23);
            this.btFechar.Text = "Fechar";
            this.btFechar.UseVisualStyleBackColor = true;
            // 
            // FConsultaPedidoDeRacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btFechar;
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.panelDados);
            this.Controls.Add(this.panelBotoes);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "FConsultaPedidoDeRacao";
            this.Text = "069 - Consulta de pedido de ração";
            this.Load += new System.EventHandler(this.view_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbDataDeEmissao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbGranja;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbDataDeCancelamento;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoItemDeEstoque;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadePedida;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeAjustada;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeProgramada;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeProduzida;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeExpedida;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantidadeRecebida;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Button btFechar;
    }
}
