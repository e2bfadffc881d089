/*
 * On Unix or macOS it runs xdg-open directly with the path in quotes; elsewhere the shell opens
 * the file with its associated program.
 */
using System;
using System.Diagnostics;

namespace GRBase
{
    // Opens a generated document with the system's viewer (xdg-open outside Windows).
    internal static class VisualizadorDeArquivos
    {
        public static void Abre(string caminhoDoArquivo)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + caminhoDoArquivo + "\"") { UseShellExecute = false });
            else
                Process.Start(new ProcessStartInfo(caminhoDoArquivo) { UseShellExecute = true });
        }
    }
}
