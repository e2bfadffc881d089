/*
 * Pairs a text box with a narrow date picker docked to its right. Leaving the text box reformats
 * what was typed as dd/MM/yyyy, and closing the calendar overwrites the text with the picked date.
 */
using System;
using System.Windows.Forms;
using Infra.TypeExtension;

namespace GRBase.components
{
    /// <summary>
    /// Campo de data dd/MM/yyyy com calendário; a digitação parcial é completada ao sair do campo.
    /// </summary>
    public class DateTextBox : UserControl
    {
        public TextBox TextBox { get; } = new TextBox { Dock = DockStyle.Fill };
        public DateTimePicker Picker { get; } = new DateTimePicker { Dock = DockStyle.Right, Width = 18, Format = DateTimePickerFormat.Short, TabStop = false };

        public DateTextBox()
        {
            Controls.Add(TextBox);
            Controls.Add(Picker);
            Height = TextBox.PreferredHeight;
            TextBox.Validating += (s, e) =>
            {
                var data = TextBox.Text.FormatAndParse();
                // A DateTime.MinValue result is treated as unparsable, and the typed text is then
                // left unchanged.
                if (data != DateTime.MinValue)
                    TextBox.Text = data.ToString("dd/MM/yyyy");
            };
            Picker.CloseUp += (s, e) => TextBox.Text = Picker.Value.ToString("dd/MM/yyyy");
        }
    }
}
