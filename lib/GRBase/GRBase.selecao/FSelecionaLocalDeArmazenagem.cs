using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.generico.Views;

namespace GRBase.selecao
{
    /// <summary>
    /// Escolhe um local de armazenagem.
    /// </summary>
    public class FSelecionaLocalDeArmazenagem : SelecionaItemView
    {
        public FSelecionaLocalDeArmazenagem(List<LocalDeArmazenagemDTO> locais)
            : base("Selecione o local de armazenagem", new ExtendedSelectableListFactory().Create(locais))
        {
        }

        public LocalDeArmazenagemDTO LocalSelecionado => ItemSelecionado?.Objeto as LocalDeArmazenagemDTO;
    }
}
