namespace GRBase.viewModel.collections
{
    // The list screens import this namespace; their collections live in Infra.Type.
    public static class Colecoes
    {
    }
}
