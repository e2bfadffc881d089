using System;
using System.Windows.Forms;
using Facilities.classes;
using GRBase.generico;
using ValdaRio.ViewModels;
using PdfUtility;
using Presentation.Infra.Context;

namespace ValdaRio.Views
{
    /// <summary>
    /// Report screen: the rows of the period with a totals row, filtered per column, sorted,
    /// searched and exported.
    /// </summary>
    public partial class ConsumoDeIngredientesDeRacoesView : GenericFormChild, IView
    {
        private readonly ConsumoDeIngredientesDeRacoesViewModel viewModel;

        public ConsumoDeIngredientesDeRacoesView()
        {
            InitializeComponent();
            viewModel = new ConsumoDeIngredientesDeRacoesViewModel(this);
        }

        public override void AtribuiDataSources()
        {
            grid.DataSource = viewModel.Itens;
        }

        public override void AtribuiDataBindings()
        {
            lkDescricaoDoPeriodo.DataBindings.Add("Text", viewModel, "DescricaoDoPeriodo");
        }

        #region Eventos

        private void view_Load(object sender, EventArgs e)
        {
            foreach (DataGridViewColumn c in grid.Columns)
                btFiltrar.DropDownItems.Add(c.HeaderText).Tag = c.DataPropertyName;
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                btAtualizar_Click(btAtualizar, e);
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void lkDescricaoDoPeriodo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            viewModel.AlteraPeriodo();
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            viewModel.AtualizaView();
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// The filter icon marks the columns whose filter is active.
        /// </summary>
        private void btFiltrar_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem i in btFiltrar.DropDownItems)
                i.Image = viewModel.FiltroAtivado(i.Tag as string) ? Properties.Resources.filter_add : null;
        }

        private void btFiltrar_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            viewModel.Filtra(e.ClickedItem.Tag as string);
        }

        /// <summary>
        /// The search runs once typing has paused for the timer's interval.
        /// </summary>
        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            timer.Stop();
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            viewModel.TextoBusca = tbLocalizar.Text;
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

        private void mnExportarPdf_Click(object sender, EventArgs e)
        {
            try
            {
                var config = new FConfiguraImpressao();
                if (config.ShowDialog() != DialogResult.OK)
                    return;
                showWaitCursor();
                PdfViewer.View(FileWriter.Write(PdfBuilder.Build(config.cbPapel.SelectedIndex, grid, Text, null, Context.NomeDoAplicativo, config.cbOrientacao.Text == "Paisagem")));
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
        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex == grid.RowCount - 1)
                e.CellStyle.Font = Fontes.Bold;
        }

        #endregion
    }
}
