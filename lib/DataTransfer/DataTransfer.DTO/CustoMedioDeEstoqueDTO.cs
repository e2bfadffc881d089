namespace DataTransfer.DTO
{
    /// <summary>
    /// Custo médio de um item de estoque num local de armazenagem.
    /// </summary>
    public class CustoMedioDeEstoqueDTO
    {
        public int IdLocalDeArmazenagem { get; set; }
        public int IdItemDeEstoque { get; set; }
        public decimal CustoMedio { get; set; }
    }
}
