using System;
using System.IO;

namespace ExcelUtility
{
    /// <summary>
    /// Gera nomes de planilhas temporárias.
    /// </summary>
    public class ExcelFileNameGenerator
    {
        public string Name() => Path.Combine(Path.GetTempPath(), $"ValdaRio-{Guid.NewGuid():N}.xlsx");
    }
}
