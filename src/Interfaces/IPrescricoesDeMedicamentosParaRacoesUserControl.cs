/*
 * Declares the dialog and import operations that the prescriptions user control implements. Each
 * one opens a window for the user or runs an import.
 */
using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.generico.Views;

namespace ValdaRio.Interfaces
{
   public interface IPrescricoesDeMedicamentosParaRacoesUserControl
   {
      bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo);
      /// <summary>
      /// In the shown implementation, this and the two item pickers return null unless the dialog
      /// closes with OK.
      /// </summary>
      ClienteFornecedorDTO SelecionaVeterinario(List<ClienteFornecedorDTO> fornecedores);
      SelectableItem SelecionaItemDeEstoque(string titulo, ExtendedSelectableList opcoes);
      SelectableItem SelecionaGranja(string titulo, ExtendedSelectableList opcoes);
      bool ImportaDocumentosCompartilhados(string origem, int idOrigem);
   }
}
