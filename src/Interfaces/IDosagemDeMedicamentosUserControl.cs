namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura da tela de dosagem de medicamentos das bateladas.
    /// </summary>
    public interface IDosagemDeMedicamentosUserControl
    {
    }
}
