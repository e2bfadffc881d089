namespace Presentation.Infra.Context
{
    /// <summary>
    /// Contexto da aplicação em execução.
    /// </summary>
    public static class Context
    {
        /// <summary>
        /// Nome do aplicativo, impresso nos relatórios e planilhas.
        /// </summary>
        public static string NomeDoAplicativo { get; set; } = "ValdaRio";
    }
}
