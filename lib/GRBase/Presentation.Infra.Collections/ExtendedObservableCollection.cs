using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Infra.Type;

namespace Presentation.Infra.Collections
{
    /// <summary>
    /// Coleção observável para as grades de WPF, com ordenação por propriedade e busca textual sobre todos os itens incluídos.
    /// </summary>
    public class ExtendedObservableCollection<T> : ObservableCollection<T>
    {
        // Every item added through AddItem/Replace, whether or not the search shows it.
        private readonly List<T> todos = new List<T>();

        public string SortProperty { get; private set; }

        public ListSortDirection? SortDirection { get; private set; }

        public void AddItem(T item)
        {
            todos.Add(item);
            Add(item);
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
        public void Search(string texto)
        {
            var itens = string.IsNullOrEmpty(texto) ? todos : todos.Where(i => ExtendedBindingList<T>.contem(i, texto)).ToList();
            recarrega(SortProperty == null ? itens : ExtendedBindingList<T>.ordena(itens, SortProperty, SortDirection.Value));
        }

        /// <summary>
        /// Ordena pela propriedade; repetir a mesma propriedade inverte a direção.
        /// </summary>
        public void Sort(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return;
            SortDirection = propertyName == SortProperty && SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            SortProperty = propertyName;
            recarrega(ExtendedBindingList<T>.ordena(this.ToList(), propertyName, SortDirection.Value));
        }

        private void recarrega(List<T> itens)
        {
            var novos = itens.ToList();
            Items.Clear();
            foreach (var i in novos)
                Items.Add(i);
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
