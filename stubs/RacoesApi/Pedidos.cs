// Stand-in for the company server: feed orders (list of a period, one order, save, cancel, delete)
// and the monthly feed inventories of the farms.
using System;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Newtonsoft.Json;

namespace RacoesApi
{
    public static class Pedidos
    {
        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            s.Post<BasicPeriodoDTO>("RacoesAPI/Pedidos", periodo => new PedidosDeRacaoDTO
            {
                Pedidos = d.Pedidos
                    .Where(p => p.DataDeEmissao.Date >= periodo.DataInicial.Date && p.DataDeEmissao.Date <= periodo.DataFinal.Date)
                    .OrderBy(p => p.DataDeEmissao).ThenBy(p => p.Id)
                    .Select(p => new PedidosDeRacaoDTO.Pedido
                    {
                        IdPedidoDeRacao = p.Id, DataDeEmissao = p.DataDeEmissao, NomeDaGranja = d.NomeDaGranja(p.IdGranja), DataDeCancelamento = p.DataDeCancelamento,
                        QuantidadePedida = p.Itens.Sum(i => i.QuantidadePedida), QuantidadeAjustada = p.Itens.Sum(i => i.QuantidadeAjustada),
                        QuantidadeProgramada = p.Itens.Sum(i => i.QuantidadeProgramada), QuantidadeProduzida = p.Itens.Sum(i => i.QuantidadeProduzida),
                        QuantidadeExpedida = p.Itens.Sum(i => i.QuantidadeExpedida), QuantidadeRecebida = p.Itens.Sum(i => i.QuantidadeRecebida)
                    }).ToList()
            });

            s.Get("RacoesAPI/Pedidos/Pedido", p =>
            {
                var pedido = d.Pedidos.FirstOrDefault(x => x.Id == int.Parse(p[0]));
                if (pedido == null)
                    return null;
                var copia = JsonConvert.DeserializeObject<PedidoDeRacaoDTO>(JsonConvert.SerializeObject(pedido));
                copia.NomeDaGranja = d.NomeDaGranja(pedido.IdGranja);
                copia.Itens.ForEach(i => i.NomeDoItemDeEstoque = d.NomeDoItem(i.IdItemDeEstoque));
                return copia;
            });

            s.Post<int>("RacoesAPI/Pedidos/CancelaPedido", id =>
            {
                var pedido = consulta(d, id);
                if (pedido.DataDeCancelamento.HasValue)
                    throw new RecusaException("Pedido já cancelado!");
                pedido.DataDeCancelamento = DateTime.Today;
                pedido.TimeStamp = d.NovaMarca();
                return null;
            });

            // Inserts or updates an order of a farm authorised to the user; the planned, produced and
            // shipped quantities of the items it keeps are not changed here.
            s.Post<PedidoDeRacaoDTO>("RacoesAPI/Pedidos/SalvaPedido", pedido =>
            {
                var erros = new StringBuilder();
                if (pedido.IdGranja == 0)
                    erros.AppendLine("Granja não informada!");
                else if (s.Usuario?.Granjas.Contains(pedido.IdGranja) != true)
                    erros.AppendLine("Granja não autorizada ao usuário!");
                if (pedido.DataDeEmissao == DateTime.MinValue)
                    erros.AppendLine("Data de emissão não informada!");
                if (pedido.Itens.Count == 0)
                    erros.AppendLine("Nenhuma ração informada!");
                if (pedido.Itens.Any(i => i.QuantidadePedida <= 0))
                    erros.AppendLine("Quantidade pedida não informada!");
                if (erros.Length > 0)
                    throw new RecusaException(erros.ToString());

                var gravado = d.Pedidos.FirstOrDefault(x => x.Id == pedido.Id);
                if (gravado != null)
                {
                    if (gravado.DataDeCancelamento.HasValue)
                        throw new RecusaException("Não é possível alterar pedidos de ração cancelados!");
                    if (gravado.TimeStamp != pedido.TimeStamp)
                        throw new RecusaException("O pedido foi alterado por outro usuário! Atualize e tente novamente.");
                    foreach (var item in pedido.Itens)
                    {
                        var anterior = gravado.Itens.FirstOrDefault(i => i.IdItemDeEstoque == item.IdItemDeEstoque);
                        if (anterior != null)
                        {
                            item.Id = anterior.Id;
                            item.QuantidadeProgramada = anterior.QuantidadeProgramada;
                            item.QuantidadeProduzida = anterior.QuantidadeProduzida;
                            item.QuantidadeExpedida = anterior.QuantidadeExpedida;
                            item.QuantidadeRecebida = anterior.QuantidadeRecebida;
                        }
                    }
                    d.Pedidos.Remove(gravado);
                }
                else
                {
                    pedido.Id = d.Pedidos.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                    pedido.DataDeCancelamento = null;
                }
                var proximoItem = d.Pedidos.SelectMany(x => x.Itens).Select(i => i.Id).DefaultIfEmpty().Max();
                foreach (var item in pedido.Itens.Where(i => i.Id == 0))
                    item.Id = ++proximoItem;
                pedido.TimeStamp = d.NovaMarca();
                d.Pedidos.Add(pedido);
                return new IdentificadorDTO { Id = pedido.Id, TimeStamp = pedido.TimeStamp };
            });

            s.Post<int>("RacoesAPI/Pedidos/ExcluiPedido", id =>
            {
                var pedido = consulta(d, id);
                if (pedido.Itens.Any(i => i.QuantidadeProgramada > 0 || i.QuantidadeProduzida > 0 || i.QuantidadeExpedida > 0))
                    throw new RecusaException("Não é permitido excluir pedidos já programados para produção!");
                d.Pedidos.Remove(pedido);
                return null;
            });

            // The inventory lists the feeds the farm has ordered, to be counted on the sheet.
            s.Post<InventarioDeRacoesEmGranjaDTO>("RacoesAPI/CriaInventarioEmGranja", inventario =>
            {
                var erros = new StringBuilder();
                if (inventario.Mes < 1 || inventario.Mes > 12)
                    erros.AppendLine("Mês incorreto!");
                if (inventario.Ano < DateTime.Today.Year - 10 || inventario.Ano > DateTime.Today.Year)
                    erros.AppendLine("Ano incorreto!");
                if (d.Granjas.All(g => g.Id != inventario.IdGranja))
                    erros.AppendLine("Granja não informada!");
                if (d.AnosAgricolas.All(a => a.Id != inventario.IdAnoAgricola))
                    erros.AppendLine("Ano agrícola não informado!");
                if (erros.Length > 0)
                    throw new RecusaException(erros.ToString());
                if (d.Inventarios.Any(i => i.IdGranja == inventario.IdGranja && i.Mes == inventario.Mes && i.Ano == inventario.Ano))
                    throw new RecusaException("Já existe inventário desta granja neste mês!");

                inventario.Id = d.Inventarios.Select(i => i.Id).DefaultIfEmpty().Max() + 1;
                inventario.NomeDaGranja = d.NomeDaGranja(inventario.IdGranja);
                inventario.Itens = d.Pedidos.Where(p => p.IdGranja == inventario.IdGranja && !p.DataDeCancelamento.HasValue)
                    .SelectMany(p => p.Itens).Select(i => i.IdItemDeEstoque).Distinct()
                    .Select(id => new InventarioDeRacoesEmGranjaDTO.Item { IdItemDeEstoque = id, NomeDoItemDeEstoque = d.NomeDoItem(id) })
                    .OrderBy(i => i.NomeDoItemDeEstoque).ToList();
                inventario.TimeStamp = d.NovaMarca();
                d.Inventarios.Add(inventario);
                return new IdentificadorDTO { Id = inventario.Id, TimeStamp = inventario.TimeStamp };
            });
        }

        private static PedidoDeRacaoDTO consulta(Dados d, int id) =>
            d.Pedidos.FirstOrDefault(p => p.Id == id) ?? throw new RecusaException("Pedido não encontrado!");
    }
}
