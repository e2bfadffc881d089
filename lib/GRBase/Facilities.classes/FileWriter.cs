using System;
using System.IO;

namespace Facilities.classes
{
    /// <summary>
    /// Grava documentos gerados em arquivos temporários.
    /// </summary>
    public static class FileWriter
    {
        /// <summary>
        /// Grava o PDF num arquivo temporário novo e devolve o caminho.
        /// </summary>
        public static string Write(MemoryStream conteudo)
        {
            var caminho = Path.Combine(Path.GetTempPath(), $"ValdaRio-{Guid.NewGuid():N}.pdf");
            File.WriteAllBytes(caminho, conteudo.ToArray());
            return caminho;
        }
    }
}
