namespace ValdaRio.Views {
    partial class AnaliseDeMilhoView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.btSalvar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.panelDados = new System.Windows.Forms.Panel();
            this.panelLayoutInterno = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.tbObservacoes = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.lookupPesagem = new GRBase.components.LookupTextBox();
            this.tbPlacaDoVeiculo = new System.Windows.Forms.MaskedTextBox();
            this.lbPesagem = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelDeterminacoes = new System.Windows.Forms.TableLayoutPanel();
            this.tbPercentualGraosBons = new GRBase.components.NumericTextBox();
            this.tbPercentualAmostraLimpa = new GRBase.components.NumericTextBox();
            this.numericTextBox1 = new GRBase.components.NumericTextBox();
            this.tbPercentualSadiosQuebrados = new GRBase.components.NumericTextBox();
            this.tbPercentualArdidosEAvariados = new GRBase.components.NumericTextBox();
            this.tbPercentualAvariados = new GRBase.components.NumericTextBox();
            this.tbPercentualArdidos = new GRBase.components.NumericTextBox();
            this.tbPercentualCarunchados = new GRBase.components.NumericTextBox();
            this.tbPercentualQuebrados = new GRBase.components.NumericTextBox();
            this.tbPercentualImpurezas = new GRBase.components.NumericTextBox();
            this.tbPesoGraosBons = new GRBase.components.NumericTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tbPesoSadiosQuebrados = new GRBase.components.NumericTextBox();
            this.tbPesoArdidosEAvariados = new GRBase.components.NumericTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbPesoAvariados = new GRBase.components.NumericTextBox();
            this.tbPesoArdidos = new GRBase.components.NumericTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbPesoCarunchados = new GRBase.components.NumericTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbPesoAmostraLimpa = new GRBase.components.NumericTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPesoQuebrados = new GRBase.components.NumericTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbPesoImpurezas = new GRBase.components.NumericTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbPesoAmostraSuja = new GRBase.components.NumericTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbPercentualUmidade = new GRBase.components.NumericTextBox();
            this.lbTipo = new System.Windows.Forms.Label();
            this.tbPercentualAmostraSuja = new GRBase.components.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelData = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tbNumeroDaAmostra = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbHora = new System.Windows.Forms.TextBox();
            this.tbData = new GRBase.components.DateTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbNumeroNF = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lookupFornecedor = new GRBase.components.LookupTextBox();
            this.lookupEmpresa = new GRBase.components.LookupTextBox();
            this.panelLayoutExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDados.SuspendLayout();
            this.panelLayoutInterno.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelDeterminacoes.SuspendLayout();
            this.panelData.SuspendLayout();
            this.panelLayoutExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalvar
            // 
            this.btSalvar.Location = new System.Drawing.Point(468, 7);
            this.btSalvar.Margin = new System.Windows.Forms.Padding(3, 7, 0, 3);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(546, 7);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 7, 0, 3);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = System.Drawing.Color.White;
            this.panelDados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.panelLayoutInterno);
            this.panelDados.Location = new System.Drawing.Point(4, 4);
            this.panelDados.Margin = new System.Windows.Forms.Padding(0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new System.Windows.Forms.Padding(10);
            this.panelDados.Size = new System.Drawing.Size(621, 628);
            this.panelDados.TabIndex = 0;
            // 
            // panelLayoutInterno
            // 
            this.panelLayoutInterno.AutoSize = true;
            this.panelLayoutInterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLayoutInterno.ColumnCount = 2;
            this.panelLayoutInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayoutInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayoutInterno.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.panelLayoutInterno.Controls.Add(this.panel1, 1, 3);
            this.panelLayoutInterno.Controls.Add(this.label2, 0, 1);
            this.panelLayoutInterno.Controls.Add(this.panelDeterminacoes, 0, 4);
            this.panelLayoutInterno.Controls.Add(this.label5, 0, 0);
            this.panelLayoutInterno.Controls.Add(this.label4, 0, 3);
            this.panelLayoutInterno.Controls.Add(this.panelData, 1, 0);
            this.panelLayoutInterno.Controls.Add(this.label3, 0, 2);
            this.panelLayoutInterno.Controls.Add(this.lookupFornecedor, 1, 2);
            this.panelLayoutInterno.Controls.Add(this.lookupEmpresa, 1, 1);
            this.panelLayoutInterno.Location = new System.Drawing.Point(10, 10);
            this.panelLayoutInterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelLayoutInterno.Name = "panelLayoutInterno";
            this.panelLayoutInterno.RowCount = 6;
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelLayoutInterno.Size = new System.Drawing.Size(599, 606);
            this.panelLayoutInterno.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.panelLayoutInterno.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.label24);
            this.flowLayoutPanel1.Controls.Add(this.tbObservacoes);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 555);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 20, 0, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(593, 48);
            this.flowLayoutPanel1.TabIndex = 11;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.White;
            this.label24.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(3, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(80, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Observações";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbObservacoes
            // 
            this.tbObservacoes.AcceptsReturn = true;
            this.tbObservacoes.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbObservacoes.Location = new System.Drawing.Point(3, 16);
            this.tbObservacoes.MaxLength = 1000;
            this.tbObservacoes.Multiline = true;
            this.tbObservacoes.Name = "tbObservacoes";
            this.tbObservacoes.Size = new System.Drawing.Size(590, 32);
            this.tbObservacoes.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.lookupPesagem);
            this.panel1.Controls.Add(this.tbPlacaDoVeiculo);
            this.panel1.Controls.Add(this.lbPesagem);
            this.panel1.Location = new System.Drawing.Point(146, 97);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(453, 52);
            this.panel1.TabIndex = 9;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(383, 13);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(60, 11);
            this.label25.TabIndex = 2;
            this.label25.Text = "Placa Veículo";
            // 
            // lookupPesagem
            // 
            this.lookupPesagem.DataSource = null;
            this.lookupPesagem.IsIdVisible = false;
            this.lookupPesagem.IsNullableId = true;
            this.lookupPesagem.Location = new System.Drawing.Point(3, 27);
            this.lookupPesagem.LookupHeight = 198;
            this.lookupPesagem.Name = "lookupPesagem";
            this.lookupPesagem.NextControl = null;
            this.lookupPesagem.SelectedId = null;
            this.lookupPesagem.Size = new System.Drawing.Size(359, 21);
            this.lookupPesagem.TabIndex = 1;
            this.lookupPesagem.DataSourceNeeded += new GRBase.components.LookupTextBox.DataSourceNeededHandler(this.lookupPesagem_DataSourceNeeded);
            // 
            // tbPlacaDoVeiculo
            // 
            this.tbPlacaDoVeiculo.AsciiOnly = true;
            this.tbPlacaDoVeiculo.HidePromptOnLeave = true;
            this.tbPlacaDoVeiculo.Location = new System.Drawing.Point(383, 27);
            this.tbPlacaDoVeiculo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.tbPlacaDoVeiculo.Mask = ">LLL-0A00";
            this.tbPlacaDoVeiculo.Name = "tbPlacaDoVeiculo";
            this.tbPlacaDoVeiculo.PromptChar = ' ';
            this.tbPlacaDoVeiculo.Size = new System.Drawing.Size(65, 21);
            this.tbPlacaDoVeiculo.TabIndex = 3;
            // 
            // lbPesagem
            // 
            this.lbPesagem.AutoSize = true;
            this.lbPesagem.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPesagem.Location = new System.Drawing.Point(3, 13);
            this.lbPesagem.Name = "lbPesagem";
            this.lbPesagem.Size = new System.Drawing.Size(83, 11);
            this.lbPesagem.TabIndex = 0;
            this.lbPesagem.Text = "Ticket de pesagem";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.Location = new System.Drawing.Point(3, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Empresa: *";
            // 
            // panelDeterminacoes
            // 
            this.panelDeterminacoes.AutoSize = true;
            this.panelDeterminacoes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDeterminacoes.ColumnCount = 3;
            this.panelLayoutInterno.SetColumnSpan(this.panelDeterminacoes, 2);
            this.panelDeterminacoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelDeterminacoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelDeterminacoes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelDeterminacoes.Controls.Add(this.tbPercentualGraosBons, 2, 12);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualAmostraLimpa, 2, 6);
            this.panelDeterminacoes.Controls.Add(this.numericTextBox1, 1, 2);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualSadiosQuebrados, 2, 11);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualArdidosEAvariados, 2, 10);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualAvariados, 2, 9);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualArdidos, 2, 8);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualCarunchados, 2, 7);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualQuebrados, 2, 5);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualImpurezas, 2, 4);
            this.panelDeterminacoes.Controls.Add(this.tbPesoGraosBons, 1, 12);
            this.panelDeterminacoes.Controls.Add(this.label19, 0, 12);
            this.panelDeterminacoes.Controls.Add(this.label18, 0, 11);
            this.panelDeterminacoes.Controls.Add(this.tbPesoSadiosQuebrados, 1, 11);
            this.panelDeterminacoes.Controls.Add(this.tbPesoArdidosEAvariados, 1, 10);
            this.panelDeterminacoes.Controls.Add(this.label17, 0, 10);
            this.panelDeterminacoes.Controls.Add(this.label16, 0, 9);
            this.panelDeterminacoes.Controls.Add(this.tbPesoAvariados, 1, 9);
            this.panelDeterminacoes.Controls.Add(this.tbPesoArdidos, 1, 8);
            this.panelDeterminacoes.Controls.Add(this.label15, 0, 8);
            this.panelDeterminacoes.Controls.Add(this.tbPesoCarunchados, 1, 7);
            this.panelDeterminacoes.Controls.Add(this.label14, 0, 7);
            this.panelDeterminacoes.Controls.Add(this.tbPesoAmostraLimpa, 1, 6);
            this.panelDeterminacoes.Controls.Add(this.label13, 0, 6);
            this.panelDeterminacoes.Controls.Add(this.tbPesoQuebrados, 1, 5);
            this.panelDeterminacoes.Controls.Add(this.label12, 0, 5);
            this.panelDeterminacoes.Controls.Add(this.tbPesoImpurezas, 1, 4);
            this.panelDeterminacoes.Controls.Add(this.label11, 0, 4);
            this.panelDeterminacoes.Controls.Add(this.label10, 1, 1);
            this.panelDeterminacoes.Controls.Add(this.label8, 0, 0);
            this.panelDeterminacoes.Controls.Add(this.label7, 0, 3);
            this.panelDeterminacoes.Controls.Add(this.label6, 0, 2);
            this.panelDeterminacoes.Controls.Add(this.tbPesoAmostraSuja, 1, 3);
            this.panelDeterminacoes.Controls.Add(this.label9, 2, 1);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualUmidade, 2, 2);
            this.panelDeterminacoes.Controls.Add(this.lbTipo, 1, 14);
            this.panelDeterminacoes.Controls.Add(this.tbPercentualAmostraSuja, 2, 3);
            this.panelDeterminacoes.Location = new System.Drawing.Point(0, 149);
            this.panelDeterminacoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelDeterminacoes.Name = "panelDeterminacoes";
            this.panelDeterminacoes.RowCount = 15;
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelDeterminacoes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelDeterminacoes.Size = new System.Drawing.Size(599, 386);
            this.panelDeterminacoes.TabIndex = 10;
            // 
            // tbPercentualGraosBons
            // 
            this.tbPercentualGraosBons.AllowedDecimalPlaces = 2;
            this.tbPercentualGraosBons.AllowGroupSeparator = false;
            this.tbPercentualGraosBons.AllowNegative = false;
            this.tbPercentualGraosBons.AllowSpace = false;
            this.tbPercentualGraosBons.CustomFormat = null;
            this.tbPercentualGraosBons.Enabled = false;
            this.tbPercentualGraosBons.Location = new System.Drawing.Point(255, 334);
            this.tbPercentualGraosBons.Name = "tbPercentualGraosBons";
            this.tbPercentualGraosBons.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualGraosBons.TabIndex = 32;
            this.tbPercentualGraosBons.TabStop = false;
            // 
            // tbPercentualAmostraLimpa
            // 
            this.tbPercentualAmostraLimpa.AllowedDecimalPlaces = 2;
            this.tbPercentualAmostraLimpa.AllowGroupSeparator = false;
            this.tbPercentualAmostraLimpa.AllowNegative = false;
            this.tbPercentualAmostraLimpa.AllowSpace = false;
            this.tbPercentualAmostraLimpa.CustomFormat = null;
            this.tbPercentualAmostraLimpa.Enabled = false;
            this.tbPercentualAmostraLimpa.Location = new System.Drawing.Point(255, 172);
            this.tbPercentualAmostraLimpa.Name = "tbPercentualAmostraLimpa";
            this.tbPercentualAmostraLimpa.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualAmostraLimpa.TabIndex = 34;
            this.tbPercentualAmostraLimpa.TabStop = false;
            // 
            // numericTextBox1
            // 
            this.numericTextBox1.AllowedDecimalPlaces = 2;
            this.numericTextBox1.AllowGroupSeparator = false;
            this.numericTextBox1.AllowNegative = false;
            this.numericTextBox1.AllowSpace = false;
            this.numericTextBox1.CustomFormat = null;
            this.numericTextBox1.Enabled = false;
            this.numericTextBox1.Location = new System.Drawing.Point(149, 64);
            this.numericTextBox1.Name = "numericTextBox1";
            this.numericTextBox1.Size = new System.Drawing.Size(100, 21);
            this.numericTextBox1.TabIndex = 5;
            this.numericTextBox1.TabStop = false;
            // 
            // tbPercentualSadiosQuebrados
            // 
            this.tbPercentualSadiosQuebrados.AllowedDecimalPlaces = 2;
            this.tbPercentualSadiosQuebrados.AllowGroupSeparator = false;
            this.tbPercentualSadiosQuebrados.AllowNegative = false;
            this.tbPercentualSadiosQuebrados.AllowSpace = false;
            this.tbPercentualSadiosQuebrados.CustomFormat = null;
            this.tbPercentualSadiosQuebrados.Enabled = false;
            this.tbPercentualSadiosQuebrados.Location = new System.Drawing.Point(255, 307);
            this.tbPercentualSadiosQuebrados.Name = "tbPercentualSadiosQuebrados";
            this.tbPercentualSadiosQuebrados.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualSadiosQuebrados.TabIndex = 29;
            this.tbPercentualSadiosQuebrados.TabStop = false;
            // 
            // tbPercentualArdidosEAvariados
            // 
            this.tbPercentualArdidosEAvariados.AllowedDecimalPlaces = 2;
            this.tbPercentualArdidosEAvariados.AllowGroupSeparator = false;
            this.tbPercentualArdidosEAvariados.AllowNegative = false;
            this.tbPercentualArdidosEAvariados.AllowSpace = false;
            this.tbPercentualArdidosEAvariados.CustomFormat = null;
            this.tbPercentualArdidosEAvariados.Enabled = false;
            this.tbPercentualArdidosEAvariados.Location = new System.Drawing.Point(255, 280);
            this.tbPercentualArdidosEAvariados.Name = "tbPercentualArdidosEAvariados";
            this.tbPercentualArdidosEAvariados.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualArdidosEAvariados.TabIndex = 26;
            this.tbPercentualArdidosEAvariados.TabStop = false;
            // 
            // tbPercentualAvariados
            // 
            this.tbPercentualAvariados.AllowedDecimalPlaces = 2;
            this.tbPercentualAvariados.AllowGroupSeparator = false;
            this.tbPercentualAvariados.AllowNegative = false;
            this.tbPercentualAvariados.AllowSpace = false;
            this.tbPercentualAvariados.CustomFormat = null;
            this.tbPercentualAvariados.Enabled = false;
            this.tbPercentualAvariados.Location = new System.Drawing.Point(255, 253);
            this.tbPercentualAvariados.Name = "tbPercentualAvariados";
            this.tbPercentualAvariados.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualAvariados.TabIndex = 23;
            this.tbPercentualAvariados.TabStop = false;
            // 
            // tbPercentualArdidos
            // 
            this.tbPercentualArdidos.AllowedDecimalPlaces = 2;
            this.tbPercentualArdidos.AllowGroupSeparator = false;
            this.tbPercentualArdidos.AllowNegative = false;
            this.tbPercentualArdidos.AllowSpace = false;
            this.tbPercentualArdidos.CustomFormat = null;
            this.tbPercentualArdidos.Enabled = false;
            this.tbPercentualArdidos.Location = new System.Drawing.Point(255, 226);
            this.tbPercentualArdidos.Name = "tbPercentualArdidos";
            this.tbPercentualArdidos.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualArdidos.TabIndex = 20;
            this.tbPercentualArdidos.TabStop = false;
            // 
            // tbPercentualCarunchados
            // 
            this.tbPercentualCarunchados.AllowedDecimalPlaces = 2;
            this.tbPercentualCarunchados.AllowGroupSeparator = false;
            this.tbPercentualCarunchados.AllowNegative = false;
            this.tbPercentualCarunchados.AllowSpace = false;
            this.tbPercentualCarunchados.CustomFormat = null;
            this.tbPercentualCarunchados.Enabled = false;
            this.tbPercentualCarunchados.Location = new System.Drawing.Point(255, 199);
            this.tbPercentualCarunchados.Name = "tbPercentualCarunchados";
            this.tbPercentualCarunchados.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualCarunchados.TabIndex = 17;
            this.tbPercentualCarunchados.TabStop = false;
            // 
            // tbPercentualQuebrados
            // 
            this.tbPercentualQuebrados.AllowedDecimalPlaces = 2;
            this.tbPercentualQuebrados.AllowGroupSeparator = false;
            this.tbPercentualQuebrados.AllowNegative = false;
            this.tbPercentualQuebrados.AllowSpace = false;
            this.tbPercentualQuebrados.CustomFormat = null;
            this.tbPercentualQuebrados.Enabled = false;
            this.tbPercentualQuebrados.Location = new System.Drawing.Point(255, 145);
            this.tbPercentualQuebrados.Name = "tbPercentualQuebrados";
            this.tbPercentualQuebrados.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualQuebrados.TabIndex = 12;
            this.tbPercentualQuebrados.TabStop = false;
            // 
            // tbPercentualImpurezas
            // 
            this.tbPercentualImpurezas.AllowedDecimalPlaces = 2;
            this.tbPercentualImpurezas.AllowGroupSeparator = false;
            this.tbPercentualImpurezas.AllowNegative = false;
            this.tbPercentualImpurezas.AllowSpace = false;
            this.tbPercentualImpurezas.CustomFormat = null;
            this.tbPercentualImpurezas.Enabled = false;
            this.tbPercentualImpurezas.Location = new System.Drawing.Point(255, 118);
            this.tbPercentualImpurezas.Name = "tbPercentualImpurezas";
            this.tbPercentualImpurezas.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualImpurezas.TabIndex = 9;
            this.tbPercentualImpurezas.TabStop = false;
            // 
            // tbPesoGraosBons
            // 
            this.tbPesoGraosBons.AllowedDecimalPlaces = 2;
            this.tbPesoGraosBons.AllowGroupSeparator = false;
            this.tbPesoGraosBons.AllowNegative = false;
            this.tbPesoGraosBons.AllowSpace = false;
            this.tbPesoGraosBons.CustomFormat = null;
            this.tbPesoGraosBons.Enabled = false;
            this.tbPesoGraosBons.Location = new System.Drawing.Point(149, 334);
            this.tbPesoGraosBons.Name = "tbPesoGraosBons";
            this.tbPesoGraosBons.Size = new System.Drawing.Size(100, 21);
            this.tbPesoGraosBons.TabIndex = 31;
            this.tbPesoGraosBons.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.Location = new System.Drawing.Point(3, 338);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(140, 13);
            this.label19.TabIndex = 30;
            this.label19.Text = "Grãos bons:";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.Location = new System.Drawing.Point(3, 311);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(140, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Grãos sadios quebrados:";
            // 
            // tbPesoSadiosQuebrados
            // 
            this.tbPesoSadiosQuebrados.AllowedDecimalPlaces = 2;
            this.tbPesoSadiosQuebrados.AllowGroupSeparator = false;
            this.tbPesoSadiosQuebrados.AllowNegative = false;
            this.tbPesoSadiosQuebrados.AllowSpace = false;
            this.tbPesoSadiosQuebrados.CustomFormat = null;
            this.tbPesoSadiosQuebrados.Location = new System.Drawing.Point(149, 307);
            this.tbPesoSadiosQuebrados.Name = "tbPesoSadiosQuebrados";
            this.tbPesoSadiosQuebrados.Size = new System.Drawing.Size(100, 21);
            this.tbPesoSadiosQuebrados.TabIndex = 28;
            this.tbPesoSadiosQuebrados.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // tbPesoArdidosEAvariados
            // 
            this.tbPesoArdidosEAvariados.AllowedDecimalPlaces = 2;
            this.tbPesoArdidosEAvariados.AllowGroupSeparator = false;
            this.tbPesoArdidosEAvariados.AllowNegative = false;
            this.tbPesoArdidosEAvariados.AllowSpace = false;
            this.tbPesoArdidosEAvariados.CustomFormat = null;
            this.tbPesoArdidosEAvariados.Enabled = false;
            this.tbPesoArdidosEAvariados.Location = new System.Drawing.Point(149, 280);
            this.tbPesoArdidosEAvariados.Name = "tbPesoArdidosEAvariados";
            this.tbPesoArdidosEAvariados.Size = new System.Drawing.Size(100, 21);
            this.tbPesoArdidosEAvariados.TabIndex = 25;
            this.tbPesoArdidosEAvariados.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.Location = new System.Drawing.Point(3, 284);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(140, 13);
            this.label17.TabIndex = 24;
            this.label17.Text = "Grãos ardidos + avariados:";
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.Location = new System.Drawing.Point(3, 257);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(140, 13);
            this.label16.TabIndex = 21;
            this.label16.Text = "Grãos avariados:";
            // 
            // tbPesoAvariados
            // 
            this.tbPesoAvariados.AllowedDecimalPlaces = 2;
            this.tbPesoAvariados.AllowGroupSeparator = false;
            this.tbPesoAvariados.AllowNegative = false;
            this.tbPesoAvariados.AllowSpace = false;
            this.tbPesoAvariados.CustomFormat = null;
            this.tbPesoAvariados.Location = new System.Drawing.Point(149, 253);
            this.tbPesoAvariados.Name = "tbPesoAvariados";
            this.tbPesoAvariados.Size = new System.Drawing.Size(100, 21);
            this.tbPesoAvariados.TabIndex = 22;
            this.tbPesoAvariados.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // tbPesoArdidos
            // 
            this.tbPesoArdidos.AllowedDecimalPlaces = 2;
            this.tbPesoArdidos.AllowGroupSeparator = false;
            this.tbPesoArdidos.AllowNegative = false;
            this.tbPesoArdidos.AllowSpace = false;
            this.tbPesoArdidos.CustomFormat = null;
            this.tbPesoArdidos.Location = new System.Drawing.Point(149, 226);
            this.tbPesoArdidos.Name = "tbPesoArdidos";
            this.tbPesoArdidos.Size = new System.Drawing.Size(100, 21);
            this.tbPesoArdidos.TabIndex = 19;
            this.tbPesoArdidos.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.Location = new System.Drawing.Point(3, 230);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(140, 13);
            this.label15.TabIndex = 18;
            this.label15.Text = "Grãos ardidos:";
            // 
            // tbPesoCarunchados
            // 
            this.tbPesoCarunchados.AllowedDecimalPlaces = 2;
            this.tbPesoCarunchados.AllowGroupSeparator = false;
            this.tbPesoCarunchados.AllowNegative = false;
            this.tbPesoCarunchados.AllowSpace = false;
            this.tbPesoCarunchados.CustomFormat = null;
            this.tbPesoCarunchados.Location = new System.Drawing.Point(149, 199);
            this.tbPesoCarunchados.Name = "tbPesoCarunchados";
            this.tbPesoCarunchados.Size = new System.Drawing.Size(100, 21);
            this.tbPesoCarunchados.TabIndex = 16;
            this.tbPesoCarunchados.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.Location = new System.Drawing.Point(3, 203);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(140, 13);
            this.label14.TabIndex = 15;
            this.label14.Text = "Grãos carunchados:";
            // 
            // tbPesoAmostraLimpa
            // 
            this.tbPesoAmostraLimpa.AllowedDecimalPlaces = 2;
            this.tbPesoAmostraLimpa.AllowGroupSeparator = false;
            this.tbPesoAmostraLimpa.AllowNegative = false;
            this.tbPesoAmostraLimpa.AllowSpace = false;
            this.tbPesoAmostraLimpa.CustomFormat = null;
            this.tbPesoAmostraLimpa.Enabled = false;
            this.tbPesoAmostraLimpa.Location = new System.Drawing.Point(149, 172);
            this.tbPesoAmostraLimpa.Name = "tbPesoAmostraLimpa";
            this.tbPesoAmostraLimpa.Size = new System.Drawing.Size(100, 21);
            this.tbPesoAmostraLimpa.TabIndex = 14;
            this.tbPesoAmostraLimpa.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.Location = new System.Drawing.Point(3, 176);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(140, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "Amostra limpa:";
            // 
            // tbPesoQuebrados
            // 
            this.tbPesoQuebrados.AllowedDecimalPlaces = 2;
            this.tbPesoQuebrados.AllowGroupSeparator = false;
            this.tbPesoQuebrados.AllowNegative = false;
            this.tbPesoQuebrados.AllowSpace = false;
            this.tbPesoQuebrados.CustomFormat = null;
            this.tbPesoQuebrados.Location = new System.Drawing.Point(149, 145);
            this.tbPesoQuebrados.Name = "tbPesoQuebrados";
            this.tbPesoQuebrados.Size = new System.Drawing.Size(100, 21);
            this.tbPesoQuebrados.TabIndex = 11;
            this.tbPesoQuebrados.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.Location = new System.Drawing.Point(3, 149);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(140, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "Grãos quebrados:";
            // 
            // tbPesoImpurezas
            // 
            this.tbPesoImpurezas.AllowedDecimalPlaces = 2;
            this.tbPesoImpurezas.AllowGroupSeparator = false;
            this.tbPesoImpurezas.AllowNegative = false;
            this.tbPesoImpurezas.AllowSpace = false;
            this.tbPesoImpurezas.CustomFormat = null;
            this.tbPesoImpurezas.Location = new System.Drawing.Point(149, 118);
            this.tbPesoImpurezas.Name = "tbPesoImpurezas";
            this.tbPesoImpurezas.Size = new System.Drawing.Size(100, 21);
            this.tbPesoImpurezas.TabIndex = 8;
            this.tbPesoImpurezas.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.Location = new System.Drawing.Point(3, 122);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(140, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Impurezas:";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(149, 48);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "gramas";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDeterminacoes.SetColumnSpan(this.label8, 3);
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(3, 20);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 20, 3, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(593, 18);
            this.label8.TabIndex = 0;
            this.label8.Text = "Determinações";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.Location = new System.Drawing.Point(3, 95);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(140, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Amostra de trabalho: *";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.Location = new System.Drawing.Point(3, 68);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(140, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Umidade (%):";
            // 
            // tbPesoAmostraSuja
            // 
            this.tbPesoAmostraSuja.AllowedDecimalPlaces = 2;
            this.tbPesoAmostraSuja.AllowGroupSeparator = false;
            this.tbPesoAmostraSuja.AllowNegative = false;
            this.tbPesoAmostraSuja.AllowSpace = false;
            this.tbPesoAmostraSuja.CustomFormat = null;
            this.tbPesoAmostraSuja.Location = new System.Drawing.Point(149, 91);
            this.tbPesoAmostraSuja.Name = "tbPesoAmostraSuja";
            this.tbPesoAmostraSuja.Size = new System.Drawing.Size(100, 21);
            this.tbPesoAmostraSuja.TabIndex = 6;
            this.tbPesoAmostraSuja.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(255, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "%";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbPercentualUmidade
            // 
            this.tbPercentualUmidade.AllowedDecimalPlaces = 2;
            this.tbPercentualUmidade.AllowGroupSeparator = false;
            this.tbPercentualUmidade.AllowNegative = false;
            this.tbPercentualUmidade.AllowSpace = false;
            this.tbPercentualUmidade.CustomFormat = null;
            this.tbPercentualUmidade.Location = new System.Drawing.Point(255, 64);
            this.tbPercentualUmidade.Name = "tbPercentualUmidade";
            this.tbPercentualUmidade.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualUmidade.TabIndex = 4;
            this.tbPercentualUmidade.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // lbTipo
            // 
            this.lbTipo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelDeterminacoes.SetColumnSpan(this.lbTipo, 2);
            this.lbTipo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTipo.Location = new System.Drawing.Point(149, 368);
            this.lbTipo.Margin = new System.Windows.Forms.Padding(3, 10, 3, 2);
            this.lbTipo.Name = "lbTipo";
            this.lbTipo.Size = new System.Drawing.Size(206, 16);
            this.lbTipo.TabIndex = 32;
            this.lbTipo.Text = "lbTipo";
            this.lbTipo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbPercentualAmostraSuja
            // 
            this.tbPercentualAmostraSuja.AllowedDecimalPlaces = 2;
            this.tbPercentualAmostraSuja.AllowGroupSeparator = false;
            this.tbPercentualAmostraSuja.AllowNegative = false;
            this.tbPercentualAmostraSuja.AllowSpace = false;
            this.tbPercentualAmostraSuja.CustomFormat = null;
            this.tbPercentualAmostraSuja.Enabled = false;
            this.tbPercentualAmostraSuja.Location = new System.Drawing.Point(255, 91);
            this.tbPercentualAmostraSuja.Name = "tbPercentualAmostraSuja";
            this.tbPercentualAmostraSuja.Size = new System.Drawing.Size(100, 21);
            this.tbPercentualAmostraSuja.TabIndex = 33;
            this.tbPercentualAmostraSuja.TabStop = false;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.Location = new System.Drawing.Point(3, 23);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 16, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Amostra:";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.Location = new System.Drawing.Point(3, 129);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 26, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Pesagem / Placa:";
            // 
            // panelData
            // 
            this.panelData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelData.Controls.Add(this.label21);
            this.panelData.Controls.Add(this.label22);
            this.panelData.Controls.Add(this.tbNumeroDaAmostra);
            this.panelData.Controls.Add(this.label20);
            this.panelData.Controls.Add(this.tbHora);
            this.panelData.Controls.Add(this.tbData);
            this.panelData.Controls.Add(this.label1);
            this.panelData.Controls.Add(this.tbNumeroNF);
            this.panelData.Location = new System.Drawing.Point(146, 0);
            this.panelData.Margin = new System.Windows.Forms.Padding(0);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(453, 43);
            this.panelData.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(111, 6);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(34, 11);
            this.label21.TabIndex = 2;
            this.label21.Text = "Hora *";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(3, 6);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 11);
            this.label22.TabIndex = 0;
            this.label22.Text = "Data *";
            // 
            // tbNumeroDaAmostra
            // 
            this.tbNumeroDaAmostra.Location = new System.Drawing.Point(193, 19);
            this.tbNumeroDaAmostra.MaxLength = 20;
            this.tbNumeroDaAmostra.Name = "tbNumeroDaAmostra";
            this.tbNumeroDaAmostra.Size = new System.Drawing.Size(95, 21);
            this.tbNumeroDaAmostra.TabIndex = 5;
            this.tbNumeroDaAmostra.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(339, 5);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 11);
            this.label20.TabIndex = 6;
            this.label20.Text = "Número da NF";
            // 
            // tbHora
            // 
            this.tbHora.Location = new System.Drawing.Point(113, 19);
            this.tbHora.MaxLength = 5;
            this.tbHora.Name = "tbHora";
            this.tbHora.Size = new System.Drawing.Size(45, 21);
            this.tbHora.TabIndex = 3;
            // 
            // tbData
            // 
            this.tbData.Location = new System.Drawing.Point(3, 19);
            this.tbData.Name = "tbData";
            this.tbData.Size = new System.Drawing.Size(104, 21);
            this.tbData.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(193, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 11);
            this.label1.TabIndex = 4;
            this.label1.Text = "Número da amostra";
            // 
            // tbNumeroNF
            // 
            this.tbNumeroNF.Location = new System.Drawing.Point(339, 20);
            this.tbNumeroNF.MaxLength = 20;
            this.tbNumeroNF.Name = "tbNumeroNF";
            this.tbNumeroNF.Size = new System.Drawing.Size(110, 21);
            this.tbNumeroNF.TabIndex = 7;
            this.tbNumeroNF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.Location = new System.Drawing.Point(3, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Fornecedor: ";
            // 
            // lookupFornecedor
            // 
            this.lookupFornecedor.DataSource = null;
            this.lookupFornecedor.IsIdVisible = false;
            this.lookupFornecedor.IsNullableId = true;
            this.lookupFornecedor.Location = new System.Drawing.Point(149, 73);
            this.lookupFornecedor.LookupHeight = 198;
            this.lookupFornecedor.Name = "lookupFornecedor";
            this.lookupFornecedor.NextControl = null;
            this.lookupFornecedor.SelectedId = null;
            this.lookupFornecedor.Size = new System.Drawing.Size(447, 21);
            this.lookupFornecedor.TabIndex = 5;
            this.lookupFornecedor.DataSourceNeeded += new GRBase.components.LookupTextBox.DataSourceNeededHandler(this.lookupFornecedor_DataSourceNeeded);
            // 
            // lookupEmpresa
            // 
            this.lookupEmpresa.DataSource = null;
            this.lookupEmpresa.IsIdVisible = false;
            this.lookupEmpresa.IsNullableId = false;
            this.lookupEmpresa.Location = new System.Drawing.Point(149, 46);
            this.lookupEmpresa.LookupHeight = 198;
            this.lookupEmpresa.Name = "lookupEmpresa";
            this.lookupEmpresa.NextControl = null;
            this.lookupEmpresa.SelectedId = null;
            this.lookupEmpresa.Size = new System.Drawing.Size(447, 21);
            this.lookupEmpresa.TabIndex = 3;
            this.lookupEmpresa.DataSourceNeeded += new GRBase.components.LookupTextBox.DataSourceNeededHandler(this.lookupEmpresa_DataSourceNeeded);
            // 
            // panelLayoutExterno
            // 
            this.panelLayoutExterno.AutoSize = true;
            this.panelLayoutExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLayoutExterno.ColumnCount = 1;
            this.panelLayoutExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLayoutExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelLayoutExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelLayoutExterno.Location = new System.Drawing.Point(0, 0);
            this.panelLayoutExterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelLayoutExterno.Name = "panelLayoutExterno";
            this.panelLayoutExterno.Padding = new System.Windows.Forms.Padding(4);
            this.panelLayoutExterno.RowCount = 2;
            this.panelLayoutExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLayoutExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.panelLayoutExterno.Size = new System.Drawing.Size(629, 669);
            this.panelLayoutExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Location = new System.Drawing.Point(4, 632);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(621, 33);
            this.panelBotoes.TabIndex = 1;
            // 
            // AnaliseDeMilhoView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(630, 671);
            this.Controls.Add(this.panelLayoutExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnaliseDeMilhoView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "221 - Análise de qualidade de milho";
            this.Load += new System.EventHandler(this.AnaliseDeMilhoView_Load);
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelLayoutInterno.ResumeLayout(false);
            this.panelLayoutInterno.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelDeterminacoes.ResumeLayout(false);
            this.panelDeterminacoes.PerformLayout();
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            this.panelLayoutExterno.ResumeLayout(false);
            this.panelLayoutExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.TableLayoutPanel panelLayoutInterno;
        private GRBase.components.LookupTextBox lookupFornecedor;
        private System.Windows.Forms.Label label3;
        private GRBase.components.LookupTextBox lookupEmpresa;
        private System.Windows.Forms.TableLayoutPanel panelLayoutExterno;
        private System.Windows.Forms.FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox tbPlacaDoVeiculo;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tbHora;
        private GRBase.components.DateTextBox tbData;
        private System.Windows.Forms.Label label5;        
        private System.Windows.Forms.Label lbPesagem;        
        private GRBase.components.LookupTextBox lookupPesagem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbNumeroDaAmostra;
        private System.Windows.Forms.Label label6;
        private GRBase.components.NumericTextBox tbPercentualUmidade;
        private GRBase.components.NumericTextBox tbPesoAmostraSuja;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel panelDeterminacoes;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private GRBase.components.NumericTextBox tbPesoArdidosEAvariados;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private GRBase.components.NumericTextBox tbPesoAvariados;
        private GRBase.components.NumericTextBox tbPesoArdidos;
        private System.Windows.Forms.Label label15;
        private GRBase.components.NumericTextBox tbPesoCarunchados;
        private System.Windows.Forms.Label label14;
        private GRBase.components.NumericTextBox tbPesoAmostraLimpa;
        private System.Windows.Forms.Label label13;
        private GRBase.components.NumericTextBox tbPesoQuebrados;
        private System.Windows.Forms.Label label12;
        private GRBase.components.NumericTextBox tbPesoImpurezas;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label18;
        private GRBase.components.NumericTextBox tbPesoSadiosQuebrados;        
        private GRBase.components.NumericTextBox tbPesoGraosBons;
        private System.Windows.Forms.Label label19;
        private GRBase.components.NumericTextBox tbPercentualGraosBons;
        private GRBase.components.NumericTextBox tbPercentualSadiosQuebrados;
        private GRBase.components.NumericTextBox tbPercentualArdidosEAvariados;
        private GRBase.components.NumericTextBox tbPercentualAvariados;
        private GRBase.components.NumericTextBox tbPercentualArdidos;
        private GRBase.components.NumericTextBox tbPercentualCarunchados;
        private GRBase.components.NumericTextBox tbPercentualQuebrados;
        private GRBase.components.NumericTextBox tbPercentualImpurezas;
        private System.Windows.Forms.TextBox tbNumeroNF;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lbTipo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbObservacoes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label25;
        private GRBase.components.NumericTextBox numericTextBox1;
        private GRBase.components.NumericTextBox tbPercentualAmostraLimpa;
        private GRBase.components.NumericTextBox tbPercentualAmostraSuja;
    }
}
