using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de edição de uma análise de qualidade de milho; as perguntas, mensagens,
    /// cursores e o fechamento vêm de IView.
    /// </summary>
    public interface IAnaliseDeMilhoView : IView
    {
    }
}
