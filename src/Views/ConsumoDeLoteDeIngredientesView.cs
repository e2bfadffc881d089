/*
 * Exports the detail grid of a WPF window that shows ingredient consumption for one lot. The
 * constructor builds the view model from the lot id, ingredient name and lot number and makes it
 * the binding source. Both export handlers use the same grid, report title and filter descriptions
 * from the view model, and show errors through the shared ViewServices.
 */
using System;
using System.Windows;
using Facilities.classes;
using ValdaRio.ViewModels;
using GRBase;
using GRBase.generico;
using ExcelUtility;
using Presentation.Infra.Context;
using PdfUtility;

namespace ValdaRio.Views
{
    public partial class ConsumoDeLoteDeIngredientesView : Window
    {
        private readonly ConsumoDeLoteDeIngredientesViewModel viewModel;

        public ConsumoDeLoteDeIngredientesView(int idLote, string nomeDoIngrediente, string numeroDoLote)
        {
            InitializeComponent();
            this.viewModel = new ConsumoDeLoteDeIngredientesViewModel(idLote, nomeDoIngrediente, numeroDoLote);
            this.DataContext = this.viewModel;
        }

        private readonly ViewServices viewServices = new ViewServices();

        private void miExportarParaExcel_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                viewServices.ShowWaitCursor();

                // This call blocks until the export viewer finishes, and the wait cursor stays on
                // the whole time.
                WpfXlsViewer.View(
                    gridDetalhes, Context.NomeDoAplicativo, "276 - Consumos de lote de ingredientes", viewModel.DescricoesDosFiltros);

                // Reset here on success, and in the catch after an exception.
                viewServices.ShowDefaultCursor();
            }
            catch (Exception ex)
            {
                viewServices.ShowDefaultCursor();
                viewServices.ShowError(ex);
            }
        }

        private void miExportarParaPdf_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                using FConfiguraImpressao opcoesPdf = new FConfiguraImpressao();

                // If the print-options dialog is cancelled, the method returns before the wait
                // cursor is set; the finally block still runs and sets the default cursor.
                if (opcoesPdf.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                viewServices.ShowWaitCursor();

                // The paper is passed as the combo's position index, so reordering the combo's
                // items changes which paper the PDF builder receives.
                int paper = opcoesPdf.cbPapel.SelectedIndex;

                // Only the exact text "Paisagem" gives true; any other text, including an empty
                // selection, gives false.
                bool isOrientacaoPaisagem = opcoesPdf.cbOrientacao.Text == "Paisagem";

                // The PDF is built, then passed to FileWriter.Write, and that result is opened by
                // PdfViewer; an exception at any step lands in the catch.
                PdfViewer.View(
                    FileWriter.Write(
                    WpfPdfBuilder.Build(paper, gridDetalhes, "276 - Consumos de lote de ingredientes", viewModel.DescricoesDosFiltros,
                    Context.NomeDoAplicativo, isOrientacaoPaisagem)));
            }
            catch (Exception ex)
            {
                viewServices.ShowError(ex);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }
    }
}
