namespace ValdaRio.Interfaces
{
    /// <summary>
    /// Assinatura de uma consulta a movimentações de lotes do relatório de lotes de ingredientes para rações.
    /// </summary>
    public interface IRelatorioDeLotesIngredientesParaRacoesView
    {
        /// <summary>
        /// Consulta a movimentação do lote desejado.
        /// </summary>
        /// <param name="idLote">Id do lote desejado.</param>
        /// <returns>Verdadeiro se confirmou o diálogo.</returns>
        bool ConsultaMovimentacao(int idLote);
    }
}
