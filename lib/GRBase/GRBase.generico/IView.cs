using System;
using DataTransfer.DTO;
using Domain.selectable;

namespace GRBase.generico
{
    /// <summary>
    /// Assinatura comum das telas.
    /// </summary>
    public interface IView
    {
        void showWaitCursor();
        void showDefaultCursor();
        void showMessage(Exception e);
        void showMessage(string message);
        void showInfo(string message);

        /// <summary>
        /// Pergunta ao usuário; verdadeiro quando ele responde sim.
        /// </summary>
        bool Confirma(string pergunta);

        /// <summary>
        /// Edita as opções do filtro de uma coluna; verdadeiro quando confirmado.
        /// </summary>
        bool SelecionaOpcoesDeAutoFiltro(SelectableList opcoes);

        /// <summary>
        /// Edita um período de até o número de dias dado; verdadeiro quando confirmado.
        /// </summary>
        bool EditaPeriodo(BasicPeriodoDTO periodo, int numeroMaximoDeDias);

        /// <summary>
        /// Fecha a tela, confirmada ou cancelada.
        /// </summary>
        void Fecha(bool confirmado);
    }
}
