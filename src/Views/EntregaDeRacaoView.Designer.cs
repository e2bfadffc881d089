namespace ValdaRio.Views
{
    partial class EntregaDeRacaoView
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
            this.lbIdOrdem = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbGranja = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbDataDeEmissao = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbDataDeEmbarque = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbQuantidadeTotal = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbDataDeEntrega = new GRBase.components.DateTextBox();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btSalvar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelDados
            // 
            this.panelDados.Controls.Add(this.label1);
            this.panelDados.Controls.Add(this.lbIdOrdem);
            this.panelDados.Controls.Add(this.label2);
            this.panelDados.Controls.Add(this.lbGranja);
            this.panelDados.Controls.Add(this.label3);
            this.panelDados.Controls.Add(this.lbDataDeEmissao);
            this.panelDados.Controls.Add(this.label4);
            this.panelDados.Controls.Add(this.lbDataDeEmbarque);
            this.panelDados.Controls.Add(this.label5);
            this.panelDados.Controls.Add(this.lbQuantidadeTotal);
            this.panelDados.Controls.Add(this.label6);
            this.panelDados.Controls.Add(this.tbDataDeEntrega);
            this.panelDados.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDados.Name = "panelDados";
            this.panelDados.Size = new System.Drawing.Size(400, 155);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Ordem:";
            // 
            // lbIdOrdem
            // 
            this.lbIdOrdem.AutoSize = true;
            this.lbIdOrdem.Location = new System.Drawing.Point(130, 12);
            this.lbIdOrdem.Name = "lbIdOrdem";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 34);
            this.label2.Name = "label2";
            this.label2.Text = "Granja:";
            // 
            // lbGranja
            // 
            this.lbGranja.AutoSize = true;
            this.lbGranja.Location = new System.Drawing.Point(130, 34);
            this.lbGranja.Name = "lbGranja";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 56);
            this.label3.Name = "label3";
            this.label3.Text = "Data de emissão:";
            // 
            // lbDataDeEmissao
            // 
            this.lbDataDeEmissao.AutoSize = true;
            this.lbDataDeEmissao.Location = new System.Drawing.Point(130, 56);
            this.lbDataDeEmissao.Name = "lbDataDeEmissao";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 78);
            this.label4.Name = "label4";
            this.label4.Text = "Data de embarque:";
            // 
            // lbDataDeEmbarque
            // 
            this.lbDataDeEmbarque.AutoSize = true;
            this.lbDataDeEmbarque.Location = new System.Drawing.Point(130, 78);
            this.lbDataDeEmbarque.Name = "lbDataDeEmbarque";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 100);
            this.label5.Name = "label5";
            this.label5.Text = "Quantidade (Kg):";
            // 
            // lbQuantidadeTotal
            // 
            this.lbQuantidadeTotal.AutoSize = true;
            this.lbQuantidadeTotal.Location = new System.Drawing.Point(130, 100);
            this.lbQuantidadeTotal.Name = "lbQuantidadeTotal";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 125);
            this.label6.Name = "label6";
            this.label6.Text = "Data de entrega:*";
            // 
            // tbDataDeEntrega
            // 
            this.tbDataDeEntrega.Location = new System.Drawing.Point(130, 122);
            this.tbDataDeEntrega.Name = "tbDataDeEntrega";
            this.tbDataDeEntrega.Size = new System.Drawing.Size(104, 21);
            // 
            // panelBotoes
            // 
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(400, 36);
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
            // EntregaDeRacaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(400, 191);
            this.Controls.Add(this.panelDados);
            this.Controls.Add(this.panelBotoes);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "EntregaDeRacaoView";
            this.Text = "071 - Registro de entrega";
            this.Load += new System.EventHandler(this.view_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbIdOrdem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbGranja;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbDataDeEmissao;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbDataDeEmbarque;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbQuantidadeTotal;
        private System.Windows.Forms.Label label6;
        private GRBase.components.DateTextBox tbDataDeEntrega;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btSalvar;
    }
}
