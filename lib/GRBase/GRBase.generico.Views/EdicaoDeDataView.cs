using System;
using System.Drawing;
using System.Windows.Forms;
using GRBase.components;
using Infra.TypeExtension;

namespace GRBase.generico.Views
{
    /// <summary>
    /// Pede uma data, sugerindo uma.
    /// </summary>
    public class EdicaoDeDataView : Form
    {
        private readonly DateTextBox tbData = new DateTextBox { Location = new Point(12, 12), Width = 104 };

        /// <summary>
        /// A data informada.
        /// </summary>
        public DateTime Data { get; private set; }

        public EdicaoDeDataView(string titulo, DateTime dataSugerida)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(260, 80);
            tbData.TextBox.Text = dataSugerida.ToString("dd/MM/yyyy");
            var btOk = new Button { Text = "OK", Location = new Point(92, 46) };
            var btCancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(173, 46) };
            btOk.Click += btOk_Click;
            Controls.AddRange(new Control[] { tbData, btOk, btCancelar });
            AcceptButton = btOk;
            CancelButton = btCancelar;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            Data = tbData.TextBox.Text.FormatAndParse();
            if (Data == DateTime.MinValue)
            {
                MessageBox.Show(this, "Data inválida!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
