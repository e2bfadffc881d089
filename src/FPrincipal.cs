using System;
using System.Windows.Forms;
using ValdaRio.Views;

namespace ValdaRio
{
    /// <summary>
    /// Main window: the module's screens, each opened from the menu as an MDI child.
    /// </summary>
    public partial class FPrincipal : Form
    {
        public FPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A screen that fails to open shows its error and leaves the program running.
        /// </summary>
        private void abre(Func<Form> criaTela)
        {
            try
            {
                var tela = criaTela();
                tela.MdiParent = this;
                tela.Show();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnFormulasDeRacoes_Click(object sender, EventArgs e) => abre(() => new FormulasDeRacoesView());
    }
}
