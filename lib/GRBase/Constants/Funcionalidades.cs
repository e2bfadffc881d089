namespace Constants
{
    /// <summary>
    /// Os identificadores das funcionalidades que as permissões do usuário liberam.
    /// </summary>
    public static class Funcionalidades
    {
        public const int RegistrarProducao = 1185;
        public const int ExcluirRegistroDeProducao = 1186;
    }
}
