namespace IxsaVan.Interfaces
{
    /// <summary>
    /// Serviços de tela para os view models (nome antigo da interface de GRBase).
    /// </summary>
    public interface IViewServices : GRBase.Interfaces.IViewServices
    {
    }
}
