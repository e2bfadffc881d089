using System;

namespace Infra.Type
{
    /// <summary>
    /// Semana de domingo a sábado, numerada no ano do seu sábado: a semana 1 termina no primeiro sábado do ano.
    /// </summary>
    public class Semana
    {
        public int Numero { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }

        public static Semana CalculaSemana(DateTime data)
        {
            var inicio = data.Date.AddDays(-(int)data.DayOfWeek);
            var fim = inicio.AddDays(6);
            return new Semana { Numero = (fim.DayOfYear - 1) / 7 + 1, DataInicial = inicio, DataFinal = fim };
        }
    }
}
