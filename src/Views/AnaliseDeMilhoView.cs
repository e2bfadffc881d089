/*
 * Edits one analysis record in a modal form by binding every control to an AnaliseDeMilhoViewModel
 * built from the given DTO. The constructor builds the controls and then the view model, passing
 * in this form so the view model can work with it through IAnaliseDeMilhoView. On Load the
 * bindings are attached, the date picker is hooked, and in consulta mode the form becomes
 * read-only. Saving and the lists shown in the three lookups all come from the view model. Blank
 * numeric boxes are turned into zero when they are left.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;

namespace ValdaRio.Views {
    public partial class AnaliseDeMilhoView : GenericFormModal, IAnaliseDeMilhoView {
        /// <summary>
        /// The only link between the controls and the data; every binding, lookup list and save
        /// call goes through this instance.
        /// </summary>
        private readonly AnaliseDeMilhoViewModel viewModel;

        /// <summary>
        /// When isModoConsulta is true, the form opens for viewing only; Load applies that mode
        /// after the bindings are attached.
        /// </summary>
        public AnaliseDeMilhoView(AnaliseDeMilhoDTO analise, bool isModoConsulta) {
            InitializeComponent();
            // Created after InitializeComponent, but bindings are not attached here; that waits
            // for Load.
            this.viewModel = new AnaliseDeMilhoViewModel(this, analise, isModoConsulta);
        }

        /// <summary>
        /// Must run once only: WinForms allows one binding per control property, so a second call
        /// would throw on the first Add. Date and hour push their values only when the box is
        /// validated. The other editable fields push on every change.
        /// </summary>
        public override void AtribuiDataBindings() {
            this.tbData.TextBox.DataBindings.Add("Text", this.viewModel,
                                                  "Data", true, DataSourceUpdateMode.OnValidation);

            this.tbHora.DataBindings.Add("Text", this.viewModel,
                                                  "Hora", true, DataSourceUpdateMode.OnValidation);

            this.tbNumeroDaAmostra.DataBindings.Add("Text", this.viewModel, "NumeroDaAmostra",
                                                  true, DataSourceUpdateMode.OnPropertyChanged);

            this.tbNumeroNF.DataBindings.Add("Text", this.viewModel, "NumeroNotaFiscal",
                                                  true, DataSourceUpdateMode.OnPropertyChanged);

            // The selected id is bound two-way, and the text box beside it shows the matching
            // name. Those name bindings use the short overload, so formatting is off and the
            // default update mode applies.
            this.lookupEmpresa.DataBindings.Add("SelectedId", this.viewModel, "IdEmpresa",
                                                  true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookupEmpresa.TextBox.DataBindings.Add("Text", this.viewModel, "NomeDaEmpresa");

            this.tbPlacaDoVeiculo.DataBindings.Add("Text", this.viewModel, "PlacaDoVeiculo",
                                                  true, DataSourceUpdateMode.OnPropertyChanged);

            this.lookupFornecedor.DataBindings.Add("SelectedId", this.viewModel, "IdFornecedor",
                                                  true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookupFornecedor.TextBox.DataBindings.Add("Text", this.viewModel, "NomeDoFornecedor");

            this.lookupPesagem.DataBindings.Add("SelectedId", this.viewModel, "IdPesagem",
                                                  true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookupPesagem.TextBox.DataBindings.Add("Text", this.viewModel, "NumeroDoTicket");

            // Each weight and percentage uses the format "##0.00". For example, 5 shows as 5.00
            // and 123.456 shows as 123.46, with the culture's decimal separator.
            this.tbPesoAmostraSuja.DataBindings.Add("Text", this.viewModel, "PesoAmostraSuja",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoImpurezas.DataBindings.Add("Text", this.viewModel, "PesoImpurezas",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoQuebrados.DataBindings.Add("Text", this.viewModel, "PesoQuebrados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoAmostraLimpa.DataBindings.Add("Text", this.viewModel, "PesoAmostraLimpa",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoCarunchados.DataBindings.Add("Text", this.viewModel, "PesoCarunchados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoArdidos.DataBindings.Add("Text", this.viewModel, "PesoArdidos",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoAvariados.DataBindings.Add("Text", this.viewModel, "PesoAvariados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoArdidosEAvariados.DataBindings.Add("Text", this.viewModel, "PesoArdidosEAvariados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoSadiosQuebrados.DataBindings.Add("Text", this.viewModel, "PesoSadiosQuebrados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPesoGraosBons.DataBindings.Add("Text", this.viewModel, "PesoGraosBons",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualUmidade.DataBindings.Add("Text", this.viewModel, "PercentualUmidade",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualAmostraSuja.DataBindings.Add("Text", this.viewModel, "PercentualAmostraSuja",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualImpurezas.DataBindings.Add("Text", this.viewModel, "PercentualImpurezas",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualQuebrados.DataBindings.Add("Text", this.viewModel, "PercentualQuebrados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualAmostraLimpa.DataBindings.Add("Text", this.viewModel, "PercentualAmostraLimpa",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualCarunchados.DataBindings.Add("Text", this.viewModel, "PercentualCarunchados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualArdidos.DataBindings.Add("Text", this.viewModel, "PercentualArdidos",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualAvariados.DataBindings.Add("Text", this.viewModel, "PercentualAvariados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualArdidosEAvariados.DataBindings.Add("Text", this.viewModel, "PercentualArdidosEAvariados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualSadiosQuebrados.DataBindings.Add("Text", this.viewModel, "PercentualSadiosQuebrados",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");
            this.tbPercentualGraosBons.DataBindings.Add("Text", this.viewModel, "PercentualGraosBons",
                                                  true, DataSourceUpdateMode.OnPropertyChanged, null, "##0.00");

            // The type description is display-only; the label is refreshed from the view model's
            // DescricaoDoTipo.
            this.lbTipo.DataBindings.Add("Text", this.viewModel, "DescricaoDoTipo");

            this.tbObservacoes.DataBindings.Add("Text", this.viewModel, "Observacoes",
                                                  true, DataSourceUpdateMode.OnPropertyChanged);

            // The weighing label and its lookup show or hide together with IsPesagemVisivel; the
            // plate box stays visible either way.
            this.lbPesagem.DataBindings.Add("Visible", this.viewModel, "IsPesagemVisivel");
            this.lookupPesagem.DataBindings.Add("Visible", this.viewModel, "IsPesagemVisivel");
        }

        /// <summary>
        /// Hides Salvar and renames Cancelar to "Fechar". That button keeps DialogResult.Cancel, so
        /// it still closes the dialog.
        /// </summary>
        public override void AplicaModoConsulta() {
            this.btSalvar.Visible = false;
            this.btCancelar.Text = "Fechar";
        }

        private void AnaliseDeMilhoView_Load(object sender, EventArgs e) {
            // This must come before the next line, which reads DataBindings["Text"]; that entry
            // does not exist until the bindings are added.
            this.AtribuiDataBindings();
            // A date chosen in the picker does not validate the date box, so it is pushed here.
            this.tbData.Picker.Validated += (s, a) => this.tbData.TextBox.DataBindings["Text"].WriteValue();
            if (this.viewModel.IsModoConsulta) {
                this.AplicaModoConsulta();
            }
        }

        /// <summary>
        /// The button sets no DialogResult, so a click does not close the form by itself; all
        /// saving work happens inside Salva.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e) {
            this.viewModel.Salva();
        }

        /// <summary>
        /// The lookup raises this when it needs its list, and it is filled from the view model's
        /// Empresas at that point.
        /// </summary>
        private void lookupEmpresa_DataSourceNeeded(EventArgs e) {
            this.lookupEmpresa.DataSource = this.viewModel.Empresas;
        }

        private void lookupFornecedor_DataSourceNeeded(EventArgs e) {
            this.lookupFornecedor.DataSource = this.viewModel.Fornecedores;
        }

        private void lookupPesagem_DataSourceNeeded(EventArgs e) {
            this.lookupPesagem.DataSource = this.viewModel.Pesagens;
        }

        /// <summary>
        /// Handles the editable weight boxes and the umidade box, plus some disabled ones. Any
        /// blank or whitespace-only text, such as "  ", is replaced by "0". Because those bindings
        /// update on property change, the view model then receives zero instead of an empty value.
        /// </summary>
        private void numericTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            var tb = sender as GRBase.components.NumericTextBox;
            if (tb.Text == null || tb.Text.Trim().Length == 0) {
                tb.Text = "0";
            }
        }
    }
}
