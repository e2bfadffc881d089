/*
 * Turns typed text into a date, filling in the missing month and year from today and returning
 * DateTime.MinValue rather than throwing on bad input.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Infra.TypeExtension
{
    /// <summary>
    /// Datas digitadas pelo usuário.
    /// </summary>
    public static class MyDate
    {
        /// <summary>
        /// Lê uma data dd/MM/yyyy, completando mês e ano com os de hoje ("5", "5/3", "0503",
        /// "05032024"). Texto vazio ou inválido dá DateTime.MinValue.
        /// </summary>
        public static DateTime FormatAndParse(this string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return DateTime.MinValue;
            var hoje = DateTime.Today;
            var partes = texto.Trim().Split('/', '-', '.').Where(p => p.Length > 0).ToArray();
            // A single run of more than two digits is split into day and month, plus year. "0503"
            // becomes 05 and 03; "05032024" becomes 05, 03 and 2024.
            if (partes.Length == 1 && partes[0].All(char.IsDigit) && partes[0].Length > 2)
            {
                var d = partes[0];
                partes = d.Length <= 4 ? new[] { d.Substring(0, 2), d.Substring(2) } : new[] { d.Substring(0, 2), d.Substring(2, 2), d.Substring(4) };
            }
            if (partes.Length == 0 || partes.Length > 3 || !partes.All(p => p.All(char.IsDigit)))
                return DateTime.MinValue;
            var dia = int.Parse(partes[0]);
            var mes = partes.Length > 1 ? int.Parse(partes[1]) : hoje.Month;
            var ano = partes.Length > 2 ? int.Parse(partes[2]) : hoje.Year;
            // A one- or two-digit year is taken as 2000 plus it, so "5/3/24" gives 5 March 2024.
            if (partes.Length > 2 && partes[2].Length <= 2)
                ano += 2000;
            // Range checks come before the constructor, so "31/2" yields MinValue instead of an
            // exception.
            return ano >= 1 && ano <= 9999 && mes >= 1 && mes <= 12 && dia >= 1 && dia <= DateTime.DaysInMonth(ano, mes)
                ? new DateTime(ano, mes, dia)
                : DateTime.MinValue;
        }
    }
}
