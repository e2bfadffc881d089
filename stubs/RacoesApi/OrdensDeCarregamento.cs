// Stand-in for the company server: loading orders of feed, their shipment (with the truck weighing)
// and delivery, which count as shipped and received quantities on the feed orders.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Newtonsoft.Json;

namespace RacoesApi
{
    public static class OrdensDeCarregamento
    {
        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            // To ship, shipped, delivered; issue period.
            s.Get("RacoesAPI/OrdensDeCarregamento", p =>
            {
                bool aEmbarcar = bool.Parse(p[0]), embarcadas = bool.Parse(p[1]), entregues = bool.Parse(p[2]);
                DateTime inicio = DateTime.Parse(p[3]), fim = DateTime.Parse(p[4]);
                return d.OrdensDeCarregamento
                    .Where(o => o.DataDeEmissao.Date >= inicio.Date && o.DataDeEmissao.Date <= fim.Date)
                    .Where(o => o.DataDeEntrega.HasValue ? entregues : o.DataDeEmbarque.HasValue ? embarcadas : aEmbarcar)
                    .OrderBy(o => o.Id).Select(o => completa(d, o)).ToList();
            });

            s.Get("RacoesAPI/OrdensDeCarregamento/Ordem", p => d.OrdensDeCarregamento.Where(o => o.Id == int.Parse(p[0])).Select(o => completa(d, o)).FirstOrDefault());

            s.Get("RacoesAPI/OrdensDeCarregamento/PedidosComSaldoAEmbarcar", p => new PedidosComSaldoAEmbarcarDTO
            {
                Itens = d.Pedidos.Where(x => !x.DataDeCancelamento.HasValue)
                    .SelectMany(x => x.Itens.Select(i => new PedidosComSaldoAEmbarcarDTO.Item
                    {
                        IdPedido = x.Id, IdItemDoPedido = i.Id, DataDeEmissao = x.DataDeEmissao, NomeDaGranja = d.NomeDaGranja(x.IdGranja),
                        NomeDoItem = d.NomeDoItem(i.IdItemDeEstoque), Saldo = saldo(d, i)
                    }))
                    .Where(i => i.Saldo > 0).OrderBy(i => i.IdPedido).ToList()
            });

            // One new order per farm, each item at the cost per kg of its feed's active formula.
            s.Post<PedidosDeRacaoACarregarDTO>("RacoesAPI/OrdensDeCarregamento/EmiteOrdens", selecao =>
            {
                var escolhidos = selecao.Itens.Select(i => new
                {
                    i.Quantidade,
                    Pedido = d.Pedidos.FirstOrDefault(x => x.Itens.Any(y => y.Id == i.IdItemDoPedido)) ?? throw new RecusaException("Pedido não encontrado!"),
                    Item = d.Pedidos.SelectMany(x => x.Itens).First(y => y.Id == i.IdItemDoPedido)
                }).ToList();
                if (escolhidos.Count == 0)
                    throw new RecusaException("Nenhum pedido escolhido!");
                foreach (var e in escolhidos)
                {
                    if (e.Pedido.DataDeCancelamento.HasValue)
                        throw new RecusaException($"O pedido {e.Pedido.Id} está cancelado!");
                    if (e.Quantidade <= 0 || e.Quantidade > saldo(d, e.Item))
                        throw new RecusaException($"Quantidade acima do saldo do pedido {e.Pedido.Id}!");
                }
                var novas = new List<int>();
                var proximoItem = d.OrdensDeCarregamento.SelectMany(o => o.Itens).Select(i => i.Id).DefaultIfEmpty().Max();
                foreach (var granja in escolhidos.GroupBy(e => e.Pedido.IdGranja))
                {
                    var ordem = new OrdemDeCarregamentoDeRacaoDTO
                    {
                        Id = d.OrdensDeCarregamento.Select(o => o.Id).DefaultIfEmpty().Max() + 1,
                        DataDeEmissao = DateTime.Today, IdGranja = granja.Key, TimeStamp = d.NovaMarca(),
                        Itens = granja.Select(e => new OrdemDeCarregamentoDeRacaoDTO.Item
                        {
                            Id = ++proximoItem, IdPedido = e.Pedido.Id, IdItemDoPedido = e.Item.Id, IdItemDeEstoque = e.Item.IdItemDeEstoque,
                            Quantidade = e.Quantidade, ValorUnitario = custoPorKg(d, e.Item.IdItemDeEstoque)
                        }).ToList()
                    };
                    d.OrdensDeCarregamento.Add(ordem);
                    novas.Add(ordem.Id);
                }
                return novas;
            });

            // Plate, lot, box and seal of an order not yet shipped.
            s.Post<OrdemDeCarregamentoDeRacaoDTO>("RacoesAPI/OrdensDeCarregamento/SalvaOrdem", alterada =>
            {
                var ordem = consulta(d, alterada.Id);
                if (ordem.DataDeEmbarque.HasValue)
                    throw new RecusaException("Não é permitido alterar ordens já embarcadas!");
                confere(ordem, alterada.TimeStamp);
                ordem.PlacaDoVeiculo = alterada.PlacaDoVeiculo;
                foreach (var item in ordem.Itens)
                {
                    var novo = alterada.Itens.FirstOrDefault(i => i.Id == item.Id);
                    if (novo == null)
                        continue;
                    item.NumeroDoLote = novo.NumeroDoLote;
                    item.NumeroDaCaixa = novo.NumeroDaCaixa;
                    item.NumeroDoLacre = novo.NumeroDoLacre;
                }
                ordem.TimeStamp = d.NovaMarca();
                return new IdentificadorDTO { Id = ordem.Id, TimeStamp = ordem.TimeStamp };
            });

            s.Post<int>("RacoesAPI/OrdensDeCarregamento/ExcluiOrdem", id =>
            {
                var ordem = consulta(d, id);
                if (ordem.DataDeEmbarque.HasValue)
                    throw new RecusaException("Não é permitido excluir ordens já embarcadas!");
                d.OrdensDeCarregamento.Remove(ordem);
                return null;
            });

            s.Get("RacoesAPI/OrdensDeCarregamento/Motoristas", p => d.Motoristas.OrderBy(m => m.Nome).ToList());
            s.Get("RacoesAPI/OrdensDeCarregamento/Veiculos", p => d.Veiculos.OrderBy(v => v.Placa).ToList());

            // Shipping weighings not linked to an order.
            s.Get("RacoesAPI/OrdensDeCarregamento/PesagensDisponiveis", p => d.Pesagens
                .Where(x => x.IsExpedicao && d.OrdensDeCarregamento.All(o => o.IdPesagem != x.Id))
                .OrderBy(x => x.DataEHoraDaEntrada).Select(proxy).ToList());

            s.Post<EmbarqueDeRacaoDTO>("RacoesAPI/OrdensDeCarregamento/RegistraEmbarque", embarque =>
            {
                var ordem = consulta(d, embarque.IdOrdem);
                if (ordem.DataDeEmbarque.HasValue)
                    throw new RecusaException("A ordem já foi embarcada!");
                if (!embarque.DataDeEmbarque.HasValue)
                    throw new RecusaException("Data de embarque não informada!");
                if (embarque.DataDeEmbarque.Value.Date < ordem.DataDeEmissao.Date)
                    throw new RecusaException("A data de embarque não pode ser anterior à emissão da ordem!");
                confereOPrazo(d, embarque.DataDeEmbarque.Value);
                if (embarque.IdPesagem.HasValue && d.OrdensDeCarregamento.Any(o => o.IdPesagem == embarque.IdPesagem && o.Id != ordem.Id))
                    throw new RecusaException("A pesagem já está ligada a outra ordem!");
                confere(ordem, embarque.TimeStamp);
                ordem.DataDeEmbarque = embarque.DataDeEmbarque.Value.Date;
                ordem.NomeDoMotorista = embarque.NomeDoMotorista;
                ordem.PlacaDoVeiculo = embarque.PlacaDoVeiculo;
                ordem.IdPesagem = embarque.IdPesagem;
                foreach (var item in ordem.Itens)
                    itemDoPedido(d, item).QuantidadeExpedida += item.Quantidade;
                ordem.TimeStamp = d.NovaMarca();
                return new IdentificadorDTO { Id = ordem.Id, TimeStamp = ordem.TimeStamp };
            });

            s.Post<int>("RacoesAPI/OrdensDeCarregamento/DesfazEmbarque", id =>
            {
                var ordem = consulta(d, id);
                if (!ordem.DataDeEmbarque.HasValue)
                    throw new RecusaException("A ordem ainda não foi embarcada!");
                if (ordem.DataDeEntrega.HasValue)
                    throw new RecusaException("Desfaça a entrega antes do embarque!");
                foreach (var item in ordem.Itens)
                    itemDoPedido(d, item).QuantidadeExpedida -= item.Quantidade;
                ordem.DataDeEmbarque = null;
                ordem.IdPesagem = null;
                ordem.NomeDoMotorista = null;
                ordem.TimeStamp = d.NovaMarca();
                return null;
            });

            s.Post<EntregaDeRacaoDTO>("RacoesAPI/OrdensDeCarregamento/RegistraEntrega", entrega =>
            {
                var ordem = consulta(d, entrega.IdOrdem);
                if (!ordem.DataDeEmbarque.HasValue)
                    throw new RecusaException("A ordem ainda não foi embarcada!");
                if (ordem.DataDeEntrega.HasValue)
                    throw new RecusaException("A ordem já foi entregue!");
                if (!entrega.DataDeEntrega.HasValue)
                    throw new RecusaException("Data de entrega não informada!");
                if (entrega.DataDeEntrega.Value.Date < ordem.DataDeEmbarque.Value)
                    throw new RecusaException("A data de entrega não pode ser anterior ao embarque!");
                confereOPrazo(d, entrega.DataDeEntrega.Value);
                confere(ordem, entrega.TimeStamp);
                ordem.DataDeEntrega = entrega.DataDeEntrega.Value.Date;
                foreach (var item in ordem.Itens)
                    itemDoPedido(d, item).QuantidadeRecebida += item.Quantidade;
                ordem.TimeStamp = d.NovaMarca();
                return new IdentificadorDTO { Id = ordem.Id, TimeStamp = ordem.TimeStamp };
            });

            s.Post<int>("RacoesAPI/OrdensDeCarregamento/DesfazEntrega", id =>
            {
                var ordem = consulta(d, id);
                if (!ordem.DataDeEntrega.HasValue)
                    throw new RecusaException("A ordem ainda não foi entregue!");
                foreach (var item in ordem.Itens)
                    itemDoPedido(d, item).QuantidadeRecebida -= item.Quantidade;
                ordem.DataDeEntrega = null;
                ordem.TimeStamp = d.NovaMarca();
                return null;
            });

            s.Get("RacoesAPI/OrdensDeCarregamento/PrazoDeLancamento", p => d.PrazoDeLancamento);
            s.Post<DateTime>("RacoesAPI/OrdensDeCarregamento/DefinePrazoDeLancamento", data =>
            {
                d.PrazoDeLancamento = data.Date;
                return null;
            });
        }

        private static OrdemDeCarregamentoDeRacaoDTO consulta(Dados d, int id) =>
            d.OrdensDeCarregamento.FirstOrDefault(o => o.Id == id) ?? throw new RecusaException("Ordem de carregamento não encontrada!");

        private static void confere(OrdemDeCarregamentoDeRacaoDTO ordem, long timeStamp)
        {
            if (ordem.TimeStamp != timeStamp)
                throw new RecusaException("A ordem foi alterada por outro usuário! Atualize e tente novamente.");
        }

        // Shipments and deliveries may not be posted before the posting deadline.
        private static void confereOPrazo(Dados d, DateTime data)
        {
            if (d.PrazoDeLancamento.HasValue && data.Date < d.PrazoDeLancamento.Value)
                throw new RecusaException($"Data anterior ao prazo de lançamento ({d.PrazoDeLancamento.Value:dd/MM/yyyy})!");
        }

        private static PedidoDeRacaoDTO.Item itemDoPedido(Dados d, OrdemDeCarregamentoDeRacaoDTO.Item item) =>
            d.Pedidos.SelectMany(p => p.Itens).First(i => i.Id == item.IdItemDoPedido);

        // What of the adjusted quantity no loading order holds yet.
        private static decimal saldo(Dados d, PedidoDeRacaoDTO.Item item) =>
            item.QuantidadeAjustada - d.OrdensDeCarregamento.SelectMany(o => o.Itens).Where(i => i.IdItemDoPedido == item.Id).Sum(i => i.Quantidade);

        private static decimal? custoPorKg(Dados d, int idRacao)
        {
            var formula = d.Formulas.FirstOrDefault(f => f.IdProduto == idRacao && f.DataDaAtivacao.HasValue && !f.DataDaInativacao.HasValue);
            var quantidade = formula?.Itens.Sum(i => i.Quantidade) ?? 0;
            return quantidade == 0 ? (decimal?)null : Math.Round(formula.Itens.Sum(i => i.CustoDoIngrediente) / quantidade, 4);
        }

        private static PesagemProxy proxy(Pesagem p) => new PesagemProxy
        {
            Id = p.Id, PrefixoDaBalanca = p.PrefixoDaBalanca, NumeroDoTicket = p.NumeroDoTicket, DataEHoraDaEntrada = p.DataEHoraDaEntrada,
            PrimeiraPlaca = p.PrimeiraPlaca, PesoNaEntrada = p.PesoNaEntrada, PesoLiquido = p.PesoLiquido
        };

        // A copy with the names, the weighing and the quantities filled in.
        private static OrdemDeCarregamentoDeRacaoDTO completa(Dados d, OrdemDeCarregamentoDeRacaoDTO ordem)
        {
            var copia = JsonConvert.DeserializeObject<OrdemDeCarregamentoDeRacaoDTO>(JsonConvert.SerializeObject(ordem));
            var pesagem = d.Pesagens.FirstOrDefault(p => p.Id == ordem.IdPesagem);
            copia.NomeDaGranja = d.NomeDaGranja(ordem.IdGranja);
            copia.NumeroDoTicket = pesagem?.NumeroDoTicket;
            copia.PesoBalanca = pesagem?.PesoLiquido;
            copia.QuantidadePedida = ordem.Itens.Sum(i => i.Quantidade);
            copia.QuantidadeExpedida = ordem.DataDeEmbarque.HasValue ? copia.QuantidadePedida : 0;
            copia.Itens.ForEach(i => i.NomeDoItem = d.NomeDoItem(i.IdItemDeEstoque));
            return copia;
        }
    }
}
