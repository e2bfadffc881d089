namespace Domain.entity
{
    /// <summary>
    /// Granja que recebe rações.
    /// </summary>
    public class Granja
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        /// <summary>
        /// Indica se a granja está ativa.
        /// </summary>
        public bool SituacaoAsBoolean { get; set; }

        public int IdLocalDeArmazenagem { get; set; }
    }
}
