namespace GRBase.generico
{
    /// <summary>
    /// Tela filha da janela principal.
    /// </summary>
    public class GenericFormChild : GenericForm
    {
    }
}
