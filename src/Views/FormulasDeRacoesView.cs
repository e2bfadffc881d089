/*
 * Lists feed formulas in a read-only grid and sends most toolbar, menu, keyboard and grid actions
 * to a FormulasDeRacoesViewModel that is built around this form. The view model gets the form as
 * its IFormulasDeRacoesView, so it can call back into EditaFormula to open the single-formula
 * dialog. Most handlers pass it only the index of the selected row. On load, the filter menu is
 * filled from the grid columns, and then data sources, bindings and permissions are applied.
 * Typing in the search box restarts a timer, and the text reaches the view model only when the
 * timer fires.
 */
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.generico;
using ValdaRio.Interfaces;
using ValdaRio.ViewModels;
using PdfUtility;
using Presentation.Infra.Context;
using System;
using System.Windows.Forms;
using System.Windows.Threading;

namespace ValdaRio.Views
{
    public partial class FormulasDeRacoesView : GenericFormChild, IFormulasDeRacoesView
    {
        private readonly FormulasDeRacoesViewModel viewModel;
        /// <summary>
        /// TimeSpan(days, hours, minutes, seconds, milliseconds) with 600 in the last slot gives a
        /// 600 ms delay after the last keystroke.
        /// </summary>
        private readonly DispatcherTimer timer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 600) };

        public FormulasDeRacoesView()
        {
            InitializeComponent();
            viewModel = new FormulasDeRacoesViewModel(this);
            timer.Tick += timer_Tick;
        }

        public override void AtribuiDataSources()
        {
            // Replaces the designer's binding source with the view model's collection; columns
            // still bind through their DataPropertyName.
            grid.DataSource = viewModel.Formulas;
        }

        public override void AtribuiDataBindings()
        {
            // OnPropertyChanged writes each checkbox change to the view model at once, not when
            // the control loses focus.
            ckAtivas.DataBindings.Add("Checked", viewModel, "IsListarFormulasAtivas", false, DataSourceUpdateMode.OnPropertyChanged);
            ckInativas.DataBindings.Add("Checked", viewModel, "IsListarFormulasInativas", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        public override void AtribuiPermissoes()
        {
            // The F2 and Insert shortcuts in view_KeyDown check these Enabled states, so the
            // shortcuts follow the same permissions as the buttons.
            btIncluir.Enabled = viewModel.IsInclusaoPermitida;
            btCriarVersao.Enabled = viewModel.IsCriarVersaoPermitida;
            btAlterar.Enabled = viewModel.IsAlteracaoPermitida;
            btAtivar.Enabled = viewModel.IsAtivacaoPermitida;
            btInativar.Enabled = viewModel.IsInativacaoPermitida;
            mnExcluir.Enabled = viewModel.IsExclusaoPermitida;
        }

        /// <summary>
        /// Returns true only when the dialog closed with OK; Cancel, closing the window or any
        /// other result gives false. The dialog is disposed before this returns.
        /// </summary>
        public bool EditaFormula(FormulaDeRacaoDTO formula, bool isModoConsulta)
        {
            DialogResult result;
            using (var view = new FormulaDeRacaoView(formula, isModoConsulta))
            {
                result = view.ShowDialog();
            }

            return result == DialogResult.OK;
        }

        #region Eventos
        
        private void view_Load(object sender, EventArgs e)
        {
            foreach (DataGridViewColumn i in grid.Columns)
            {
                // Each menu item shows the column header and keeps the column's DataPropertyName
                // in Tag; both filter handlers read Tag back to name the column.
                btFiltrar.DropDownItems.Add(i.HeaderText).Tag = i.DataPropertyName;
            }

           AtribuiDataSources();
           AtribuiDataBindings();
           AtribuiPermissoes();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even while the grid or
        /// the search box has focus.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;

                case Keys.F5:
                    // F5 is not gated and passes null args, which btAtualizar_Click never reads.
                    btAtualizar_Click(btAtualizar, null);
                    break;

                case Keys.F2:
                    if (btAlterar.Enabled)
                        btAlterar_Click(btAlterar, e);
                    break;

                case Keys.Insert:
                    if (btIncluir.Enabled)
                        btIncluir_Click(btIncluir, e);
                    break;
            }
        }

        private void mnExportarPdf_Click(object sender, EventArgs e)
        {
            try
            {
                using var config = new FConfiguraImpressao();

                // Cancelling returns before the wait cursor is set; the finally block still
                // restores the default cursor.
                if (config.ShowDialog() != DialogResult.OK) return;

                showWaitCursor();

                var papel = config.cbPapel.SelectedIndex;
                // Landscape is chosen only when the orientation text is exactly "Paisagem".
                var orientacao = config.cbOrientacao.Text == "Paisagem";
                // The PDF is built from the grid's current rows, with the window title as its
                // heading.
                var pdfFile = FileWriter.Write(PdfBuilder.Build(papel, grid, Text, null, Context.NomeDoAplicativo, orientacao));
                PdfViewer.View(pdfFile);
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

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();

                ExcelUtility.XlsViewer.View(grid, Context.NomeDoAplicativo, Text);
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

        private void btIncluir_Click(object sender, EventArgs e)
        {
            // Selects the last row after a successful inclusion; with 5 rows that is index 4.
            if (viewModel.IncluiFormula())
                DataGridFacilities.SelectRow(grid, grid.RowCount - 1);
        }

        private void btCriarVersao_Click(object sender, EventArgs e)
        {
            if (viewModel.CriaVersao(DataGridFacilities.SelectedIndex(grid)))
                DataGridFacilities.SelectRow(grid, grid.RowCount - 1);
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            viewModel.AlteraFormula(DataGridFacilities.SelectedIndex(grid));
        }

        private void mnConsultar_Click(object sender, EventArgs e)
        {
            viewModel.ConsultaFormula(DataGridFacilities.SelectedIndex(grid));
        }

        private void mnExcluir_Click(object sender, EventArgs e)
        {
            viewModel.ExcluiFormula(DataGridFacilities.SelectedIndex(grid));
            // Returns focus to the grid so the keyboard keeps working on the list after the
            // delete.
            grid.Focus();
        }

        private void btAtivar_Click(object sender, EventArgs e)
        {
            viewModel.AtivaFormula(DataGridFacilities.SelectedIndex(grid));
        }

        private void btInativar_Click(object sender, EventArgs e)
        {
            viewModel.InativaFormula(DataGridFacilities.SelectedIndex(grid));
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            viewModel.Atualiza();
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorting goes by property name rather than column index, so columns the user has
            // reordered still sort the right field.
            viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click edits when editing is allowed and otherwise opens the formula
            // read-only. Either way it acts on the selected row.
            if (viewModel.IsAlteracaoPermitida)
                viewModel.AlteraFormula(DataGridFacilities.SelectedIndex(grid));
            else
                viewModel.ConsultaFormula(DataGridFacilities.SelectedIndex(grid));
        }

        private void btFiltrar_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem i in btFiltrar.DropDownItems)
            {
                // Each read of the image list makes a new bitmap; the one it replaces is released.
                i.Image?.Dispose();
                // Marks with the first image-list icon each column whose filter the view model
                // reports as active, and clears the icon on the others.
                i.Image = viewModel.FiltroAtivado(i.Tag as string) ? imageList.Images[0] : null;
            }
        }

        private void btFiltrar_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var name = e.ClickedItem.Tag as string;
            viewModel.Filtra(name);
        }
        #endregion

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each pause in typing give exactly one tick.
                timer.Stop();
                showWaitCursor();

                // The wait cursor covers whatever work the view model does when this value is
                // assigned.
                viewModel.ArgumentoBusca = tbLocalizar.Text;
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

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Stop then Start restarts the interval. Keystrokes at 0, 200 and 400 ms give a single
            // tick at 1000 ms.
            timer.Stop();
            timer.Start();
        }

        private void tbLocalizar_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
