using System.Globalization;

namespace Infra.TypeExtension
{
    /// <summary>
    /// Conversões de textos.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// O inteiro do texto, ou 0 quando inválido.
        /// </summary>
        public static int ToInt(this string s) => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;

        /// <summary>
        /// O decimal do texto com o separador decimal dado, ou 0 quando inválido.
        /// </summary>
        public static decimal ToDecimal(this string s, string separadorDecimal) =>
            decimal.TryParse(s, NumberStyles.Number, new NumberFormatInfo { NumberDecimalSeparator = separadorDecimal, NumberGroupSeparator = separadorDecimal == "." ? "," : "." }, out var v) ? v : 0;

        /// <summary>
        /// A data dd/MM/yyyy do texto, ou DateTime.MinValue quando vazia ou inválida.
        /// </summary>
        public static System.DateTime ToDateTime(this string s) =>
            System.DateTime.TryParseExact(s ?? "", "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) ? data : System.DateTime.MinValue;

        /// <summary>
        /// Completa o texto à direita com o preenchimento até o tamanho.
        /// </summary>
        public static string Complete(this string s, int tamanho, string preenchimento)
        {
            var texto = s ?? string.Empty;
            while (texto.Length < tamanho)
                texto += preenchimento;
            return texto.Substring(0, System.Math.Max(tamanho, (s ?? string.Empty).Length));
        }

        /// <summary>
        /// A hora HH:mm do texto, ou zero quando inválida.
        /// </summary>
        public static System.TimeSpan ToTimeSpan(this string s) =>
            System.TimeSpan.TryParseExact(s ?? "", @"h\:mm", CultureInfo.InvariantCulture, out var hora) && hora < System.TimeSpan.FromDays(1) ? hora : System.TimeSpan.Zero;

        /// <summary>
        /// O texto com a primeira letra maiúscula.
        /// </summary>
        public static string Capitalize(this string s) =>
            string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0], CultureInfo.CurrentCulture) + s.Substring(1);
    }
}
