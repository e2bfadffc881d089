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
        /// O texto com a primeira letra maiúscula.
        /// </summary>
        public static string Capitalize(this string s) =>
            string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0], CultureInfo.CurrentCulture) + s.Substring(1);
    }
}
