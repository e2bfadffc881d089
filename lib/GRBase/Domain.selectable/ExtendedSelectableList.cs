using System.Collections.Generic;

namespace Domain.selectable
{
    /// <summary>
    /// Lista de opções para a escolha de um único item.
    /// </summary>
    public class ExtendedSelectableList : SelectableList
    {
    }

    /// <summary>
    /// Cria listas de seleção a partir de objetos com Id e Nome (ou Descricao).
    /// </summary>
    public class ExtendedSelectableListFactory
    {
        public ExtendedSelectableList Create<TItem>(IEnumerable<TItem> itens) => Create(itens, null);

        /// <summary>
        /// Cria a lista com a descrição tirada da propriedade dada; nula usa Nome, Descricao ou o texto do objeto.
        /// </summary>
        public ExtendedSelectableList Create<TItem>(IEnumerable<TItem> itens, string propriedadeDaDescricao)
        {
            var lista = new ExtendedSelectableList();
            var propriedadeDoId = typeof(TItem).GetProperty("Id");
            var propriedadeDoTexto = propriedadeDaDescricao != null ? typeof(TItem).GetProperty(propriedadeDaDescricao) : typeof(TItem).GetProperty("Nome") ?? typeof(TItem).GetProperty("Descricao");
            foreach (var item in itens)
            {
                lista.Add(new SelectableItem
                {
                    Id = propriedadeDoId == null ? 0 : (int)propriedadeDoId.GetValue(item),
                    Caption = propriedadeDoTexto == null ? item?.ToString() : propriedadeDoTexto.GetValue(item) as string,
                    Objeto = item
                });
            }
            return lista;
        }
    }
}
