using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Infra.Type
{
    /// <summary>
    /// Lista para grades com ordenação por propriedade e busca textual sobre todos os itens incluídos.
    /// </summary>
    public class ExtendedBindingList<T> : BindingList<T>, ITypedList
    {
        // Every item added through AddItem/Replace/InsertNewItem, whether or not the search shows it.
        private readonly List<T> todos = new List<T>();

        public string SortProperty { get; private set; }
        public ListSortDirection? SortDirection { get; private set; }

        public ExtendedBindingList()
        {
        }

        public ExtendedBindingList(IList<T> itens)
        {
            foreach (var item in itens)
                AddItem(item);
        }

        /// <summary>
        /// Índice da última linha.
        /// </summary>
        public int LastIndex => Count - 1;

        public void AddItem(T item)
        {
            todos.Add(item);
            Add(item);
        }

        public void InsertNewItem(int index, T item)
        {
            var posicao = index < Count ? todos.IndexOf(this[index]) : -1;
            todos.Insert(posicao < 0 ? todos.Count : posicao, item);
            Insert(index, item);
        }

        public void RemoveItem(T item)
        {
            todos.Remove(item);
            Remove(item);
        }

        public void ClearAll()
        {
            todos.Clear();
            Clear();
        }

        /// <summary>
        /// Substitui todos os itens, sem busca aplicada.
        /// </summary>
        public void Replace(IEnumerable<T> itens)
        {
            todos.Clear();
            todos.AddRange(itens);
            recarrega(todos);
        }

        /// <summary>
        /// Mostra só os itens em que alguma propriedade contém o texto; texto vazio mostra todos.
        /// </summary>
        public void Search(string texto) => Search(texto, 0);

        /// <summary>
        /// Busca como Search(texto), mantendo sempre no fim as últimas linhas de sumário.
        /// </summary>
        public void Search(string texto, int linhasDeSumario) => recarrega(busca(todos, texto, linhasDeSumario, SortProperty, SortDirection));

        // The rows that hold the text, in the sort order, then the summary rows.
        internal static List<T> busca(List<T> todos, string texto, int linhasDeSumario, string propriedade, ListSortDirection? direcao)
        {
            var corpo = todos.Take(todos.Count - linhasDeSumario).ToList();
            var itens = string.IsNullOrEmpty(texto) ? corpo : corpo.Where(i => contem(i, texto)).ToList();
            return (propriedade == null ? itens : ordena(itens, propriedade, direcao.Value)).Concat(todos.Skip(corpo.Count)).ToList();
        }

        /// <summary>
        /// Ordena pela propriedade; repetir a mesma propriedade inverte a direção.
        /// </summary>
        public void Sort(string propertyName) => Sort(propertyName, ListSortDirection.Ascending);

        /// <summary>
        /// Ordena pela propriedade, começando pela direção dada; repetir a mesma propriedade inverte a direção.
        /// </summary>
        public void Sort(string propertyName, ListSortDirection direcao) => Sort(propertyName, direcao, 0);

        /// <summary>
        /// Ordena como Sort(propriedade, direção), mantendo no fim as últimas linhas de sumário.
        /// </summary>
        public void Sort(string propertyName, ListSortDirection direcao, int linhasDeSumario)
        {
            if (propertyName == SortProperty)
                direcao = SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            OrdenaNaDirecao(propertyName, direcao, linhasDeSumario);
        }

        // Sorts in the given direction, whatever the previous order.
        internal void OrdenaNaDirecao(string propertyName, ListSortDirection direcao, int linhasDeSumario)
        {
            if (string.IsNullOrEmpty(propertyName))
                return;
            SortProperty = propertyName;
            SortDirection = direcao;

            var corpo = this.Take(Count - linhasDeSumario).ToList();
            var sumario = this.Skip(Count - linhasDeSumario).ToList();
            recarrega(ordena(corpo, propertyName, direcao).Concat(sumario).ToList());
        }

        /// <summary>
        /// The properties of T, whatever the runtime type of the first item (Mono's grids read that
        /// one otherwise, and a totals row of a derived type would shift every column).
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => TypeDescriptor.GetProperties(typeof(T));

        public string GetListName(PropertyDescriptor[] listAccessors) => typeof(T).Name;

        internal static List<T> ordena(List<T> itens, string propriedade, ListSortDirection direcao)
        {
            var info = typeof(T).GetProperty(propriedade);
            if (info == null)
                return itens;
            Func<T, object> chave = i => i == null ? null : info.GetValue(i);
            return (direcao == ListSortDirection.Ascending ? itens.OrderBy(chave, Comparer<object>.Default) : itens.OrderByDescending(chave, Comparer<object>.Default)).ToList();
        }

        internal static bool contem(T item, string texto)
        {
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var valor = p.GetValue(item);
                if (valor != null && !(valor is string || valor is IFormattable))
                    continue;
                var textoDoValor = valor is IFormattable f ? f.ToString(null, CultureInfo.CurrentCulture) : valor?.ToString();
                if (textoDoValor != null && textoDoValor.IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    return true;
            }
            return false;
        }

        private void recarrega(List<T> itens)
        {
            var avisavaAlteracoes = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Clear();
            foreach (var i in itens.ToList())
                Add(i);
            RaiseListChangedEvents = avisavaAlteracoes;
            if (avisavaAlteracoes)
                ResetBindings();
        }
    }
}
