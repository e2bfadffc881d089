namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de conferência da pesagem de ingredientes das bateladas.
    /// </summary>
    public interface IConferenciaDePesagemDeIngredientesUserControl
    {
    }
}
