using System.Globalization;
using System.Windows.Forms;

namespace GRBase.components
{
    /// <summary>
    /// Campo numérico: aceita só algarismos, as casas decimais permitidas e, se permitidos, o sinal,
    /// o separador de milhares e espaços.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public byte AllowedDecimalPlaces { get; set; }
        public bool AllowGroupSeparator { get; set; }
        public bool AllowNegative { get; set; }
        public bool AllowSpace { get; set; }
        public string CustomFormat { get; set; }

        public NumericTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var formato = CultureInfo.CurrentCulture.NumberFormat;
            var c = e.KeyChar.ToString();
            var aceita = char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)
                || (c == formato.NumberDecimalSeparator && AllowedDecimalPlaces > 0 && !Text.Contains(c))
                || (c == formato.NegativeSign && AllowNegative && SelectionStart == 0 && !Text.Contains(c))
                || (c == formato.NumberGroupSeparator && AllowGroupSeparator)
                || (e.KeyChar == ' ' && AllowSpace);
            var separador = Text.IndexOf(formato.NumberDecimalSeparator, System.StringComparison.Ordinal);
            if (aceita && char.IsDigit(e.KeyChar) && separador >= 0 && SelectionStart > separador && SelectionLength == 0
                && Text.Length - separador - 1 >= AllowedDecimalPlaces)
                aceita = false;
            e.Handled = !aceita;
            base.OnKeyPress(e);
        }
    }
}
