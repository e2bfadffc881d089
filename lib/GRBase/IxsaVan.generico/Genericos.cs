namespace IxsaVan.generico
{
    /// <summary>
    /// Tela filha da janela principal (nome antigo da de GRBase).
    /// </summary>
    public class GenericFormChild : GRBase.generico.GenericFormChild
    {
    }

    /// <summary>
    /// Escolha do papel e da orientação de um relatório (nome antigo da de GRBase).
    /// </summary>
    public class FConfiguraImpressao : GRBase.generico.FConfiguraImpressao
    {
    }
}
