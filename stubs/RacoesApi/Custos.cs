// Stand-in for the company server: costs per formula, from the batches produced, the average
// costs of their ingredients and the farms' factory costs.
using System.Linq;
using DataTransfer.DTO;

namespace RacoesApi
{
    public static class Custos
    {
        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            // Per production day, feed and farm: each ingredient's kilos at the factory's average
            // cost, and the factory cost of the kilos produced that month.
            s.Post<FiltroCustosPorFormulaDTO>("RacoesAPI/CustosPorFormula", filtro =>
            {
                var local = int.Parse(d.Parametro("RACOES_ID_LOCAL_DE_ARMAZENAGEM") ?? "0");
                return new CustosPorFormulaDTO
                {
                    Itens = d.Bateladas
                        .Select(b => new { Batelada = b, IdGranja = d.Pedidos.First(p => p.Itens.Any(i => i.Id == b.IdItemDoPedido)).IdGranja })
                        .Where(x => x.Batelada.DataDeProducao.Date >= filtro.DataInicial.Date && x.Batelada.DataDeProducao.Date <= filtro.DataFinal.Date
                            && filtro.IdsDosProdutos.Contains(x.Batelada.IdRacao) && filtro.IdsDasGranjas.Contains(x.IdGranja))
                        .GroupBy(x => new { x.Batelada.DataDeProducao.Date, x.Batelada.IdRacao, x.IdGranja })
                        .OrderBy(g => g.Key.Date).ThenBy(g => d.NomeDoItem(g.Key.IdRacao))
                        .Select(g =>
                        {
                            var item = new CustosPorFormulaDTO.Item
                            {
                                DataDeProducao = g.Key.Date, IdItemDeEstoque = g.Key.IdRacao, NomeDoItemDeEstoque = d.NomeDoItem(g.Key.IdRacao),
                                IdGranja = g.Key.IdGranja, NomeDaGranja = d.NomeDaGranja(g.Key.IdGranja),
                                Subitens = g.SelectMany(x => x.Batelada.Ingredientes).GroupBy(i => i.IdIngrediente).Select(i => new CustosPorFormulaDTO.Subitem
                                {
                                    IdItemDeEstoque = i.Key, NomeDoItemDeEstoque = d.NomeDoItem(i.Key), QuantidadeUtilizada = i.Sum(x => x.Quantidade),
                                    CustoTotal = i.Sum(x => x.Quantidade) * (d.CustosMedios.FirstOrDefault(c => c.IdLocalDeArmazenagem == local && c.IdItemDeEstoque == i.Key)?.CustoMedio ?? 0)
                                }).ToList()
                            };
                            var porKg = d.CustosFabris.FirstOrDefault(c => c.IdGranja == g.Key.IdGranja && c.Ano == g.Key.Date.Year)?.Parcelas.FirstOrDefault(p => p.Mes == g.Key.Date.Month)?.CustoPorKg ?? 0;
                            item.Subitens.Add(new CustosPorFormulaDTO.Subitem { NomeDoItemDeEstoque = "Custos fabris", CustoTotal = g.Sum(x => x.Batelada.QuantidadeProduzida) * porKg });
                            return item;
                        }).ToList()
                };
            });

            // The twelve months of the farm's year, zero where nothing was saved.
            s.Get("RacoesAPI/CustosFabris", p =>
            {
                int idGranja = int.Parse(p[0]), ano = int.Parse(p[1]);
                var custos = d.CustosFabris.FirstOrDefault(c => c.IdGranja == idGranja && c.Ano == ano);
                return new CustosFabrisDTO
                {
                    IdGranja = idGranja, Ano = ano, TimeStamp = custos?.TimeStamp ?? 0,
                    Parcelas = Enumerable.Range(1, 12).Select(m => new CustosFabrisDTO.Parcela { Mes = m, CustoPorKg = custos?.Parcelas.FirstOrDefault(x => x.Mes == m)?.CustoPorKg ?? 0 }).ToList()
                };
            });

            s.Post<CustosFabrisDTO>("RacoesAPI/CustosFabris/Salva", custos =>
            {
                if (d.Granjas.All(g => g.Id != custos.IdGranja))
                    throw new RecusaException("Granja não informada!");
                if (custos.Parcelas.Any(p => p.CustoPorKg < 0))
                    throw new RecusaException("Custo negativo!");
                var gravados = d.CustosFabris.FirstOrDefault(c => c.IdGranja == custos.IdGranja && c.Ano == custos.Ano);
                if ((gravados?.TimeStamp ?? 0) != custos.TimeStamp)
                    throw new RecusaException("Os custos foram alterados por outro usuário! Atualize e tente novamente.");
                d.CustosFabris.Remove(gravados);
                custos.TimeStamp = d.NovaMarca();
                d.CustosFabris.Add(custos);
                return new IdentificadorDTO { Id = custos.IdGranja, TimeStamp = custos.TimeStamp };
            });
        }
    }
}
