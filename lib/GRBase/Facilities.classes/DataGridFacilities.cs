using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Facilities.classes
{
    /// <summary>
    /// Funções auxiliares para grades.
    /// </summary>
    public static class DataGridFacilities
    {
        /// <summary>
        /// Quebra os títulos das colunas onde eles têm "_".
        /// </summary>
        public static void WrapColumnHeaders(this DataGridView grid)
        {
            var linhas = 1;
            foreach (DataGridViewColumn c in grid.Columns)
            {
                c.HeaderText = c.HeaderText.Replace("_", "\n");
                linhas = Math.Max(linhas, c.HeaderText.Split('\n').Length);
            }
            grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            grid.ColumnHeadersHeight = linhas * (grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font).Height + 8;
        }

        /// <summary>
        /// Índice da linha selecionada, ou -1 quando não há seleção.
        /// </summary>
        public static int SelectedIndex(this DataGridView grid) =>
            grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : grid.CurrentRow?.Index ?? -1;

        /// <summary>
        /// Índices das linhas selecionadas, em ordem crescente; sem seleção, o da linha corrente.
        /// </summary>
        public static List<int> SelectedIndexes(this DataGridView grid)
        {
            var indices = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToList();
            if (indices.Count == 0 && grid.CurrentRow != null)
                indices.Add(grid.CurrentRow.Index);
            return indices;
        }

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
