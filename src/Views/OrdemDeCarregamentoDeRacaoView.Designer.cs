namespace ValdaRio.Views
{
    partial class OrdemDeCarregamentoDeRacaoView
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
            this.lbQuantidadePedida = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbDataDeEmbarque = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbDataDeEntrega = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbPlacaDoVeiculo = new System.Windows.Forms.TextBox();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.IdPedido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValorUnitario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDoLote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDaCaixa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDoLacre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btSalvar = new System.Windows.Forms.Button();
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
            this.panelDados.Controls.Add(this.lbQuantidadePedida);
            this.panelDados.Controls.Add(this.label5);
            this.panelDados.Controls.Add(this.lbDataDeEmbarque);
            this.panelDados.Controls.Add(this.label6);
            this.panelDados.Controls.Add(this.lbDataDeEntrega);
            this.panelDados.Controls.Add(this.label7);
            this.panelDados.Controls.Add(this.tbPlacaDoVeiculo);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(700, 86);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Ordem:";
            // 
            // lbId
            // 
            this.lbId.AutoSize = true;
            this.lbId.Location = new System.Drawing.Point(100, 12);
            this.lbId.Name = "lbId";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 12);
            this.label2.Name = "label2";
            this.label2.Text = "Data de emissão:";
            // 
            // lbDataDeEmissao
            // 
            this.lbDataDeEmissao.AutoSize = true;
            this.lbDataDeEmissao.Location = new System.Drawing.Point(300, 12);
            this.lbDataDeEmissao.Name = "lbDataDeEmissao";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 34);
            this.label3.Name = "label3";
            this.label3.Text = "Granja:";
            // 
            // lbGranja
            // 
            this.lbGranja.AutoSize = true;
            this.lbGranja.Location = new System.Drawing.Point(100, 34);
            this.lbGranja.Name = "lbGranja";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(420, 12);
            this.label4.Name = "label4";
            this.label4.Text = "Quantidade (Kg):";
            // 
            // lbQuantidadePedida
            // 
            this.lbQuantidadePedida.AutoSize = true;
            this.lbQuantidadePedida.Location = new System.Drawing.Point(520, 12);
            this.lbQuantidadePedida.Name = "lbQuantidadePedida";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(420, 34);
            this.label5.Name = "label5";
            this.label5.Text = "Embarque:";
            // 
            // lbDataDeEmbarque
            // 
            this.lbDataDeEmbarque.AutoSize = true;
            this.lbDataDeEmbarque.Location = new System.Drawing.Point(520, 34);
            this.lbDataDeEmbarque.Name = "lbDataDeEmbarque";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(420, 56);
            this.label6.Name = "label6";
            this.label6.Text = "Entrega:";
            // 
            // lbDataDeEntrega
            // 
            this.lbDataDeEntrega.AutoSize = true;
            this.lbDataDeEntrega.Location = new System.Drawing.Point(520, 56);
            this.lbDataDeEntrega.Name = "lbDataDeEntrega";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 59);
            this.label7.Name = "label7";
            this.label7.Text = "Placa do veículo:";
            // 
            // tbPlacaDoVeiculo
            // 
            this.tbPlacaDoVeiculo.Location = new System.Drawing.Point(100, 56);
            this.tbPlacaDoVeiculo.Name = "tbPlacaDoVeiculo";
            this.tbPlacaDoVeiculo.Size = new System.Drawing.Size(90, 21);
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.AllowUserToDeleteRows = false;
            this.gridItens.AllowUserToResizeRows = false;
            this.gridItens.AutoGenerateColumns = false;
            this.gridItens.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdPedido,
            this.NomeDoItem,
            this.Quantidade,
            this.ValorUnitario,
            this.NumeroDoLote,
            this.NumeroDaCaixa,
            this.NumeroDoLacre});
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.MultiSelect = false;
            this.gridItens.Name = "gridItens";
            this.gridItens.RowHeadersVisible = false;
            this.gridItens.RowTemplate.Height = 18;
            this.gridItens.TabIndex = 1;
            // 
            // IdPedido
            // 
            this.IdPedido.DataPropertyName = "IdPedido";
            this.IdPedido.HeaderText = "Pedido";
            this.IdPedido.Name = "IdPedido";
            this.IdPedido.ReadOnly = true;
            this.IdPedido.Width = 60;
            // 
            // NomeDoItem
            // 
            this.NomeDoItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItem.DataPropertyName = "NomeDoItem";
            this.NomeDoItem.HeaderText = "Produto";
            this.NomeDoItem.Name = "NomeDoItem";
            this.NomeDoItem.ReadOnly = true;
            // 
            // Quantidade
            // 
            this.Quantidade.DataPropertyName = "Quantidade";
            this.Quantidade.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.00" };
            this.Quantidade.HeaderText = "Kg";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.ReadOnly = true;
            this.Quantidade.Width = 90;
            // 
            // ValorUnitario
            // 
            this.ValorUnitario.DataPropertyName = "ValorUnitario";
            this.ValorUnitario.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight, Format = "#,##0.000" };
            this.ValorUnitario.HeaderText = "R$/Kg";
            this.ValorUnitario.Name = "ValorUnitario";
            this.ValorUnitario.ReadOnly = true;
            this.ValorUnitario.Width = 70;
            // 
            // NumeroDoLote
            // 
            this.NumeroDoLote.DataPropertyName = "NumeroDoLote";
            this.NumeroDoLote.HeaderText = "Lote";
            this.NumeroDoLote.Name = "NumeroDoLote";
            this.NumeroDoLote.Width = 80;
            // 
            // NumeroDaCaixa
            // 
            this.NumeroDaCaixa.DataPropertyName = "NumeroDaCaixa";
            this.NumeroDaCaixa.HeaderText = "Caixa";
            this.NumeroDaCaixa.Name = "NumeroDaCaixa";
            this.NumeroDaCaixa.Width = 60;
            // 
            // NumeroDoLacre
            // 
            this.NumeroDoLacre.DataPropertyName = "NumeroDoLacre";
            this.NumeroDoLacre.HeaderText = "Lacre";
            this.NumeroDoLacre.Name = "NumeroDoLacre";
            this.NumeroDoLacre.Width = 80;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(700, 36);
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
            // OrdemDeCarregamentoDeRacaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.panelDados);
            this.Controls.Add(this.panelBotoes);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "OrdemDeCarregamentoDeRacaoView";
            this.Text = "071 - Ordem de carregamento";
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
        private System.Windows.Forms.Label lbQuantidadePedida;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbDataDeEmbarque;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbDataDeEntrega;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbPlacaDoVeiculo;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdPedido;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValorUnitario;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDoLote;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDaCaixa;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDoLacre;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btSalvar;
    }
}
