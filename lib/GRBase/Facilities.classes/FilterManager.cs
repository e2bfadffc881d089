using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Domain.selectable;
using Domain.service;
using Infra.Type;

namespace Facilities.classes
{
    /// <summary>
    /// Filtro de colunas no estilo de planilha: cada coluna tem a lista dos seus valores, marcados ou não.
    /// </summary>
    public class FilterManager<T>
    {
        private Dictionary<string, SelectableList> opcoes = new Dictionary<string, SelectableList>();

        /// <summary>
        /// Todos os itens, inclusive os escondidos pelos filtros.
        /// </summary>
        public List<T> OriginalData { get; private set; }

        /// <summary>
        /// Os itens que passam por todos os filtros.
        /// </summary>
        public ExtendedBindingList<T> FilteredData { get; } = new ExtendedBindingList<T>();

        public FilterManager() : this(new List<T>())
        {
        }

        public FilterManager(IEnumerable<T> dadosOriginais)
        {
            OriginalData = dadosOriginais.ToList();
            ApplyFilters();
        }

        /// <summary>
        /// As opções da coluna: os valores distintos da propriedade, todos marcados de início. Devolve
        /// sempre a mesma lista para a mesma coluna, acrescida dos valores novos.
        /// </summary>
        public SelectableList GetOptions(string nomeDaPropriedade)
        {
            if (!opcoes.TryGetValue(nomeDaPropriedade, out var lista))
                opcoes[nomeDaPropriedade] = lista = new SelectableList();

            var valores = OriginalData.Select(i => valor(i, nomeDaPropriedade)).Distinct().OrderBy(v => v.Item1, Comparer<object>.Default);
            foreach (var v in valores.Where(v => lista.All(o => o.Caption != v.Item2)))
                lista.Add(new SelectableItem { Caption = v.Item2, IsSelected = true });
            return lista;
        }

        public bool IsFiltered(string nomeDaPropriedade) =>
            nomeDaPropriedade != null && opcoes.TryGetValue(nomeDaPropriedade, out var lista) && lista.Any(o => !o.IsSelected);

        /// <summary>
        /// Refaz os dados filtrados a partir dos originais.
        /// </summary>
        public void ApplyFilters()
        {
            FilteredData.Replace(OriginalData.Where(passa).ToList());
        }

        public void ReplaceOriginalData(List<T> novos)
        {
            OriginalData = novos.ToList();
            ApplyFilters();
        }

        public void Insert(int index, T item)
        {
            OriginalData.Add(item);
            FilteredData.InsertNewItem(Math.Min(Math.Max(index, 0), FilteredData.Count), item);
        }

        public void Add(T item)
        {
            OriginalData.Add(item);
            if (passa(item))
                FilteredData.AddItem(item);
        }

        public void Remove(T item)
        {
            OriginalData.Remove(item);
            FilteredData.RemoveItem(item);
        }

        /// <summary>
        /// Substitui o item na posição, para que a linha seja redesenhada.
        /// </summary>
        public void SetItem(int index, T item)
        {
            var antigo = FilteredData[index];
            var posicao = OriginalData.IndexOf(antigo);
            if (posicao >= 0)
                OriginalData[posicao] = item;
            FilteredData[index] = item;
        }

        /// <summary>
        /// Cópia com as opções independentes e os mesmos dados.
        /// </summary>
        public FilterManager<T> Clone()
        {
            var copia = new FilterManager<T>(OriginalData);
            Copy(this, copia);
            return copia;
        }

        /// <summary>
        /// Copia as opções de filtro da origem para o destino.
        /// </summary>
        public static void Copy(FilterManager<T> origem, FilterManager<T> destino)
        {
            destino.opcoes = origem.opcoes.ToDictionary(o => o.Key, o => CloneObject<SelectableList>.Clone(o.Value));
        }

        private bool passa(T item) =>
            opcoes.All(o => o.Value.All(v => v.IsSelected || v.Caption != valor(item, o.Key).Item2));

        // The value of a property and the text that stands for it in the options.
        private static Tuple<object, string> valor(T item, string nomeDaPropriedade)
        {
            var v = typeof(T).GetProperty(nomeDaPropriedade)?.GetValue(item);
            string texto;
            if (v == null)
                texto = "(Vazio)";
            else if (v is DateTime data)
                texto = data.TimeOfDay == TimeSpan.Zero ? data.ToString("dd/MM/yyyy") : data.ToString("dd/MM/yyyy HH:mm");
            else
                texto = Convert.ToString(v, CultureInfo.CurrentCulture);
            return Tuple.Create(v, texto);
        }
    }
}
