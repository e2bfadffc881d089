/*
 * Shows a read-only grid of ConsumoDeRacoesViewModel.Detalhes rows, each a location name, up to
 * thirty quantity columns and an accumulated column, and routes every toolbar, key and grid action
 * to the view model. The view model is built with this view and can use EditaConsumo and
 * ConsultaLancamentos, which open modal dialogs and report whether they closed with OK. Load binds
 * data, the period link and permissions. Shown and each period change then show only as many
 * quantity columns as NumeroDeColunas and rename their headers.
 */
#region Imports

using Facilities.classes;
using IxsaVan.generico;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using PdfUtility;
using Presentation.Infra.Context;
using System;
using System.Windows.Forms;

#endregion

namespace ValdaRio.Views
{
    /// <summary>
    /// Apontamento manual de consumo de rações
    /// ID da tela: 177
    /// </summary>
    public partial class ConsumoDeRacoesView : GenericFormChild, IConsumoDeRacoesView
    {
        #region Attributes

        private readonly ConsumoDeRacoesViewModel viewModel;

        #endregion

        #region Constructors

        public ConsumoDeRacoesView()
        {
            this.InitializeComponent();
            // Created after InitializeComponent so the controls exist; every handler below reads
            // this field.
            viewModel = new ConsumoDeRacoesViewModel(this);
        }

        #endregion

        #region Methods

        public override void AtribuiDataSources()
        {
            // Replaces the designer's bindingSource as grid source; grid_CellPainting indexes
            // Detalhes by grid row, so rows must stay in list order.
            grid.DataSource = viewModel.Detalhes;
        }

        public override void AtribuiDataBindings()
        {
            // The link text follows DescricaoDoPeriodo on the view model.
            this.lkDescricaoDoPeriodo.DataBindings.Add(
                "Text",
                viewModel,
                "DescricaoDoPeriodo");
        }

        public override void AtribuiPermissoes()
        {
            btIncluir.Enabled = viewModel.IsInclusaoHabilitada;
        }

        public bool EditaConsumo(
            DataTransfer.DTO.ConsumoDeRacaoDTO consumo,
            bool isModoConsulta)
        {
            // The dialog is disposed by the using declaration when the method returns; any result
            // other than OK, including closing the window, yields false.
            using var view = new ConsumoDeRacaoView(consumo, isModoConsulta);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        public bool ConsultaLancamentos(
            int idCentroDeCusto,
            DateTime dataDeReferencia)
        {
            using var view = new ConsumoDeRacoesPorDataView(
                idCentroDeCusto,
                dataDeReferencia);
            view.ShowDialog();
            return view.DialogResult == DialogResult.OK;
        }

        #endregion

        #region Functions

        private void atribuiVisibilidadeDasColunas()
        {
            // Column 0 is Nome and column 31 is QuantidadeAcumulada, so only indices 1 to 30 are
            // toggled; with NumeroDeColunas 28, columns 29 and 30 are hidden.
            for (int i = 1; i <= 30; i++)
            {
                grid.Columns[i].Visible = i <= viewModel.NumeroDeColunas;
            }
        }

        private void atribuiCabecalhos()
        {
            // Header i goes to grid column i + 1, skipping Nome; hidden columns keep their
            // previous header text.
            for (int i = 0; i < viewModel.NumeroDeColunas; i++)
            {
                grid.Columns[i + 1].HeaderText = viewModel.Cabecalho(i);
            }
        }

        #endregion

        #region Events

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();
        }

        /// <summary>
        /// Runs after Load has set the data source, so the columns it adjusts are already
        /// populated.
        /// </summary>
        private void view_Shown(object sender, EventArgs e)
        {
            atribuiVisibilidadeDasColunas();
            atribuiCabecalhos();
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys before the grid; Insert and F5 act only without
            // modifiers, while Escape closes in any case.
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    if (e.Modifiers == Keys.None)
                        this.btIncluir_Click(btIncluir, null);
                    break;
                case Keys.F5:
                    if (e.Modifiers == Keys.None)
                        this.btAtualizar_Click(btAtualizar, null);
                    break;
                case Keys.Escape:
                    this.Close();
                    break;
            }
        }

        private void lkDescricaoDoPeriodo_LinkClicked(
            object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            // A new period can change NumeroDeColunas, so visibility and headers are both
            // recomputed.
            viewModel.EditaPeriodo();
            atribuiVisibilidadeDasColunas();
            atribuiCabecalhos();
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            viewModel.IncluiConsumo();
            grid.RefreshEdit();
        }

        private void btConsultarLancamentos_Click(object sender, EventArgs e)
        {
            viewModel.ConsultaLancamentos(grid.SelectedIndex());
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            viewModel.Atualiza();
            // Only headers are refreshed here; column visibility stays as last set.
            atribuiCabecalhos();
        }

        private void mnExportarPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling returns before the wait cursor is shown; the finally block still
                // restores the default cursor.
                var f = new FConfiguraImpressao();
                if (f.ShowDialog() != DialogResult.OK)
                    return;

                this.showWaitCursor();
                // Paper index and a landscape flag, true when the orientation text is "Paisagem",
                // come from the dialog; the grid is rendered to PDF, written to a file and opened.
                PdfViewer.View(
                    FileWriter.Write(
                        PdfBuilder.Build(
                            f.cbPapel.SelectedIndex,
                            grid,
                            this.Text,
                            null,
                            Context.NomeDoAplicativo,
                            f.cbOrientacao.Text == "Paisagem")));
            }
            catch (Exception ex)
            {
                this.showMessage(ex);
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                this.showWaitCursor();
                ExcelUtility.XlsViewer.View(
                    grid,
                    Context.NomeDoAplicativo,
                    this.Text);
            }
            catch (Exception ex)
            {
                this.showMessage(ex);
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        private void grid_CellPainting(
            object sender,
            DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have row index -1 and are skipped before Detalhes is indexed; group
            // rows are drawn bold.
            if (e.RowIndex < 0)
                return;
            if (!viewModel.Detalhes[e.RowIndex].IsGrupo)
                return;

            e.CellStyle.Font = Fontes.Bold;
        }

        private void grid_CellDoubleClick(
            object sender,
            DataGridViewCellEventArgs e)
        {
            // Double-clicking does the same lookup as the Consultar button, using the selected
            // row.
            viewModel.ConsultaLancamentos(grid.SelectedIndex());
        }

        #endregion
    }
}
