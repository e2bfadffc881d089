/*
 * Edits a feed shipment in a fixed-size WinForms modal dialog. The constructor lays out the
 * controls and creates the view model around this form and the given shipment. On Load, the combos
 * and the weighing lookup are filled from the view model and then bound to it: header labels
 * display only, and editable fields write back as they change. Save hands the work to the view
 * model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using ValdaRio.ViewModels;
using GRBase;
using GRBase.components;
using GRBase.generico;
using Presentation.Infra.Lookup;

namespace ValdaRio.Views
{
    public class EmbarqueDeRacaoView : GenericFormModal
    {
        // Campos
        private readonly EmbarqueDeRacaoViewModel viewModel;

        private System.ComponentModel.IContainer components;
        private Button btCancelar;
        private Button btSalvar;
        private Label label3;
        private Label lbGranja;
        private Label label2;
        private Label lbIdOrdem;
        private Label label5;
        private Label label6;
        private Label lbDataEmissao;
        private Label label23;
        private ComboBox cbMotoristas;
        private Label label24;
        private ComboBox cbPlacaDoVeiculo;
        private TableLayoutPanel panelLayoutExterno;
        private FlowLayoutPanel panelBotoes;
        private TableLayoutPanel panelLayoutInterno;
        private Label lbTicketPesagem;
        private DateTextBox tbDataEmbarque;
        private LookupTextBox lookupPesagem;
        private Panel panelDados;
        private Label lbQuantidadeTotal;
        private Label label1;

        // Construtor
        public EmbarqueDeRacaoView(EmbarqueDeRacaoDTO embarque)
        {
            InitializeComponent();
            viewModel = new EmbarqueDeRacaoViewModel(this, embarque);
        }

        // Override dos eventos do GenericForm
        public override void AtribuiDataSources()
        {
            // Items are added as objects and shown by their Caption; the Text binding below tracks
            // that shown text, not the Id.
            cbMotoristas.Items.AddRange(viewModel.Motoristas.ToArray());
            cbPlacaDoVeiculo.Items.AddRange(viewModel.PlacasDeVeiculos.ToArray());
            lookupPesagem.DataSource = viewModel.Pesagens;            
        }

        public override void AtribuiDataBindings()
        {
            lbIdOrdem.DataBindings.Add("Text", viewModel, "IdOrdem", true, DataSourceUpdateMode.Never);
            lbGranja.DataBindings.Add("Text", viewModel, "NomeDaGranja", true, DataSourceUpdateMode.Never);
            // Formatting is enabled, so the format strings apply: "#,##0.00" shows a total of
            // 1234.5 as 1,234.50, with separators from the current culture.
            lbDataEmissao.DataBindings.Add("Text", viewModel, "DataDeEmissao", true, DataSourceUpdateMode.Never, null, "dd/MM/yyyy");

            // Quantidade de ração total.
            lbQuantidadeTotal.DataBindings.Add(
                "Text", viewModel, "QuantidadeTotal", true, DataSourceUpdateMode.Never, null, "#,##0.00");

            // Data de embarque
            tbDataEmbarque.TextBox.DataBindings.Add("Text", viewModel, "DataDeEmbarque", true, DataSourceUpdateMode.OnPropertyChanged, null, "dd/MM/yyyy");

            // Motorista
            cbMotoristas.DataBindings.Add("Text", viewModel, "NomeDoMotorista", true, DataSourceUpdateMode.OnPropertyChanged);

            // PlacaDoVeiculo
            cbPlacaDoVeiculo.DataBindings.Add("Text", viewModel, "PlacaDoVeiculo", true, DataSourceUpdateMode.OnPropertyChanged);

            // Pesagem
            lookupPesagem.DataBindings.Add("SelectedId", viewModel, "IdPesagem", true, DataSourceUpdateMode.OnPropertyChanged);
            // This overload turns formatting off and keeps the default update mode, so the
            // lookup's text is written back on validation, not on each change.
            lookupPesagem.TextBox.DataBindings.Add("Text", viewModel, "DescricaoDaPesagem");
        }

        private void view_Load(object sender, EventArgs e)
        {
            // Data sources are filled before bindings, so the combos and the lookup already hold
            // their items when the bindings push the view model's current values in.
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // btSalvar has no DialogResult, so clicking it does not close the dialog by itself;
            // Enter triggers it as the AcceptButton, while Esc or Cancelar closes the dialog with
            // DialogResult.Cancel.
            viewModel.Salva();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbPlacaDoVeiculo = new ComboBox();
            this.label23 = new Label();
            this.cbMotoristas = new ComboBox();
            this.label24 = new Label();
            this.label6 = new Label();
            this.lbDataEmissao = new Label();
            this.label3 = new Label();
            this.lbGranja = new Label();
            this.label2 = new Label();
            this.lbIdOrdem = new Label();
            this.label5 = new Label();
            this.btCancelar = new Button();
            this.btSalvar = new Button();
            this.panelLayoutExterno = new TableLayoutPanel();
            this.panelBotoes = new FlowLayoutPanel();
            this.panelDados = new Panel();
            this.panelLayoutInterno = new TableLayoutPanel();
            this.lbQuantidadeTotal = new Label();
            this.label1 = new Label();
            this.lbTicketPesagem = new Label();
            this.tbDataEmbarque = new DateTextBox();
            this.lookupPesagem = new LookupTextBox();
            this.panelLayoutExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.panelLayoutInterno.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbPlacaDoVeiculo
            // 
            this.cbPlacaDoVeiculo.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbPlacaDoVeiculo.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbPlacaDoVeiculo.DisplayMember = "Caption";
            this.cbPlacaDoVeiculo.FormattingEnabled = true;
            this.cbPlacaDoVeiculo.Location = new Point(109, 192);
            this.cbPlacaDoVeiculo.Name = "cbPlacaDoVeiculo";
            this.cbPlacaDoVeiculo.Size = new Size(86, 21);
            this.cbPlacaDoVeiculo.TabIndex = 15;
            this.cbPlacaDoVeiculo.ValueMember = "Id";
            // 
            // label23
            // 
            this.label23.Anchor = AnchorStyles.Left;
            this.label23.AutoSize = true;
            this.label23.ForeColor = Color.Black;
            this.label23.Location = new Point(3, 196);
            this.label23.Name = "label23";
            this.label23.Size = new Size(87, 13);
            this.label23.TabIndex = 14;
            this.label23.Text = "Placa do veículo:";
            // 
            // cbMotoristas
            // 
            this.cbMotoristas.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbMotoristas.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbMotoristas.DisplayMember = "Caption";
            this.cbMotoristas.FormattingEnabled = true;
            this.cbMotoristas.Location = new Point(109, 165);
            this.cbMotoristas.Margin = new Padding(3, 3, 1, 3);
            this.cbMotoristas.Name = "cbMotoristas";
            this.cbMotoristas.Size = new Size(414, 21);
            this.cbMotoristas.TabIndex = 13;
            this.cbMotoristas.ValueMember = "Id";
            // 
            // label24
            // 
            this.label24.Anchor = AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.ForeColor = Color.Black;
            this.label24.Location = new Point(3, 169);
            this.label24.Name = "label24";
            this.label24.Size = new Size(56, 13);
            this.label24.TabIndex = 12;
            this.label24.Text = "Motorista:";
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(3, 142);
            this.label6.Name = "label6";
            this.label6.Size = new Size(91, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Data embarque:*";
            // 
            // lbDataEmissao
            // 
            this.lbDataEmissao.Anchor = AnchorStyles.Left;
            this.lbDataEmissao.AutoSize = true;
            this.lbDataEmissao.Location = new Point(109, 61);
            this.lbDataEmissao.Margin = new Padding(3, 7, 3, 7);
            this.lbDataEmissao.Name = "lbDataEmissao";
            this.lbDataEmissao.Size = new Size(76, 13);
            this.lbDataEmissao.TabIndex = 5;
            this.lbDataEmissao.Text = "lbDataEmissao";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(3, 61);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Data emissão:";
            // 
            // lbGranja
            // 
            this.lbGranja.Anchor = AnchorStyles.Left;
            this.lbGranja.AutoSize = true;
            this.lbGranja.Location = new Point(109, 34);
            this.lbGranja.Margin = new Padding(3, 7, 3, 7);
            this.lbGranja.Name = "lbGranja";
            this.lbGranja.Size = new Size(47, 13);
            this.lbGranja.TabIndex = 3;
            this.lbGranja.Text = "lbGranja";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(3, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(43, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Granja:";
            // 
            // lbIdOrdem
            // 
            this.lbIdOrdem.Anchor = AnchorStyles.Left;
            this.lbIdOrdem.AutoSize = true;
            this.lbIdOrdem.Location = new Point(109, 7);
            this.lbIdOrdem.Margin = new Padding(3, 7, 3, 7);
            this.lbIdOrdem.Name = "lbIdOrdem";
            this.lbIdOrdem.Size = new Size(57, 13);
            this.lbIdOrdem.TabIndex = 1;
            this.lbIdOrdem.Text = "lbIdOrdem";
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(3, 7);
            this.label5.Name = "label5";
            this.label5.Size = new Size(43, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Ordem:";
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = AnchorStyles.Left;
            this.btCancelar.AutoSize = true;
            this.btCancelar.DialogResult = DialogResult.Cancel;
            this.btCancelar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btCancelar.Location = new Point(471, 10);
            this.btCancelar.Margin = new Padding(0, 10, 3, 3);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.Anchor = AnchorStyles.Left;
            this.btSalvar.AutoSize = true;
            this.btSalvar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btSalvar.Location = new Point(390, 10);
            this.btSalvar.Margin = new Padding(3, 10, 3, 3);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "&Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new EventHandler(this.btSalvar_Click);
            // 
            // panelLayoutExterno
            // 
            this.panelLayoutExterno.AutoSize = true;
            this.panelLayoutExterno.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelLayoutExterno.ColumnCount = 1;
            this.panelLayoutExterno.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelLayoutExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelLayoutExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelLayoutExterno.Location = new Point(6, 6);
            this.panelLayoutExterno.Margin = new Padding(0);
            this.panelLayoutExterno.Name = "panelLayoutExterno";
            this.panelLayoutExterno.RowCount = 2;
            this.panelLayoutExterno.RowStyles.Add(new RowStyle());
            this.panelLayoutExterno.RowStyles.Add(new RowStyle());
            this.panelLayoutExterno.Size = new Size(546, 281);
            this.panelLayoutExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Location = new Point(0, 238);
            this.panelBotoes.Margin = new Padding(0);
            this.panelBotoes.MinimumSize = new Size(0, 43);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.RightToLeft = RightToLeft.Yes;
            this.panelBotoes.Size = new Size(546, 43);
            this.panelBotoes.TabIndex = 1;
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = Color.White;
            this.panelDados.BorderStyle = BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.panelLayoutInterno);
            this.panelDados.Location = new Point(0, 0);
            this.panelDados.Margin = new Padding(0);
            this.panelDados.MinimumSize = new Size(520, 109);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new Padding(10);
            this.panelDados.Size = new Size(546, 238);
            this.panelDados.TabIndex = 0;
            // 
            // panelLayoutInterno
            // 
            this.panelLayoutInterno.AutoSize = true;
            this.panelLayoutInterno.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelLayoutInterno.BackColor = Color.White;
            this.panelLayoutInterno.ColumnCount = 2;
            this.panelLayoutInterno.ColumnStyles.Add(new ColumnStyle());
            this.panelLayoutInterno.ColumnStyles.Add(new ColumnStyle());
            this.panelLayoutInterno.Controls.Add(this.lbQuantidadeTotal, 1, 3);
            this.panelLayoutInterno.Controls.Add(this.label1, 0, 3);
            this.panelLayoutInterno.Controls.Add(this.label5, 0, 0);
            this.panelLayoutInterno.Controls.Add(this.lbDataEmissao, 1, 2);
            this.panelLayoutInterno.Controls.Add(this.label2, 0, 1);
            this.panelLayoutInterno.Controls.Add(this.lbGranja, 1, 1);
            this.panelLayoutInterno.Controls.Add(this.label3, 0, 2);
            this.panelLayoutInterno.Controls.Add(this.lbIdOrdem, 1, 0);
            this.panelLayoutInterno.Controls.Add(this.cbPlacaDoVeiculo, 1, 7);
            this.panelLayoutInterno.Controls.Add(this.cbMotoristas, 1, 6);
            this.panelLayoutInterno.Controls.Add(this.label23, 0, 7);
            this.panelLayoutInterno.Controls.Add(this.label24, 0, 6);
            this.panelLayoutInterno.Controls.Add(this.label6, 0, 5);
            this.panelLayoutInterno.Controls.Add(this.lbTicketPesagem, 0, 4);
            this.panelLayoutInterno.Controls.Add(this.tbDataEmbarque, 1, 5);
            this.panelLayoutInterno.Controls.Add(this.lookupPesagem, 1, 4);
            this.panelLayoutInterno.Location = new Point(10, 10);
            this.panelLayoutInterno.Margin = new Padding(0);
            this.panelLayoutInterno.Name = "panelLayoutInterno";
            this.panelLayoutInterno.RowCount = 8;
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new RowStyle());
            this.panelLayoutInterno.Size = new Size(524, 216);
            this.panelLayoutInterno.TabIndex = 0;
            // 
            // lbQuantidadeTotal
            // 
            this.lbQuantidadeTotal.Anchor = AnchorStyles.Left;
            this.lbQuantidadeTotal.AutoSize = true;
            this.lbQuantidadeTotal.Location = new Point(109, 88);
            this.lbQuantidadeTotal.Margin = new Padding(3, 7, 3, 7);
            this.lbQuantidadeTotal.Name = "lbQuantidadeTotal";
            this.lbQuantidadeTotal.Size = new Size(95, 13);
            this.lbQuantidadeTotal.TabIndex = 7;
            this.lbQuantidadeTotal.Text = "lbQuantidadeTotal";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(3, 88);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Quantidade (Kg):";
            // 
            // lbTicketPesagem
            // 
            this.lbTicketPesagem.Anchor = AnchorStyles.Left;
            this.lbTicketPesagem.AutoSize = true;
            this.lbTicketPesagem.ForeColor = Color.Black;
            this.lbTicketPesagem.Location = new Point(3, 115);
            this.lbTicketPesagem.Name = "lbTicketPesagem";
            this.lbTicketPesagem.Size = new Size(100, 13);
            this.lbTicketPesagem.TabIndex = 8;
            this.lbTicketPesagem.Text = "Ticket de pesagem:";
            // 
            // tbDataEmbarque
            // 
            this.tbDataEmbarque.Location = new Point(109, 138);
            this.tbDataEmbarque.Name = "tbDataEmbarque";
            this.tbDataEmbarque.Size = new Size(104, 21);
            this.tbDataEmbarque.TabIndex = 11;
            // 
            // lookupPesagem
            // 
            this.lookupPesagem.DataSource = null;
            this.lookupPesagem.IsIdVisible = false;
            this.lookupPesagem.IsNullableId = true;
            this.lookupPesagem.Location = new Point(109, 111);
            this.lookupPesagem.LookupHeight = 116;
            this.lookupPesagem.Margin = new Padding(3, 3, 1, 3);
            this.lookupPesagem.Name = "lookupPesagem";
            this.lookupPesagem.NextControl = null;
            this.lookupPesagem.SelectedId = null;
            this.lookupPesagem.Size = new Size(414, 21);
            this.lookupPesagem.TabIndex = 9;
            // 
            // EmbarqueDeRacaoView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(556, 294);
            this.Controls.Add(this.panelLayoutExterno);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmbarqueDeRacaoView";
            this.Padding = new Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "071 - Registro de embarque";
            this.Load += new EventHandler(this.view_Load);
            this.panelLayoutExterno.ResumeLayout(false);
            this.panelLayoutExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelBotoes.PerformLayout();
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelLayoutInterno.ResumeLayout(false);
            this.panelLayoutInterno.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
