namespace PdfUtility
{
    /// <summary>
    /// Abre um PDF no visualizador do sistema.
    /// </summary>
    public static class PdfViewer
    {
        public static void View(string caminhoDoArquivo) => GRBase.VisualizadorDeArquivos.Abre(caminhoDoArquivo);
    }
}
