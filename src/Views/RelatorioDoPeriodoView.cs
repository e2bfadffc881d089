/*
 * An abstract report form: the subclass supplies the grid's rows, the view model and the actions
 * through the abstract members, and these event handlers hand user input to them. On load it adds
 * one filter menu item per grid column, then binds the grid and the period link. The grid header
 * sorts, a menu item filters, F5 or the refresh button refreshes, and Escape closes. Each export
 * runs under the wait cursor and shows any exception as a message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Facilities.classes;
using GRBase.generico;
using PdfUtility;
using Presentation.Infra.Context;

namespace ValdaRio.Views
{
    /// <summary>
    /// Tela de relatório de um período: as linhas com a de total, filtradas por coluna, ordenadas,
    /// localizadas e exportadas. Cada relatório cria os controles no seu designer e liga o seu view model.
    /// </summary>
    public abstract class RelatorioDoPeriodoView : GenericFormChild
    {
        /// <summary>
        /// The drop-down items are built in view_Load, and each item's Tag holds a column's
        /// DataPropertyName, which Filtra and FiltroAtivado receive.
        /// </summary>
        protected ToolStripDropDownButton btFiltrar;
        protected ToolStripButton btAtualizar;
        protected LinkLabel lkDescricaoDoPeriodo;
        protected TextBox tbLocalizar;
        protected DataGridView grid;
        protected Timer timer;

        #region The screen's view model

        /// <summary>
        /// The binding reads this object's DescricaoDoPeriodo property by name.
        /// </summary>
        protected abstract object ViewModel { get; }

        /// <summary>
        /// The grid is the source for both exports, so whatever is returned here is what the
        /// spreadsheet and the PDF show.
        /// </summary>
        protected abstract object Itens { get; }

        /// <summary>
        /// Os filtros impressos no PDF, ou nulo.
        /// </summary>
        protected abstract Dictionary<string, string> DescricoesDosFiltros { get; }

        /// <summary>
        /// Set only when the timer ticks, not on each keystroke.
        /// </summary>
        protected abstract string TextoBusca { set; }

        protected abstract void AtualizaView();

        protected abstract void AlteraPeriodo();

        protected abstract void Ordena(string nomeDaPropriedade);

        protected abstract void Filtra(string nomeDaPropriedade);

        /// <summary>
        /// Called once per menu item each time the filter menu opens.
        /// </summary>
        protected abstract bool FiltroAtivado(string nomeDaPropriedade);

        #endregion

        public override void AtribuiDataSources()
        {
            grid.DataSource = Itens;
        }

        public override void AtribuiDataBindings()
        {
            // View_Load calls this once; WinForms rejects a second binding on the same Text
            // property.
            lkDescricaoDoPeriodo.DataBindings.Add("Text", ViewModel, "DescricaoDoPeriodo");
        }

        #region Eventos

        protected void view_Load(object sender, EventArgs e)
        {
            // Runs before the data source is assigned, so the menu lists the columns the grid has
            // at that moment, in collection order.
            foreach (DataGridViewColumn c in grid.Columns)
                btFiltrar.DropDownItems.Add(c.HeaderText).Tag = c.DataPropertyName;
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        protected void view_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 goes through the refresh button's handler, so both paths run AtualizaView; other
            // keys are ignored.
            if (e.KeyCode == Keys.F5)
                btAtualizar_Click(btAtualizar, e);
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        protected void lkDescricaoDoPeriodo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AlteraPeriodo();
        }

        protected void btAtualizar_Click(object sender, EventArgs e)
        {
            AtualizaView();
        }

        protected void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// The filter icon marks the columns whose filter is active.
        /// </summary>
        protected void btFiltrar_DropDownOpening(object sender, EventArgs e)
        {
            // Recomputed each time the menu opens, and the image is cleared for inactive columns,
            // so a filter removed since the last opening loses its icon.
            foreach (ToolStripItem i in btFiltrar.DropDownItems)
                i.Image = FiltroAtivado(i.Tag as string) ? Properties.Resources.filter_add : null;
        }

        protected void btFiltrar_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The Tag is cast with as, so a tag that is not a string arrives as null.
            Filtra(e.ClickedItem.Tag as string);
        }

        /// <summary>
        /// The search runs once typing has paused for the timer's interval.
        /// </summary>
        protected void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            timer.Stop();
            // Stop then Start resets the countdown: with a 500 ms interval, keys typed 200 ms
            // apart delay the tick until 500 ms after the last one.
            timer.Start();
        }

        protected void timer_Tick(object sender, EventArgs e)
        {
            // Without this stop the timer would keep ticking every interval and set the search
            // again and again.
            timer.Stop();
            TextoBusca = tbLocalizar.Text;
        }

        protected void mnExportarParaExcel_Click(object sender, EventArgs e)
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

        protected void mnExportarPdf_Click(object sender, EventArgs e)
        {
            try
            {
                var config = new FConfiguraImpressao();
                // Cancelling returns before the wait cursor is shown, and the finally block still
                // calls showDefaultCursor.
                if (config.ShowDialog() != DialogResult.OK)
                    return;
                showWaitCursor();
                // The filter descriptions may be null, and the last argument is true only when the
                // orientation box reads exactly "Paisagem".
                PdfViewer.View(FileWriter.Write(PdfBuilder.Build(config.cbPapel.SelectedIndex, grid, Text, DescricoesDosFiltros, Context.NomeDoAplicativo, config.cbOrientacao.Text == "Paisagem")));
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
        /// The last row is the totals row.
        /// </summary>
        protected void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have RowIndex -1, so they are skipped; with 10 rows only index 9 is
            // bold, and with no rows RowCount - 1 is -1 and no cell matches.
            if (e.RowIndex >= 0 && e.RowIndex == grid.RowCount - 1)
                e.CellStyle.Font = Fontes.Bold;
        }

        #endregion
    }
}
