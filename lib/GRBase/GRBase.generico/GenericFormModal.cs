using System.Windows.Forms;

namespace GRBase.generico
{
    /// <summary>
    /// Diálogo modal de edição, que pode ser aberto só para consulta.
    /// </summary>
    public class GenericFormModal : GenericForm
    {
        public GenericFormModal()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Põe a tela inteira em modo de consulta.
        /// </summary>
        public virtual void AplicaModoConsulta()
        {
            AplicaModoConsulta(this);
        }

        /// <summary>
        /// Torna somente leitura os campos dentro do controle e esconde os botões de edição.
        /// </summary>
        public void AplicaModoConsulta(Control raiz)
        {
            foreach (Control c in raiz.Controls)
            {
                switch (c)
                {
                    case TextBoxBase texto:
                        texto.ReadOnly = true;
                        break;
                    case DataGridView grade:
                        grade.ReadOnly = true;
                        grade.AllowUserToAddRows = false;
                        grade.AllowUserToDeleteRows = false;
                        break;
                    case Button botao:
                        botao.Visible = false;
                        break;
                    case ToolStrip barra:
                        foreach (ToolStripItem item in barra.Items)
                            item.Enabled = false;
                        break;
                    case ComboBox _:
                    case CheckBox _:
                    case RadioButton _:
                    case DateTimePicker _:
                    case NumericUpDown _:
                        c.Enabled = false;
                        break;
                    default:
                        AplicaModoConsulta(c);
                        break;
                }
            }
        }
    }
}
