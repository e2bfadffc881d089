/*
 * Implements IViewServices with the Windows Forms cursor and message boxes titled with the
 * application's name. Each dialog first restores the default cursor, so a wait cursor from
 * ShowWaitCursor is not left showing over it.
 */
using System;
using System.Windows.Forms;
using GRBase.Interfaces;

namespace GRBase
{
    /// <summary>
    /// Serviços de tela com as caixas de mensagem e o cursor do Windows Forms.
    /// </summary>
    public class ViewServices : IViewServices
    {
        public void ShowWaitCursor() => Cursor.Current = Cursors.WaitCursor;

        public void ShowDefaultCursor() => Cursor.Current = Cursors.Default;

        public void ShowError(Exception e)
        {
            ShowDefaultCursor();
            MessageBox.Show(e.Message, Presentation.Infra.Context.Context.NomeDoAplicativo, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool Confirm(string mensagem)
        {
            ShowDefaultCursor();
            // True only when the user answers Yes.
            return MessageBox.Show(mensagem, Presentation.Infra.Context.Context.NomeDoAplicativo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
