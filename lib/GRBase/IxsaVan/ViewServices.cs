namespace IxsaVan
{
    /// <summary>
    /// Serviços de tela com as caixas de mensagem e o cursor do Windows Forms (nome antigo da classe de GRBase).
    /// </summary>
    public class ViewServices : GRBase.ViewServices, Interfaces.IViewServices
    {
    }
}
