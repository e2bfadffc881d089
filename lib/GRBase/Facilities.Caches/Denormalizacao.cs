/*
 * Extension methods fill the display names on report DTOs that arrive carrying only ids. Items and
 * units are resolved through the shared Cache instances and farms through CacheLocal.Granjas. An
 * id missing from a cache leaves the matching name null instead of failing, so the report still
 * shows, with blank names.
 */
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    /// <summary>
    /// Preenche os nomes dos relatórios a partir dos caches, pelos identificadores que o servidor envia.
    /// </summary>
    public static class Denormalizacao
    {
        public static void Denormaliza(this RelatorioDeProducaoDeRacoesDTO relatorio)
        {
            foreach (var p in relatorio.Producoes)
            {
                // Builds a new ItemDeEstoqueDTO and GranjaDTO for each production line, replacing
                // any objects already there. The id is copied even when the name lookup finds
                // nothing.
                p.ItemDeEstoque = new RelatorioDeProducaoDeRacoesDTO.ItemDeEstoqueDTO { Id = p.IdItemDeEstoque, Nome = Cache.ItemDeEstoqueCache.Consulta(p.IdItemDeEstoque)?.Nome };
                p.Granja = new RelatorioDeProducaoDeRacoesDTO.GranjaDTO { Id = p.IdGranja, Nome = CacheLocal.Granjas.FirstOrDefault(g => g.Id == p.IdGranja)?.Nome };
            }
        }

        public static void Denormaliza(this ConsumoDeIngredientesDeRacoesDTO consumo)
        {
            foreach (var i in consumo.Itens)
            {
                var produto = Cache.ItemDeEstoqueCache.Consulta(i.IdProduto);
                var ingrediente = Cache.ItemDeEstoqueCache.Consulta(i.IdIngrediente);
                i.NomeDoProduto = produto?.Nome;
                i.AbreviaturaDaUnidadeDoProduto = abreviatura(produto);
                i.NomeDoIngrediente = ingrediente?.Nome;
                i.AbreviaturaDaUnidadeDoIngrediente = abreviatura(ingrediente);
                i.NomeDaGranja = CacheLocal.Granjas.FirstOrDefault(g => g.Id == i.IdGranja)?.Nome;
            }
        }

        public static void Denormaliza(this ConsumoDeLoteDeIngredientesDeRacoesDTO consumo)
        {
            foreach (var i in consumo.Itens)
            {
                i.NomeDoProduto = Cache.ItemDeEstoqueCache.Consulta(i.IdProduto)?.Nome;
                i.NomeDaGranja = CacheLocal.Granjas.FirstOrDefault(g => g.Id == i.IdGranja)?.Nome;
            }
        }

        /// <summary>
        /// A null item, or a unit id absent from the units cache, gives a null abbreviation.
        /// </summary>
        private static string abreviatura(ItemDeEstoque item) =>
            item == null ? null : Cache.UnidadeDeMedidaCache.Unidades.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura;
    }
}
