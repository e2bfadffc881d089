using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Presentation.Infra.Collections
{
    /// <summary>
    /// Coleção observável para as grades de WPF, preenchida e esvaziada de uma vez.
    /// </summary>
    public class ExtendedObservableCollection<T> : ObservableCollection<T>
    {
        public void AddItem(T item) => Add(item);

        public void ClearAll() => Clear();

        public void Replace(IEnumerable<T> itens)
        {
            Clear();
            foreach (var item in itens)
                Add(item);
        }
    }
}
