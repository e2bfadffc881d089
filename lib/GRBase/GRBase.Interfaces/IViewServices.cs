using System;

namespace GRBase.Interfaces
{
    /// <summary>
    /// Serviços de tela para os view models: cursores, erros e confirmações.
    /// </summary>
    public interface IViewServices
    {
        void ShowWaitCursor();
        void ShowDefaultCursor();
        void ShowError(Exception e);

        /// <summary>
        /// Pergunta ao usuário; verdadeiro quando ele responde sim.
        /// </summary>
        bool Confirm(string mensagem);
    }
}
