using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace GRBase.servicos
{
    /// <summary>
    /// Anexa arquivos a um registro de uma origem, como documentos compartilhados.
    /// </summary>
    public class ImportadorDeDocumentosCompartilhados
    {
        private readonly Form dono;

        public ImportadorDeDocumentosCompartilhados(Form dono)
        {
            this.dono = dono;
        }

        /// <summary>
        /// Importa os arquivos para o registro; sem arquivos, o usuário os escolhe.
        /// </summary>
        /// <param name="arquivos">Os caminhos dos arquivos (IEnumerable de string), ou nulo.</param>
        /// <returns>Verdadeiro se algum arquivo foi importado.</returns>
        public bool Importa(object arquivos, string origem, int idOrigem)
        {
            var caminhos = (arquivos as IEnumerable<string>)?.ToList();
            if (caminhos == null)
            {
                using (var dialogo = new OpenFileDialog { Multiselect = true, Title = "Selecione os documentos" })
                {
                    if (dialogo.ShowDialog(dono) != DialogResult.OK)
                        return false;
                    caminhos = dialogo.FileNames.ToList();
                }
            }
            foreach (var caminho in caminhos)
            {
                RestClient.Post<IdentificadorDTO>("AdministracaoAPI/DocumentosCompartilhados/Importa", new DocumentoCompartilhadoDTO
                {
                    Origem = origem, IdOrigem = idOrigem, Nome = Path.GetFileNameWithoutExtension(caminho), Extensao = Path.GetExtension(caminho),
                    Conteudo = File.ReadAllBytes(caminho)
                });
            }
            return caminhos.Any();
        }
    }
}
