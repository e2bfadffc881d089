using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
    /// <summary>
    /// As formas do iTextSharp 4 que os relatórios usam e que o porte não tem.
    /// </summary>
    public static class ExtensoesDoITextSharp
    {
        /// <summary>
        /// Acrescenta o texto na fonte da frase.
        /// </summary>
        public static bool Add(this Phrase frase, string texto) => frase.Add(new Chunk(texto, frase.Font));

        /// <summary>
        /// Acrescenta uma célula com o texto na fonte dada.
        /// </summary>
        public static void AddCell(this PdfPTable tabela, string texto, Font fonte) => tabela.AddCell(new Phrase(texto, fonte));
    }
}
