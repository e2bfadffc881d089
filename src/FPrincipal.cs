/*
 * Main window of the ration module, where each menu click builds a new screen. Most entries go
 * through abre, which calls the given factory and shows the result as a non-modal MDI child,
 * reporting any exception in a message box. The inventory entry instead opens a modal dialog on a
 * fresh DTO and disposes it on close. Several entries wrap a user control in a
 * ControleWpfMdiChildView, giving it a title and a factory whose parameter some controls receive.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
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
                // The factory runs inside the try so a constructor exception is reported too;
                // every call makes a new instance, so repeated clicks open more windows.
                var tela = criaTela();
                // Set before Show so the screen opens inside this window.
                tela.MdiParent = this;
                tela.Show();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnFormulasDeRacoes_Click(object sender, EventArgs e) => abre(() => new FormulasDeRacoesView());

        private void mnPedidosDeRacoes_Click(object sender, EventArgs e) => abre(() => new FPedidosDeRacoes());

        private void mnInventarioDeRacoes_Click(object sender, EventArgs e)
        {
            try
            {
                // Modal, so the main window waits until it closes; using disposes it afterwards.
                using (var tela = new FCriaInventarioDeRacoes(new InventarioDeRacoesEmGranjaDTO()))
                    tela.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnOrdensDeCarregamento_Click(object sender, EventArgs e) => abre(() => new OrdensDeCarregamentoDeRacoesView());

        private void mnAnalisesDeMilho_Click(object sender, EventArgs e) => abre(() => new AnalisesDeMilhoView());

        private void mnConsumoDeRacoes_Click(object sender, EventArgs e) => abre(() => new ConsumoDeRacoesView());

        private void mnProducaoDeRacoes_Click(object sender, EventArgs e) => abre(() => new ProducaoDeRacoesView());

        private void mnConsumoDeIngredientes_Click(object sender, EventArgs e) => abre(() => new ConsumoDeIngredientesDeRacoesView());

        private void mnCustosPorFormula_Click(object sender, EventArgs e) => abre(() => new CustosPorFormulaView());

        /// <summary>
        /// The title passed matches the menu text.
        /// </summary>
        private void mnRelatorioDeLotesDeIngredientes_Click(object sender, EventArgs e) => abre(() => new MDIChilds.ControleWpfMdiChildView("282 - Relatório de lotes de ingredientes para rações", dono => new UserControls.RelatorioDeLotesIngredientesParaRacoesView()));

        private void mnGradesDeSensibilidade_Click(object sender, EventArgs e) => abre(() => new MDIChilds.ControleWpfMdiChildView("265 - Grades de Sensibilidade", dono => new UserControls.GradesDeSensibilidadeUserControl(dono)));

        private void mnPlanosDiarios_Click(object sender, EventArgs e) => abre(() => new MDIChilds.ControleWpfMdiChildView("Planos diários de produção de rações", dono => new UserControls.PlanosDiariosDeProducaoDeRacoesUserControl(dono)));

        private void mnWorkflowDeProducao_Click(object sender, EventArgs e) => abre(() => new MDIChilds.ControleWpfMdiChildView("Workflow de produção de rações", dono => new UserControls.WorkflowDeProducaoDeRacoesUserControl(dono)));

        private void mnPrescricoes_Click(object sender, EventArgs e) => abre(() => new MDIChilds.PrescricoesDeMedicamentosParaRacoesMdiChildView());
    }
}
