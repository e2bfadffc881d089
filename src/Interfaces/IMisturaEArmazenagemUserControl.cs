using System.Collections.Generic;
using DataTransfer.DTO;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura do input para seleção de locais de armazenagem.
    /// </summary>
    public interface IMisturaEArmazenagemUserControl
    {
        /// <summary>
        /// Seleciona um local de armazenagem.
        /// </summary>
        /// <param name="locais">Uma coleção de locais</param>
        /// <returns>O local selecionado ou nulo.</returns>
        LocalDeArmazenagemDTO SelecionaLocalDeArmazenagem(List<LocalDeArmazenagemDTO> locais);
    }
}
