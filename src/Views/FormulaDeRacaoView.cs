/*
 * Edits or displays a feed formula as a thin view over FormulaDeRacaoViewModel, which receives
 * this form as its IFormulaDeRacaoView so it can call back into SelecionaItem and
 * ApresentaDocumentoExcel. On load the grid source and field bindings are set up first, and
 * consultation mode is applied afterwards so it acts on controls that are already bound. Toolbar
 * buttons, the Ins and Del keys and Salvar forward to view model methods, while a SumarioVM row in
 * the grid is shown as a bold totals row that cannot be edited.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.classes;
using GRBase.generico;
using GRBase.generico.Views;
using PdfUtility;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
    public partial class FormulaDeRacaoView : GenericFormModal, IFormulaDeRacaoView
    {
        private readonly FormulaDeRacaoViewModel viewModel;

        public FormulaDeRacaoView(FormulaDeRacaoDTO formula, bool isModoConsulta)
        {
            InitializeComponent();
            // The view model is built in the constructor, before the load handler binds controls
            // to it.
            viewModel = new FormulaDeRacaoViewModel(this, formula, isModoConsulta);
        }

        public override void AtribuiDataSources()
        {
            gridItens.DataSource = viewModel.Itens;
            // The tolerance column is shown only when the view model's flag allows tolerances on
            // formulas.
            Tolerancia.Visible = viewModel.IsHabilitarToleranciaFormulas;
        }

        public override void AtribuiDataBindings()
        {
            tbProduto.DataBindings.Add("Text", viewModel, "NomeDoProduto");
            lbVersao.DataBindings.Add("Text", viewModel, "Versao");
            lbUsuario.DataBindings.Add("Text", viewModel, "NomeDoUsuario");
            // Typed values reach the view model when the field is left, so partial text is not parsed.
            tbDataDaImplantacao.DataBindings.Add("Text", viewModel, "DataDaImplantacao", true, DataSourceUpdateMode.OnValidation);
            // The format shows two decimals, so 12.5 appears as 12.50.
            tbPercentagemMilhoSeco.DataBindings.Add("Text", viewModel, "PercentagemMilhoSeco", true, DataSourceUpdateMode.OnValidation, null, "##0.00");
            tbPercentagemMilhoUmido.DataBindings.Add("Text", viewModel, "PercentagemMilhoUmido", true, DataSourceUpdateMode.OnValidation, null, "##0.00");
        }

        /// <summary>
        /// Consultation keeps only the exports and Fechar.
        /// </summary>
        public override void AplicaModoConsulta()
        {
            AplicaModoConsulta(panelDados);
            gridItens.ReadOnly = true;
            btIncluirItem.Enabled = false;
            btExcluirItem.Enabled = false;
            btSalvar.Visible = false;
            btCancelar.Text = "Fechar";
        }

        public SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes)
        {
            // The selection dialog is disposed after closing; any result other than OK returns
            // null.
            using (var tela = new SelecionaItemView(titulo, opcoes))
                return tela.ShowDialog(this) == DialogResult.OK ? tela.ItemSelecionado : null;
        }

        public void ApresentaDocumentoExcel(string fileName)
        {
            ExcelUtility.XlsViewer.View(fileName);
        }

        #region Eventos

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            if (viewModel.IsModoConsulta)
                AplicaModoConsulta();
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are ignored in consultation mode and while a cell is being edited, so Delete
            // inside a cell editor removes text rather than a row.
            if (viewModel.IsModoConsulta || gridItens.IsCurrentCellInEditMode)
                return;
            // KeyPreview lets the form see keys first; Insert works from anywhere, but Delete
            // removes a row only when the grid has focus, so Delete in the text boxes still edits
            // text.
            if (e.KeyCode == Keys.Insert)
                btIncluirItem_Click(btIncluirItem, e);
            else if (e.KeyCode == Keys.Delete && gridItens.Focused)
                btExcluirItem_Click(btExcluirItem, e);
        }

        private void btSelecionarProduto_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaItemDeEstoque();
        }

        private void btIncluirItem_Click(object sender, EventArgs e)
        {
            viewModel.IncluiItem();
        }

        private void btExcluirItem_Click(object sender, EventArgs e)
        {
            viewModel.ExcluiItem(gridItens.SelectedIndex());
        }

        private void btExcel_Click(object sender, EventArgs e)
        {
            viewModel.GeraExcel();
        }

        private void btPdf_Click(object sender, EventArgs e)
        {
            // Only the viewer call is inside the try; a null file name opens nothing.
            var fileName = viewModel.GeraPdf();
            try
            {
                if (fileName != null)
                    PdfViewer.View(fileName);
            }
            catch (Exception err)
            {
                showMessage(err);
            }
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // Pending typing is pushed to the view model before saving.
            ValidateChildren();
            // EndEdit commits a grid cell still being edited, which ValidateChildren does not push
            // into the item list.
            gridItens.EndEdit();
            viewModel.Salva();
        }

        /// <summary>
        /// The last row is the totals row: bold, titled TOTAL and never edited.
        /// </summary>
        private void gridItens_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rows bound to ordinary items keep the column's own formatting.
            if (!(gridItens.Rows[e.RowIndex].DataBoundItem is FormulaDeRacaoViewModel.SumarioVM))
                return;
            e.CellStyle.Font = Fontes.Bold;
            if (e.ColumnIndex == NomeDoProduto.Index)
            {
                e.Value = "TOTAL";
                // FormattingApplied stops the numeric column format from being applied to the
                // replaced text.
                e.FormattingApplied = true;
            }
        }

        private void gridItens_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing is cancelled for the totals row, even in columns that are editable for
            // ingredient rows.
            e.Cancel = gridItens.Rows[e.RowIndex].DataBoundItem is FormulaDeRacaoViewModel.SumarioVM;
        }

        private void gridItens_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError replaces the grid's default error dialog with this short message
            // when a typed value cannot be converted.
            showMessage("Valor inválido!");
        }

        #endregion
    }
}
