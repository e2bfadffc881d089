using System.Windows.Forms;

namespace Facilities.classes
{
    /// <summary>
    /// Funções auxiliares para grades.
    /// </summary>
    public static class DataGridFacilities
    {
        /// <summary>
        /// Índice da linha selecionada, ou -1 quando não há seleção.
        /// </summary>
        public static int SelectedIndex(this DataGridView grid) =>
            grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : grid.CurrentRow?.Index ?? -1;

        /// <summary>
        /// Seleciona a linha, torna-a a linha corrente e rola até ela.
        /// </summary>
        public static void SelectRow(this DataGridView grid, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= grid.RowCount)
                return;
            grid.ClearSelection();
            var linha = grid.Rows[rowIndex];
            foreach (DataGridViewCell celula in linha.Cells)
            {
                if (celula.Visible)
                {
                    grid.CurrentCell = celula;
                    break;
                }
            }
            linha.Selected = true;
            if (grid.Visible && grid.DisplayedRowCount(false) > 0)
                grid.FirstDisplayedScrollingRowIndex = rowIndex;
        }
    }
}
