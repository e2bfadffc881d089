using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.generico.Views;

namespace GRBase.selecao
{
    /// <summary>
    /// Escolhe um cliente ou fornecedor.
    /// </summary>
    public class FSelecionaClienteFornecedor : SelecionaItemView
    {
        public FSelecionaClienteFornecedor(List<ClienteFornecedorDTO> clientesFornecedores)
            : base("Selecione o fornecedor", new ExtendedSelectableListFactory().Create(clientesFornecedores))
        {
        }

        public ClienteFornecedorDTO ClienteFornecedorSelecionado => ItemSelecionado?.Objeto as ClienteFornecedorDTO;
    }
}
