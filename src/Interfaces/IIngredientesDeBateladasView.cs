using GRBase.generico;

namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela dos ingredientes usados por uma batelada.
    /// </summary>
    public interface IIngredientesDeBateladasView : IView
    {
    }
}
