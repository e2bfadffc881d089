/*
 * A child window that lists per-formula cost rows from its view model, with toolbar actions for
 * filter, factory costs, refresh and Excel or PDF export. The buttons call the view model. The
 * view exposes EditaFiltro and EditaCustosFabris through its interface, and both open WPF dialogs
 * owned by this WinForms form. Both exports read the same view model, run under a wait cursor, and
 * show any exception as a message instead of letting it escape. Rows whose item has Nivel 1 are
 * drawn in bold.
 */
using System;
using System.Windows.Forms;
using System.Windows.Interop;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.generico;
using PdfUtility;
using ValdaRio.Builders;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;

namespace ValdaRio.Views
{
    /// <summary>
    /// Costs per formula: each production of a feed with its ingredient and factory costs.
    /// </summary>
    public partial class CustosPorFormulaView : GenericFormChild, ICustosPorFormulaView
    {
        private readonly CustosPorFormulaViewModel viewModel;

        public CustosPorFormulaView()
        {
            InitializeComponent();
            viewModel = new CustosPorFormulaViewModel(this);
        }

        public override void AtribuiDataSources()
        {
            grid.DataSource = viewModel.Itens;
        }

        /// <summary>
        /// Opens the filter dialog (WPF) over this window.
        /// </summary>
        public bool EditaFiltro(FiltroCustosPorFormulaDTO filtro)
        {
            var janela = new FiltroCustosPorFormulaView(filtro);
            // WindowInteropHelper sets this form's WinForms handle as the owner of the WPF window,
            // so the dialog stays above the form; the helper object itself does not need to be
            // kept.
            new WindowInteropHelper(janela) { Owner = Handle };
            // WPF ShowDialog returns bool?, so comparing with true treats both null and false as
            // cancel.
            return janela.ShowDialog() == true;
        }

        /// <summary>
        /// Opens the factory-cost dialog (WPF) over this window.
        /// </summary>
        public bool EditaCustosFabris(int idGranja, int ano, bool isModoConsulta)
        {
            var janela = new CustosFabrisView(idGranja, ano, isModoConsulta);
            new WindowInteropHelper(janela) { Owner = Handle };
            return janela.ShowDialog() == true;
        }

        #region Eventos

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 reuses the refresh button's handler and Escape closes the window; KeyPreview, set
            // in the designer, lets the form see these keys before the focused grid does.
            if (e.KeyCode == Keys.F5)
                btAtualizar_Click(btAtualizar, e);
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void btFiltrar_Click(object sender, EventArgs e) => viewModel.EditaFiltro();

        private void btCustosFabris_Click(object sender, EventArgs e) => viewModel.EditaCustosFabris(grid.SelectedIndex());

        private void btAtualizar_Click(object sender, EventArgs e) => viewModel.Atualiza();

        private void btExcel_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                // The writer builds the workbook from the view model and hands the result straight
                // to the Excel viewer.
                ExcelUtility.XlsViewer.View(new CustosPorFormulaExcelWriter().Write(viewModel));
            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void btPdf_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                // The builder produces the PDF from the view model, FileWriter writes it out, and
                // PdfViewer opens the result.
                PdfViewer.View(FileWriter.Write(new CustosPorFormulaPdfBuilder().GeraPdf(viewModel)));
            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// A production (level 1) is bold; its costs follow it.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // DataBoundItem may be null or of another type; the as cast with ?. then gives null,
            // which is not 1, so that row keeps its normal font.
            if ((grid.Rows[e.RowIndex].DataBoundItem as CustosPorFormulaViewModel.ItemVM)?.Nivel == 1)
                e.CellStyle.Font = Fontes.Bold;
        }

        #endregion
    }
}
