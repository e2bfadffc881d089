using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.components;
using Infra.TypeExtension;

namespace GRBase.generico.Views
{
    /// <summary>
    /// Edita um período de datas, limitado a um número de dias.
    /// </summary>
    public class EdicaoDePeriodoView : Form
    {
        private readonly BasicPeriodoDTO periodo;
        private readonly int numeroMaximoDeDias;
        private readonly DateTextBox tbDataInicial = new DateTextBox { Location = new Point(12, 12), Width = 104 };
        private readonly DateTextBox tbDataFinal = new DateTextBox { Location = new Point(140, 12), Width = 104 };

        public EdicaoDePeriodoView(BasicPeriodoDTO periodo, int numeroMaximoDeDias)
        {
            this.periodo = periodo;
            this.numeroMaximoDeDias = numeroMaximoDeDias;
            Text = "Período";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(260, 80);
            tbDataInicial.TextBox.Text = periodo.DataInicial == DateTime.MinValue ? "" : periodo.DataInicial.ToString("dd/MM/yyyy");
            tbDataFinal.TextBox.Text = periodo.DataFinal == DateTime.MinValue ? "" : periodo.DataFinal.ToString("dd/MM/yyyy");
            var btOk = new Button { Text = "OK", Location = new Point(92, 46) };
            var btCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(173, 46) };
            btOk.Click += btOk_Click;
            Controls.AddRange(new Control[] { tbDataInicial, new Label { Text = "a", Location = new Point(122, 15), AutoSize = true }, tbDataFinal, btOk, btCancelar });
            AcceptButton = btOk;
            CancelButton = btCancelar;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            var inicio = tbDataInicial.TextBox.Text.FormatAndParse();
            var fim = tbDataFinal.TextBox.Text.FormatAndParse();
            var erros = new StringBuilder();
            if (inicio == DateTime.MinValue)
                erros.AppendLine("Data inicial não informada!");
            if (fim == DateTime.MinValue)
                erros.AppendLine("Data final não informada!");
            if (erros.Length == 0 && fim < inicio)
                erros.AppendLine("Data final menor que data inicial!");
            if (erros.Length == 0 && (fim - inicio).Days > numeroMaximoDeDias)
                erros.AppendLine($"Período superior a {numeroMaximoDeDias} dias!");
            if (erros.Length > 0)
            {
                MessageBox.Show(this, erros.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            periodo.DataInicial = inicio;
            periodo.DataFinal = fim;
            DialogResult = DialogResult.OK;
        }
    }
}
