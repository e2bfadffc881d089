// Stand-in for the company server: the production workflows of the days, the ingredient demand of
// a day, its verification and the weighing tolerances.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;

namespace RacoesApi
{
    public static class Workflows
    {
        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            // Years, weeks and the days that have a workflow.
            s.Get("RacoesAPI/WorkflowsDeProducao/ListaArvore", p => Planos.Arvore(d.Workflows.Select(w => w.DataDeProducao), true));

            s.Get("RacoesAPI/WorkflowsDeProducao/Workflow", p => workflow(d, DateTime.Parse(p[0])));

            s.Post<DateTime>("RacoesAPI/WorkflowsDeProducao/CriaWorkflow", data =>
            {
                if (workflow(d, data) != null)
                    throw new RecusaException("Data já utilizada!");
                var novo = new WorkflowDeProducaoDeRacoesDTO { Id = d.Workflows.Select(w => w.Id).DefaultIfEmpty().Max() + 1, DataDeProducao = data.Date };
                // A plan saved before the workflow already counts as its plan stage.
                if (Planos.PlanoDoDia(d, data) != null)
                    novo.EtapaDePlanoDeProducao.Log = Log(s);
                d.Workflows.Add(novo);
                return novo;
            });

            s.Post<int>("RacoesAPI/WorkflowsDeProducao/ExcluiWorkflow", id =>
            {
                var existente = d.Workflows.FirstOrDefault(w => w.Id == id) ?? throw new RecusaException("Workflow não encontrado!");
                if (etapas(existente).Any(e => e.Log != null))
                    throw new RecusaException("Workflow com etapas realizadas!");
                d.Workflows.Remove(existente);
                return null;
            });

            s.Get("RacoesAPI/DemandasDeIngredientes", p => demanda(d, DateTime.Parse(p[0])));

            s.Post<int>("RacoesAPI/VerificacoesDeIngredientes/SalvaVerificacao", id =>
            {
                var existente = d.Workflows.FirstOrDefault(w => w.Id == id) ?? throw new RecusaException("Workflow não encontrado!");
                if (existente.EtapaDePlanoDeProducao.Log == null)
                    throw new RecusaException("Plano de produção não realizado!");
                if (existente.EtapaDeVerificacaoDeIngredientes.Log == null)
                    existente.EtapaDeVerificacaoDeIngredientes.Log = Log(s);
                return null;
            });

            s.Post<int>("RacoesAPI/VerificacoesDeIngredientes/CancelaVerificacao", id =>
            {
                var existente = d.Workflows.FirstOrDefault(w => w.Id == id) ?? throw new RecusaException("Workflow não encontrado!");
                if (existente.EtapaDePesagemDeMedicamentos.Log != null)
                    throw new RecusaException("Pesagem de medicamentos já realizada!");
                existente.EtapaDeVerificacaoDeIngredientes.Log = null;
                return null;
            });

            s.Get("RacoesAPI/ToleranciasPesagemIngredientes", p => d.Tolerancias);

            s.Post<ToleranciasPesagemIngredientesParaRacoesDTO>("RacoesAPI/ToleranciasPesagemIngredientes/SalvaTolerancias", tolerancias =>
            {
                if (tolerancias.Classes.Any(c => c.Tolerancia < 0))
                    throw new RecusaException("O valor não pode ser negativo");
                if (tolerancias.Classes.Any(c => c.Tolerancia > 100))
                    throw new RecusaException("Valor não pode ser superior a 100%");
                tolerancias.Log = new ToleranciasPesagemIngredientesParaRacoesDTO.LogDTO { DataEHora = DateTime.Now, NomeDoUsuario = s.Usuario?.Nome };
                d.Tolerancias = tolerancias;
                return null;
            });
        }

        /// <summary>
        /// O log de uma etapa realizada agora pelo usuário da sessão.
        /// </summary>
        public static WorkflowDeProducaoDeRacoesDTO.LogDTO Log(Servidor s) =>
            new WorkflowDeProducaoDeRacoesDTO.LogDTO { DataEHoraRealizacao = DateTime.Now, IdUsuario = s.Usuario?.Id ?? 0, NomeDoUsuario = s.Usuario?.Nome };

        private static WorkflowDeProducaoDeRacoesDTO workflow(Dados d, DateTime data) => d.Workflows.FirstOrDefault(w => w.DataDeProducao.Date == data.Date);

        private static IEnumerable<WorkflowDeProducaoDeRacoesDTO.EtapaDTO> etapas(WorkflowDeProducaoDeRacoesDTO w) => new[]
        {
            w.EtapaDePlanoDeProducao, w.EtapaDeVerificacaoDeIngredientes, w.EtapaDePesagemDeMedicamentos,
            w.EtapaDePesagemDeMicroIngredientes, w.EtapaDeConferenciaDaPesagem, w.EtapaDeMisturaArmazenagem
        };

        /// <summary>
        /// The active formula of each planned feed, times its planned batches, per ingredient, with
        /// the stock of the ingredient's lots.
        /// </summary>
        private static DemandaDeIngredientesParaRacoesDTO demanda(Dados d, DateTime data)
        {
            var tamanhoDaBatelada = decimal.Parse(d.Parametro("RACOES_TAMANHO_DA_BATELADA_KG"), CultureInfo.InvariantCulture);
            var itens = (Planos.PlanoDoDia(d, data)?.Itens ?? new List<PlanoDiarioDeProducaoDeRacoesDTO.ItemDTO>())
                .SelectMany(item =>
                {
                    var formula = d.Formulas.FirstOrDefault(f => f.IdProduto == item.ItemDeEstoque.Id && f.DataDaAtivacao != null && f.DataDaInativacao == null);
                    var total = formula?.Itens.Sum(i => i.Quantidade) ?? 0;
                    return (formula?.Itens ?? new List<FormulaDeRacaoDTO.Item>()).Select(i => new
                    {
                        i.IdProduto,
                        Item = new DemandaDeIngredientesParaRacoesDTO.ItemDTO
                        {
                            IdPedido = item.IdPedido ?? 0, DataDoPedido = d.Pedidos.FirstOrDefault(x => x.Id == item.IdPedido)?.DataDeEmissao ?? DateTime.MinValue,
                            NomeDaRacao = item.ItemDeEstoque.Nome, NomeDaGranja = item.Granja?.Nome,
                            DemandaPorBatelada = Math.Round(i.Quantidade / total * tamanhoDaBatelada, 3), NumeroDeBateladas = item.QuantidadeAProduzir / tamanhoDaBatelada
                        }
                    });
                });
            return new DemandaDeIngredientesParaRacoesDTO
            {
                DataDeProducao = data.Date,
                Ingredientes = itens.GroupBy(x => x.IdProduto).OrderBy(g => d.NomeDoItem(g.Key)).Select(g =>
                {
                    var lotes = d.LotesDeIngredientes.Where(l => l.IdItemDeEstoque == g.Key).Select(l => new DemandaDeIngredientesParaRacoesDTO.LoteDTO
                    {
                        Id = l.Id, Descricao = l.DataDeValidade == null ? l.Numero : $"{l.Numero} - validade {l.DataDeValidade:dd/MM/yyyy}", SaldoEmEstoque = Consumos.Saldo(d, l)
                    }).Where(l => l.SaldoEmEstoque > 0).ToList();
                    return new DemandaDeIngredientesParaRacoesDTO.IngredienteDTO
                    {
                        IdIngrediente = g.Key, NomeDoIngrediente = d.NomeDoItem(g.Key), QuantidadeEmEstoque = lotes.Sum(l => l.SaldoEmEstoque), Itens = g.Select(x => x.Item).ToList(), Lotes = lotes
                    };
                }).ToList()
            };
        }
    }
}
