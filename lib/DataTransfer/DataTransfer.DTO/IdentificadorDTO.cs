namespace DataTransfer.DTO
{
    /// <summary>
    /// Resposta de uma gravação: o identificador, a marca de concorrência e dados livres.
    /// </summary>
    public class IdentificadorDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        public string Dados { get; set; }
    }
}
