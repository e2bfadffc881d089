namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de pesagem de macro ingredientes das bateladas.
    /// </summary>
    public interface IPesagemDeMacroIngredientesUserControl
    {
    }
}
