using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela do relatório de produção de rações; o período, os filtros, as mensagens e
    /// os cursores vêm de IView.
    /// </summary>
    public interface IProducaoDeRacoesView : IView
    {
    }
}
