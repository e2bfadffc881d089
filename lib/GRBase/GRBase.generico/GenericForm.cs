using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.generico.Views;
using Facilities.classes;
using GRBase.selecao;
using Infra.Type;
using PdfUtility;

namespace GRBase.generico
{
    /// <summary>
    /// Base das telas: cursores, mensagens, ordenação e seleção em grades, exportação para PDF.
    /// </summary>
    public class GenericForm : Form, IView, INotifyPropertyChanged
    {
        private readonly List<string> mensagensAcumuladas = new List<string>();
        private readonly Dictionary<DataGridView, Tuple<string, ListSortDirection>> ordemDasGrades = new Dictionary<DataGridView, Tuple<string, ListSortDirection>>();

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public virtual void AtribuiDataSources()
        {
        }

        public virtual void AtribuiDataBindings()
        {
        }

        public virtual void AtribuiPermissoes()
        {
        }

        public void showWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
            UseWaitCursor = true;
        }

        public void showDefaultCursor()
        {
            UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }

        public void showMessage(string message) => showMessage(message, MessageBoxIcon.Warning);

        public void showMessage(Exception e) => showMessage(e.Message, MessageBoxIcon.Error);

        public void showMessage(string message, MessageBoxIcon icon)
        {
            showDefaultCursor();
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, icon);
        }

        public void showInfo(string message) => showMessage(message, MessageBoxIcon.Information);

        public void addMessage(string message) => mensagensAcumuladas.Add(message);

        /// <summary>
        /// Mostra numa só caixa as mensagens acumuladas por addMessage.
        /// </summary>
        public void showMessages()
        {
            if (mensagensAcumuladas.Count == 0)
                return;
            var texto = string.Join(Environment.NewLine, mensagensAcumuladas);
            mensagensAcumuladas.Clear();
            showMessage(texto);
        }

        public bool Confirma(string pergunta)
        {
            showDefaultCursor();
            return MessageBox.Show(this, pergunta, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public bool SelecionaOpcoesDeAutoFiltro(SelectableList opcoes)
        {
            using (var f = new FSelecionaOpcoes(opcoes))
                return f.ShowDialog(this) == DialogResult.OK;
        }

        public bool EditaPeriodo(BasicPeriodoDTO periodo, int numeroMaximoDeDias)
        {
            using (var f = new EdicaoDePeriodoView(periodo, numeroMaximoDeDias))
                return f.ShowDialog(this) == DialogResult.OK;
        }

        public void Fecha(bool confirmado)
        {
            DialogResult = confirmado ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Reaplica a ordem corrente da grade, ou a da primeira coluna; as últimas linhas de sumário
        /// ficam no fim.
        /// </summary>
        public void SortGrid<T>(DataGridView grid, int linhasDeSumario)
        {
            if (!ordemDasGrades.TryGetValue(grid, out var ordem))
            {
                var primeira = grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).FirstOrDefault(c => c.Visible);
                if (primeira == null)
                    return;
                ordem = Tuple.Create(primeira.DataPropertyName, ListSortDirection.Ascending);
            }
            ordena<T>(grid, ordem.Item1, ordem.Item2, linhasDeSumario);
        }

        /// <summary>
        /// Ordena a grade pela propriedade; repetir a mesma propriedade inverte a direção.
        /// </summary>
        public void SortGrid<T>(DataGridView grid, string propertyName, int linhasDeSumario)
        {
            var direcao = ordemDasGrades.TryGetValue(grid, out var ordem) && ordem.Item1 == propertyName && ordem.Item2 == ListSortDirection.Ascending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;
            ordena<T>(grid, propertyName, direcao, linhasDeSumario);
        }

        private void ordena<T>(DataGridView grid, string propertyName, ListSortDirection direcao, int linhasDeSumario)
        {
            if (!(grid.DataSource is ExtendedBindingList<T> lista) || string.IsNullOrEmpty(propertyName))
                return;
            lista.OrdenaNaDirecao(propertyName, direcao, linhasDeSumario);
            ordemDasGrades[grid] = Tuple.Create(propertyName, direcao);
            foreach (DataGridViewColumn c in grid.Columns)
            {
                if (c.SortMode != DataGridViewColumnSortMode.NotSortable)
                    c.HeaderCell.SortGlyphDirection = c.DataPropertyName != propertyName ? SortOrder.None
                        : direcao == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
        }

        /// <summary>
        /// Seleciona a linha do item; um objeto de outro tipo é procurado pelo seu Id.
        /// </summary>
        public void SelectRow(DataGridView grid, object item)
        {
            if (item == null)
                return;
            var id = item.GetType().GetProperty("Id")?.GetValue(item);
            var linha = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Equals(r.DataBoundItem, item))
                ?? grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => id != null && r.DataBoundItem?.GetType() != item.GetType()
                    && Equals(r.DataBoundItem?.GetType().GetProperty("Id")?.GetValue(r.DataBoundItem), id));
            if (linha != null)
                grid.SelectRow(linha.Index);
        }

        /// <summary>
        /// Exporta a grade para PDF em A4 e abre o arquivo.
        /// </summary>
        public void exportToPdf(DataGridView grid, string titulo, Dictionary<string, string> descricoesDosFiltros, string rodape, bool paisagem)
        {
            try
            {
                showWaitCursor();
                PdfViewer.View(FileWriter.Write(PdfBuilder.Build(0, grid, titulo, descricoesDosFiltros, rodape, paisagem)));
            }
            catch (Exception e)
            {
                showMessage(e);
            }
            finally
            {
                showDefaultCursor();
            }
        }
    }
}
