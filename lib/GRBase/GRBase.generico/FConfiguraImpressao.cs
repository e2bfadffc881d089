using System.Drawing;
using System.Windows.Forms;

namespace GRBase.generico
{
    /// <summary>
    /// Escolha do papel e da orientação de um relatório em PDF.
    /// </summary>
    public class FConfiguraImpressao : Form
    {
        /// <summary>
        /// Papéis na ordem da tabela de PdfBuilder: A4, A3, Carta, Ofício.
        /// </summary>
        public ComboBox cbPapel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 150 };
        public ComboBox cbOrientacao = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 42), Width = 150 };

        public FConfiguraImpressao()
        {
            Text = "Configuração da impressão";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(260, 115);
            cbPapel.Items.AddRange(new object[] { "A4", "A3", "Carta", "Ofício" });
            cbPapel.SelectedIndex = 0;
            cbOrientacao.Items.AddRange(new object[] { "Retrato", "Paisagem" });
            cbOrientacao.SelectedIndex = 0;
            var btOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(84, 80) };
            var btCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(165, 80) };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Papel:", Location = new Point(12, 15), AutoSize = true }, cbPapel,
                new Label { Text = "Orientação:", Location = new Point(12, 45), AutoSize = true }, cbOrientacao,
                btOk, btCancelar
            });
            AcceptButton = btOk;
            CancelButton = btCancelar;
        }
    }
}
