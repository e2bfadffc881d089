using System;
using System.Diagnostics;

namespace IxsaVan.facilities
{
    /// <summary>
    /// Leitor de balança serial (nome antigo do de GRBase).
    /// </summary>
    public class LeitorDeBalancaSerial : GRBase.facilities.LeitorDeBalancaSerial
    {
    }

    /// <summary>
    /// Leitor de balança em rede; the stand-in device reads it as it reads a serial scale.
    /// </summary>
    public class LeitorDeBalancaTcpIp : GRBase.facilities.LeitorDeBalancaSerial
    {
    }

    /// <summary>
    /// Envia um arquivo à impressora padrão.
    /// </summary>
    public static class ImpressorDeArquivo
    {
        public static void Imprime(string caminhoDoArquivo)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                Process.Start(new ProcessStartInfo("lp", "\"" + caminhoDoArquivo + "\"") { UseShellExecute = false });
            else
                Process.Start(new ProcessStartInfo(caminhoDoArquivo) { Verb = "print", UseShellExecute = true, CreateNoWindow = true });
        }
    }
}
