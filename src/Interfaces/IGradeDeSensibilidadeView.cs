namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de edição de uma grade de sensibilidade.
    /// </summary>
    public interface IGradeDeSensibilidadeView
    {
    }
}
