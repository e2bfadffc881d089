using Domain.selectable;
using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de edição de uma fórmula de ração.
    /// </summary>
    public interface IFormulaDeRacaoView : IView
    {
        /// <summary>
        /// Escolhe um item de estoque entre as opções.
        /// </summary>
        /// <param name="titulo">Título da escolha.</param>
        /// <param name="opcoes">Os itens que podem ser escolhidos.</param>
        /// <returns>O item escolhido, ou nulo quando a escolha é cancelada.</returns>
        SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes);

        /// <summary>
        /// Apresenta a planilha gerada.
        /// </summary>
        /// <param name="fileName">Caminho da planilha.</param>
        void ApresentaDocumentoExcel(string fileName);
    }
}
