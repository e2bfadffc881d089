/*
 * A WPF list screen that shows the view model's GradesVM collection in gridGrades and forwards
 * keys, buttons, sorting, double-click and selection to GradesDeSensibilidadeViewModel. The view
 * model is built with this control as its IGradesDeSensibilidadeUserControl callback. Through that
 * callback it asks the control to open the modal editor in EditaGrade, owned by the host window
 * handle given to the constructor. The grid's current columns and rows can be exported to Excel or
 * to a PDF after a print-setup dialog, and the column layout is kept through
 * PreferenciasDeColunasCache.
 */
namespace ValdaRio.UserControls {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using DataTransfer.DTO;
    using ExcelUtility;
    using Facilities.classes;
    using GRBase;
    using GRBase.generico;
    using GRBase.UserControls;
    using GRBase.Views;
    using ValdaRio.Interfaces;
    using ValdaRio.ViewModels;
    using ValdaRio.Views;
    using PdfUtility;
    using Presentation.Infra.Context;

    public partial class GradesDeSensibilidadeUserControl : UserControl, IGradesDeSensibilidadeUserControl {
        /// <summary>
        /// Native handle of the hosting window, used as the owner of the editor dialog so it opens
        /// over that window.
        /// </summary>
        private readonly IntPtr parentOwner;
        private readonly GradesDeSensibilidadeViewModel viewModel;
        private readonly ViewServices viewServices = new ViewServices();

        public GradesDeSensibilidadeUserControl(IntPtr parentOwner) {
            this.parentOwner = parentOwner;
            this.viewModel = new GradesDeSensibilidadeViewModel(this);
            // Data is loaded before InitializeComponent, so the grid does not exist yet; the
            // loaded collection is attached to it a few lines below.
            this.viewModel.Atualiza();
            this.InitializeComponent();
            this.DataContext = this.viewModel;
            this.textBoxLocalizar.ViewModel = this.viewModel;
            this.gridGrades.ItemsSource = this.viewModel.GradesVM;
            // Preferences are keyed by the runtime type name, the same key given to
            // SelecaoDeColunasView, so columns chosen there are applied again here.
            PreferenciasDeColunasCache.AplicaPreferencias(this.GetType().Name, this.gridGrades);
        }

        #region Métodos da interface IGradesDeSensibilidadeUserControl

        /// <summary>
        /// Returns true only when the dialog ends with DialogResult true; closing it without a
        /// result gives null, which becomes false.
        /// </summary>
        public bool EditaGrade(GradeDeSensibilidadeDTO grade, bool isModoConsulta) {
            var view = new GradeDeSensibilidadeView(grade, isModoConsulta);
            var helper = new WindowInteropHelper(view) { Owner = this.parentOwner };
            return view.ShowDialog() ?? false;
        }

        #endregion

        #region Eventos de controles

        /// <summary>
        /// Only Insert, F2 and F5 are acted on; other keys are left unhandled and keep routing.
        /// </summary>
        private void view_OnKeyDown(object sender, KeyEventArgs e) {
            switch (e.Key) {
                case Key.Insert:
                    this.viewModel.IncluiGrade();
                    break;
                case Key.F2:
                    this.viewModel.ConsultaGrade();
                    break;
                case Key.F5:
                    this.viewModel.Atualiza();
                    break;
            }
        }

        private void gridGrades_OnSorting(object sender, DataGridSortingEventArgs e) {
            // Marking the event handled stops the DataGrid's own sort, so rows are ordered only by
            // the view model. The arrow is then copied from GradesVM.SortDirection, so the header
            // shows the direction the view model actually used.
            e.Handled = true;
            this.viewModel.Ordena(e.Column.SortMemberPath);
            e.Column.SortDirection = this.viewModel.GradesVM.SortDirection;
        }

        private void gridGrades_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            this.viewModel.ConsultaGrade();
        }

        private void gridGrades_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Only the first entry of SelectedItems goes to the view model, or null when the
            // selection is empty.
            this.viewModel.GradeSelecionada = this.gridGrades.SelectedItems.Cast<GradesDeSensibilidadeViewModel.GradeVM>().FirstOrDefault();
        }

        #endregion

        /// <summary>
        /// The default cursor is restored on success, and before the error is shown when the
        /// export throws.
        /// </summary>
        private void miExportarParaExcel_OnClick(object sender, RoutedEventArgs e) {
            try {
                this.viewServices.ShowWaitCursor();
                WpfXlsViewer.View(this.gridGrades, Context.NomeDoAplicativo, "265 - Grades de Sensibilidade");
                this.viewServices.ShowDefaultCursor();
            }
            catch (Exception ex) {
                this.viewServices.ShowDefaultCursor();
                this.viewServices.ShowError(ex);
            }
        }

        private void miExportarParaPdf_OnClick(object sender, RoutedEventArgs e) {
            try {
                using var configuraImpressao = new FConfiguraImpressao();
                // Cancelling returns before the wait cursor is set; the finally block still
                // restores the default cursor, and the using disposes the dialog on every path.
                if (configuraImpressao.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                this.viewServices.ShowWaitCursor();

                // The paper is passed as the combo's index rather than its text; the index is -1
                // when nothing is selected.
                int indicePapel = configuraImpressao.cbPapel.SelectedIndex;
                // Landscape is chosen by comparing the combo text with "Paisagem"; any other text
                // gives portrait.
                bool isOrientacaoPaisagem = configuraImpressao.cbOrientacao.Text == "Paisagem";
                var nomeDoArquivo = WpfPdfBuilder.Build(indicePapel, this.gridGrades, "Grades de Sensibilidade", null, Context.NomeDoAplicativo, isOrientacaoPaisagem);
                PdfViewer.View(FileWriter.Write(nomeDoArquivo));
            }
            catch (Exception ex) {
                this.viewServices.ShowError(ex);
            }
            finally {
                this.viewServices.ShowDefaultCursor();
            }
        }

        private void btAtualizar_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.Atualiza();
        }

        private void btSelecionarColunas_OnClick(object sender, RoutedEventArgs e) {
            // The grid is laid out again only when the column dialog returns true.
            if (new SelecaoDeColunasView(this.gridGrades, this.GetType().Name).ShowDialog() ?? false) {
                this.gridGrades.UpdateLayout();
            }
        }

        private void btIncluir_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.IncluiGrade();
        }

        private void btConsultar_OnClick(object sender, RoutedEventArgs e) {
            this.viewModel.ConsultaGrade();
        }

        private void btExportar_OnClick(object sender, RoutedEventArgs e) {
            this.popupExportar.IsOpen = true;
        }
    }
}
