/*
 * Holds a monthly feed inventory for one farm and storage location, with stock item lines.
 * DescricaoDoMesEAno builds its display label from Mes and Ano.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Inventário mensal das rações de uma granja.
    /// </summary>
    public class InventarioDeRacoesEmGranjaDTO
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }
        /// <summary>
        /// DescricaoDoMesEAno names the month only for 1 to 12. For example, Mes 12 and Ano 2026
        /// give DEZEMBRO/2026 through pt-BR culture, while Mes 13 falls back to 13/2026.
        /// </summary>
        public int Mes { get; set; }
        public int Ano { get; set; }
        public int IdGranja { get; set; }
        public string NomeDaGranja { get; set; }
        public int IdAnoAgricola { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public string NomeDoLocalDeArmazenagem { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();

        /// <summary>
        /// Mês por extenso e ano, como "DEZEMBRO/2026".
        /// </summary>
        public string DescricaoDoMesEAno =>
            Mes >= 1 && Mes <= 12 ? $"{new CultureInfo("pt-BR").DateTimeFormat.GetMonthName(Mes).ToUpper()}/{Ano}" : $"{Mes}/{Ano}";

        /// <summary>
        /// An item only identifies a stock item and holds no quantity.
        /// </summary>
        public class Item
        {
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
        }
    }
}
