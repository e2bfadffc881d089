namespace ValdaRio {
    using System;
    
    
    /// <summary>
    ///Representa uma janela modal para criação de inventário de rações em granjas.
    /// </summary>
    public partial class FCriaInventarioDeRacoes : global::GRBase.generico.GenericFormModal {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private System.Windows.Forms.Label lbGranja;
        
        private System.Windows.Forms.Label label5;
        
        private System.Windows.Forms.Button btCancelar;
        
        private System.Windows.Forms.Button btSalvar;
        
        private GRBase.components.NumericTextBox tbAno;

        private GRBase.components.NumericTextBox tbMes;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.ComboBox cbAnoAgricola;

        private System.Windows.Forms.Label label19;

        private System.Windows.Forms.ComboBox cbGranja;
        
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            cbAnoAgricola = new System.Windows.Forms.ComboBox();
            label19 = new System.Windows.Forms.Label();
            tbAno = new GRBase.components.NumericTextBox();
            tbMes = new GRBase.components.NumericTextBox();
            label1 = new System.Windows.Forms.Label();
            lbGranja = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            btCancelar = new System.Windows.Forms.Button();
            btSalvar = new System.Windows.Forms.Button();
            cbGranja = new System.Windows.Forms.ComboBox();
            panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // cbAnoAgricola
            // 
            cbAnoAgricola.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            cbAnoAgricola.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cbAnoAgricola.DisplayMember = "AnoFormatado";
            cbAnoAgricola.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAnoAgricola.FormattingEnabled = true;
            cbAnoAgricola.Location = new System.Drawing.Point(95, 76);
            cbAnoAgricola.Name = "cbAnoAgricola";
            cbAnoAgricola.Size = new System.Drawing.Size(97, 21);
            cbAnoAgricola.TabIndex = 3;
            cbAnoAgricola.ValueMember = "Id";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.ForeColor = System.Drawing.Color.Black;
            label19.Location = new System.Drawing.Point(50, 80);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(39, 13);
            label19.TabIndex = 4;
            label19.Text = "Ano: *";
            // 
            // tbAno
            // 
            tbAno.AllowedDecimalPlaces = ((byte)(0));
            tbAno.AllowGroupSeparator = false;
            tbAno.AllowNegative = false;
            tbAno.AllowSpace = false;
            tbAno.CustomFormat = null;
            tbAno.Location = new System.Drawing.Point(152, 22);
            tbAno.Name = "tbAno";
            tbAno.Size = new System.Drawing.Size(54, 21);
            tbAno.TabIndex = 1;
            // 
            // tbMes
            // 
            tbMes.AllowedDecimalPlaces = ((byte)(0));
            tbMes.AllowGroupSeparator = false;
            tbMes.AllowNegative = false;
            tbMes.AllowSpace = false;
            tbMes.CustomFormat = null;
            tbMes.Location = new System.Drawing.Point(95, 22);
            tbMes.Name = "tbMes";
            tbMes.Size = new System.Drawing.Size(36, 21);
            tbMes.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(133, 26);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(17, 13);
            label1.TabIndex = 4;
            label1.Text = " / ";
            // 
            // lbGranja
            // 
            lbGranja.AutoSize = true;
            lbGranja.Location = new System.Drawing.Point(37, 52);
            lbGranja.Name = "lbGranja";
            lbGranja.Size = new System.Drawing.Size(52, 13);
            lbGranja.TabIndex = 2;
            lbGranja.Text = "Granja: *";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(20, 26);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(69, 13);
            label5.TabIndex = 0;
            label5.Text = "Mês e ano: *";
            // 
            // btCancelar
            // 
            btCancelar.AutoSize = true;
            btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btCancelar.Location = new System.Drawing.Point(447, 156);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new System.Drawing.Size(75, 23);
            btCancelar.TabIndex = 2;
            btCancelar.Text = "&Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            btSalvar.AutoSize = true;
            btSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btSalvar.Location = new System.Drawing.Point(366, 156);
            btSalvar.Name = "btSalvar";
            btSalvar.Size = new System.Drawing.Size(75, 23);
            btSalvar.TabIndex = 1;
            btSalvar.Text = "&Salvar";
            btSalvar.UseVisualStyleBackColor = true;
            btSalvar.Click += new System.EventHandler(btSalvar_Click);
            // 
            // cbGranja
            // 
            cbGranja.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            cbGranja.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cbGranja.DisplayMember = "Nome";
            cbGranja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbGranja.FormattingEnabled = true;
            cbGranja.Location = new System.Drawing.Point(95, 49);
            cbGranja.Name = "cbGranja";
            cbGranja.Size = new System.Drawing.Size(397, 21);
            cbGranja.TabIndex = 2;
            cbGranja.ValueMember = "Id";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Window;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(cbGranja);
            panel1.Controls.Add(cbAnoAgricola);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(label19);
            panel1.Controls.Add(lbGranja);
            panel1.Controls.Add(tbAno);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(tbMes);
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(510, 128);
            panel1.TabIndex = 0;
            // 
            // FCriaInventarioDeRacoes
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btCancelar;
            ClientSize = new System.Drawing.Size(532, 200);
            Controls.Add(panel1);
            Controls.Add(btCancelar);
            Controls.Add(btSalvar);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FCriaInventarioDeRacoes";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "080 - Criação de inventário de rações em granjas";
            Load += new System.EventHandler(view_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
