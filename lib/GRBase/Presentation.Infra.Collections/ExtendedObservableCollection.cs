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
        public void Search(string texto, int linhasDeSumario) =>
            recarrega(ExtendedBindingList<T>.busca(todos, texto, linhasDeSumario, SortProperty, SortDirection));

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
