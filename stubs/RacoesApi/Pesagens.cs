// Stand-in for the company server: the batches of a day's plan and their weighing stages (medicine
// dosing, micro and meso weighing, the weighing check, mixing and storage), the weight ranges, the
// prescriptions a batch can use and the scales.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;

namespace RacoesApi
{
    /// <summary>
    /// Balança com a leitura que o aparelho mostra agora.
    /// </summary>
    public class Balanca : BalancaDTO
    {
        public decimal Leitura { get; set; }
    }

    /// <summary>
    /// Pesagem gravada, com quem a fez.
    /// </summary>
    public class PesagemGravada : PesagemDeIngredientesParaRacaoDTO
    {
        public string NomeDoUsuario { get; set; }
    }

    public class ConferenciaGravada : ConferenciaDePesagemDeIngredientesParaRacaoDTO
    {
        public string NomeDoUsuario { get; set; }
    }

    public class RegistroDeProducao : RegistroDeProducaoDeBateladaDeRacaoDTO
    {
        public string NomeDoUsuario { get; set; }
        public int IdBateladaProduzida { get; set; }
    }

    public static class Pesagens
    {
        /// <summary>
        /// Uma batelada do plano do dia e os ingredientes da fórmula ativa da sua ração.
        /// </summary>
        private class Batelada
        {
            public int Id;
            public int Numero;
            public PlanoDiarioDeProducaoDeRacoesDTO.ItemDTO Item;
            public decimal Quantidade;
            public List<PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO> Ingredientes;
        }

        public static void Registra(Servidor s)
        {
            var d = s.Dados;

            s.Get("EstoquesAPI/Balancas/Balanca", p => d.Balancas.FirstOrDefault(b => b.Id == int.Parse(p[0])));
            s.Get("EstoquesAPI/Balancas/Leitura", p => d.Balancas.First(b => b.Id == int.Parse(p[0])).Leitura);
            s.Get("RacoesAPI/FaixasDePesoDeIngredientes", p => d.FaixasDePeso);

            s.Get("RacoesAPI/PrescricoesDeMedicamentosParaRacoes/PrescricoesDisponiveis", p =>
                disponiveis(d, int.Parse(p[0]), int.Parse(p[1]), DateTime.Parse(p[2])).Select(x => prescricao(d, x)).ToList());

            s.Get("RacoesAPI/PesagensDeIngredientes", p => new PesagensDeIngredientesParaRacaoDTO
            {
                Bateladas = bateladas(d, DateTime.Parse(p[0])).Select(b => preenche(d, b, new PesagensDeIngredientesParaRacaoDTO.BateladaDTO
                {
                    MicroPesagem = pesagem(d, b, "Micro"), MesoPesagem = pesagem(d, b, "Meso"), MacroPesagem = pesagem(d, b, "Macro"),
                    DosagemDeMedicamentos = dosagem(d, b, false)
                })).ToList()
            });

            s.Post<PesagemGravada>("RacoesAPI/PesagensDeIngredientes/SalvaPesagem", pesagem =>
            {
                var data = exigeEtapaAberta(d, pesagem.IdBatelada, w => w.EtapaDeVerificacaoDeIngredientes, w => w.EtapaDeConferenciaDaPesagem);
                d.PesagensDeIngredientes.RemoveAll(x => x.Id == pesagem.Id && pesagem.Id != 0);
                if (pesagem.Id == 0)
                    pesagem.Id = d.PesagensDeIngredientes.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                var proximo = d.PesagensDeIngredientes.SelectMany(x => x.Ingredientes).Select(i => i.Id).DefaultIfEmpty().Max();
                foreach (var ingrediente in pesagem.Ingredientes)
                {
                    ingrediente.IdPesagem = pesagem.Id;
                    if (ingrediente.Id == 0)
                        ingrediente.Id = ++proximo;
                }
                pesagem.NomeDoUsuario = s.Usuario?.Nome;
                d.PesagensDeIngredientes.Add(pesagem);
                atualizaEtapas(s, data);
                return new IdentificadorDTO { Id = pesagem.Id, TimeStamp = d.NovaMarca() };
            });

            s.Post<int>("RacoesAPI/PesagensDeIngredientes/ExcluiPesagem", id =>
            {
                var pesagem = d.PesagensDeIngredientes.FirstOrDefault(x => x.Id == id) ?? throw new RecusaException("Pesagem não encontrada!");
                var data = exigeEtapaAberta(d, pesagem.IdBatelada, w => w.EtapaDeVerificacaoDeIngredientes, w => w.EtapaDeConferenciaDaPesagem);
                d.PesagensDeIngredientes.Remove(pesagem);
                atualizaEtapas(s, data);
                return null;
            });

            s.Get("RacoesAPI/DosagensDeMedicamentos", p => new DosagensDeMedicamentosParaRacaoDTO
            {
                Bateladas = bateladas(d, DateTime.Parse(p[0])).Select(b => preenche(d, b, new DosagensDeMedicamentosParaRacaoDTO.BateladaDTO { DosagemDeMedicamentos = dosagem(d, b, true) })).ToList()
            });

            s.Post<DosagemDeMedicamentosParaRacaoDTO>("RacoesAPI/DosagensDeMedicamentos/SalvaDosagem", dosagem =>
            {
                var data = exigeEtapaAberta(d, dosagem.Batelada.Id, w => w.EtapaDeVerificacaoDeIngredientes, w => w.EtapaDeConferenciaDaPesagem);
                if (dosagem.Prescricao == null)
                    throw new RecusaException("Prescrição não informada!");
                var gravada = d.Dosagens.FirstOrDefault(x => x.Batelada.Id == dosagem.Batelada.Id);
                if (gravada != null && (gravada.Id != dosagem.Id || gravada.TimeStamp != dosagem.TimeStamp))
                    throw new RecusaException("A dosagem foi alterada por outro usuário!");
                if (gravada == null)
                    dosagem.Id = d.Dosagens.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                var proximo = d.Dosagens.SelectMany(x => x.MedicamentosDosados).Select(m => m.Id).DefaultIfEmpty().Max();
                foreach (var medicamento in dosagem.MedicamentosDosados.Where(m => m.Id == 0))
                    medicamento.Id = ++proximo;
                dosagem.TimeStamp = d.NovaMarca();
                d.Dosagens.Remove(gravada);
                d.Dosagens.Add(dosagem);
                atualizaEtapas(s, data);
                return new IdentificadorDTO { Id = dosagem.Id, TimeStamp = dosagem.TimeStamp };
            });

            s.Post<int>("RacoesAPI/DosagensDeMedicamentos/ExcluiDosagem", id =>
            {
                var dosagem = d.Dosagens.FirstOrDefault(x => x.Id == id) ?? throw new RecusaException("Dosagem não encontrada!");
                var data = exigeEtapaAberta(d, dosagem.Batelada.Id, w => w.EtapaDeVerificacaoDeIngredientes, w => w.EtapaDeConferenciaDaPesagem);
                d.Dosagens.Remove(dosagem);
                atualizaEtapas(s, data);
                return null;
            });

            s.Get("RacoesAPI/ConferenciasDePesagensDeIngredientes", p => new ConferenciasDePesagensDeIngredientesParaRacaoDTO
            {
                Bateladas = bateladas(d, DateTime.Parse(p[0])).Select(b =>
                {
                    var gravada = d.Conferencias.FirstOrDefault(c => c.IdBatelada == b.Id);
                    return preenche(d, b, new ConferenciasDePesagensDeIngredientesParaRacaoDTO.BateladaDTO
                    {
                        Conferencia = new ConferenciasDePesagensDeIngredientesParaRacaoDTO.ConferenciaDTO
                        {
                            Id = gravada?.Id ?? 0, TimeStamp = gravada?.TimeStamp ?? 0,
                            PesoMedicamentosKg = pesoDosado(d, b), PesoMicroKg = pesoPesado(d, b, "Micro"),
                            ConferenciaMedicamentosKg = gravada?.ConferenciaMedicamentosKg ?? 0, ConferenciaMicroKg = gravada?.ConferenciaMicroKg ?? 0,
                            Log = gravada == null ? null : new ConferenciasDePesagensDeIngredientesParaRacaoDTO.LogDTO { DataEHora = gravada.DataEHora, NomeDoUsuario = gravada.NomeDoUsuario }
                        }
                    });
                }).ToList()
            });

            s.Post<ConferenciaGravada>("RacoesAPI/ConferenciasDePesagensDeIngredientes/SalvaConferencia", conferencia =>
            {
                var data = exigeEtapaAberta(d, conferencia.IdBatelada, w => w.EtapaDePesagemDeMicroIngredientes, w => w.EtapaDeMisturaArmazenagem);
                var gravada = d.Conferencias.FirstOrDefault(c => c.IdBatelada == conferencia.IdBatelada);
                if (gravada != null && (gravada.Id != conferencia.Id || gravada.TimeStamp != conferencia.TimeStamp))
                    throw new RecusaException("A conferência foi alterada por outro usuário!");
                if (gravada == null)
                    conferencia.Id = d.Conferencias.Select(c => c.Id).DefaultIfEmpty().Max() + 1;
                conferencia.TimeStamp = d.NovaMarca();
                conferencia.NomeDoUsuario = s.Usuario?.Nome;
                d.Conferencias.Remove(gravada);
                d.Conferencias.Add(conferencia);
                atualizaEtapas(s, data);
                return new IdentificadorDTO { Id = conferencia.Id, TimeStamp = conferencia.TimeStamp };
            });

            s.Post<int>("RacoesAPI/ConferenciasDePesagensDeIngredientes/ExcluiConferencia", id =>
            {
                var conferencia = d.Conferencias.FirstOrDefault(c => c.Id == id) ?? throw new RecusaException("Conferência não encontrada!");
                var data = exigeEtapaAberta(d, conferencia.IdBatelada, w => w.EtapaDePesagemDeMicroIngredientes, w => w.EtapaDeMisturaArmazenagem);
                d.Conferencias.Remove(conferencia);
                atualizaEtapas(s, data);
                return null;
            });

            s.Get("RacoesAPI/MisturasEArmazenagens", p => new MisturasEArmazenagensDeRacoesDTO
            {
                Bateladas = bateladas(d, DateTime.Parse(p[0])).Select(b =>
                {
                    var registro = d.RegistrosDeProducao.FirstOrDefault(r => r.IdBatelada == b.Id);
                    var local = d.LocaisDeArmazenagem.FirstOrDefault(l => l.Id == registro?.IdLocalDeArmazenagem);
                    return new MisturasEArmazenagensDeRacoesDTO.BateladaDTO
                    {
                        Id = b.Id, NumeroDaBatelada = b.Numero, IdPedido = b.Item.IdPedido ?? 0, QuantidadeDeRacao = b.Quantidade,
                        Racao = new MisturasEArmazenagensDeRacoesDTO.RacaoDTO { Id = b.Item.ItemDeEstoque.Id, Nome = b.Item.ItemDeEstoque.Nome, Categoria = b.Item.ItemDeEstoque.Categoria?.Nome },
                        Granja = new ReferenciaDTO { Id = b.Item.Granja.Id, Nome = b.Item.Granja.Nome },
                        PesoMedicamentosKg = pesoDosado(d, b), PesoMicroKg = pesoPesado(d, b, "Micro"), PesoMesoKg = pesoPesado(d, b, "Meso"), PesoMacroKg = pesoPesado(d, b, "Macro"),
                        LocalDeArmazenagem = local == null ? null : new MisturasEArmazenagensDeRacoesDTO.LocalDeArmazenagemDTO { Id = local.Id, Nome = local.Nome },
                        Log = registro == null ? null : new MisturasEArmazenagensDeRacoesDTO.LogDTO { DataEHora = registro.DataEHora, NomeDoUsuario = registro.NomeDoUsuario }
                    };
                }).ToList()
            });

            s.Post<RegistroDeProducao>("RacoesAPI/MisturasEArmazenagens/RegistraProducaoDeBatelada", registro =>
            {
                s.ExigePermissao(1185);
                var data = exigeEtapaAberta(d, registro.IdBatelada, w => w.EtapaDeConferenciaDaPesagem, w => null);
                if (d.RegistrosDeProducao.Any(r => r.IdBatelada == registro.IdBatelada))
                    throw new RecusaException("Produção já registrada!");
                if (d.LocaisDeArmazenagem.FirstOrDefault(l => l.Id == registro.IdLocalDeArmazenagem)?.ArmazenaRacoes != true)
                    throw new RecusaException("Local de armazenagem não armazena rações!");
                var b = bateladas(d, data).First(x => x.Id == registro.IdBatelada);
                registro.IdBateladaProduzida = produz(d, b, data);
                registro.NomeDoUsuario = s.Usuario?.Nome;
                d.RegistrosDeProducao.Add(registro);
                atualizaEtapas(s, data);
                return null;
            });

            s.Post<int>("RacoesAPI/MisturasEArmazenagens/ExcluiRegistroDeProducaoDeBatelada", idBatelada =>
            {
                s.ExigePermissao(1186);
                var registro = d.RegistrosDeProducao.FirstOrDefault(r => r.IdBatelada == idBatelada) ?? throw new RecusaException("Produção ainda não registrada!");
                var data = exigeEtapaAberta(d, idBatelada, w => w.EtapaDeConferenciaDaPesagem, w => null);
                var b = bateladas(d, data).First(x => x.Id == idBatelada);
                d.Bateladas.RemoveAll(x => x.Id == registro.IdBateladaProduzida);
                contaProducao(d, b, -b.Quantidade);
                d.RegistrosDeProducao.Remove(registro);
                atualizaEtapas(s, data);
                return null;
            });
        }

        /// <summary>
        /// The batches of the day's plan, in production order: each item is split into batches of
        /// the batch size, the last one taking what remains.
        /// </summary>
        private static List<Batelada> bateladas(Dados d, DateTime data)
        {
            var tamanho = decimal.Parse(d.Parametro("RACOES_TAMANHO_DA_BATELADA_KG"), CultureInfo.InvariantCulture);
            var lista = new List<Batelada>();
            foreach (var item in Planos.PlanoDoDia(d, data)?.Itens ?? new List<PlanoDiarioDeProducaoDeRacoesDTO.ItemDTO>())
            {
                var formula = d.Formulas.FirstOrDefault(f => f.IdProduto == item.ItemDeEstoque.Id && f.DataDaAtivacao != null && f.DataDaInativacao == null);
                var total = formula?.Itens.Sum(i => i.Quantidade) ?? 0;
                for (var k = 1; k <= Math.Ceiling(item.QuantidadeAProduzir / tamanho); k++)
                {
                    var quantidade = Math.Min(tamanho, item.QuantidadeAProduzir - (k - 1) * tamanho);
                    lista.Add(new Batelada
                    {
                        Id = item.Id * 100 + k, Numero = lista.Count + 1, Item = item, Quantidade = quantidade,
                        Ingredientes = (formula?.Itens ?? new List<FormulaDeRacaoDTO.Item>()).Select(i => new PesagensDeIngredientesParaRacaoDTO.IngredientePesadoDTO
                        {
                            Ingrediente = new ReferenciaDTO { Id = i.IdProduto, Nome = d.NomeDoItem(i.IdProduto) },
                            InclusaoKgPorTon = Math.Round(i.Quantidade / total * 1000, 3),
                            InclusaoKgTotal = Math.Round(i.Quantidade / total * quantidade, 3)
                        }).ToList()
                    });
                }
            }
            return lista;
        }

        private static T preenche<T>(Dados d, Batelada b, T batelada) where T : BateladaDoDiaDTO
        {
            batelada.Id = b.Id;
            batelada.Numero = b.Numero;
            batelada.QuantidadeDeRacao = b.Quantidade;
            batelada.Racao = new ReferenciaDTO { Id = b.Item.ItemDeEstoque.Id, Nome = b.Item.ItemDeEstoque.Nome };
            batelada.Granja = new ReferenciaDTO { Id = b.Item.Granja.Id, Nome = b.Item.Granja.Nome };
            return batelada;
        }

        // The weight range of an ingredient, by the kilos the batch needs of it.
        private static string classe(Dados d, decimal quilos) =>
            quilos <= d.FaixasDePeso.MicroIngredientes.PesoMaximo ? "Micro" : quilos <= d.FaixasDePeso.MesoIngredientes.PesoMaximo ? "Meso" : "Macro";

        private static PesagensDeIngredientesParaRacaoDTO.PesagemDTO pesagem(Dados d, Batelada b, string tipo)
        {
            var gravada = d.PesagensDeIngredientes.FirstOrDefault(x => x.IdBatelada == b.Id && x.TipoDePesagem == tipo);
            return new PesagensDeIngredientesParaRacaoDTO.PesagemDTO
            {
                Id = gravada?.Id ?? 0,
                Log = gravada == null ? null : new PesagensDeIngredientesParaRacaoDTO.LogDTO { DataEHora = gravada.DataEHora, NomeDoUsuario = gravada.NomeDoUsuario },
                Ingredientes = b.Ingredientes.Where(i => classe(d, i.InclusaoKgTotal) == tipo).Select(i =>
                {
                    var pesado = i.Clona();
                    var gravado = gravada?.Ingredientes.FirstOrDefault(x => x.IdIngrediente == i.Ingrediente.Id);
                    pesado.Id = gravado?.Id ?? 0;
                    pesado.InclusaoEfetivaKgTotal = gravado?.InclusaoEfetivaKgTotal ?? 0;
                    return pesado;
                }).ToList()
            };
        }

        private static decimal pesoPesado(Dados d, Batelada b, string tipo) =>
            d.PesagensDeIngredientes.Where(x => x.IdBatelada == b.Id && x.TipoDePesagem == tipo).SelectMany(x => x.Ingredientes).Sum(i => i.InclusaoEfetivaKgTotal);

        private static decimal pesoDosado(Dados d, Batelada b) =>
            d.Dosagens.Where(x => x.Batelada.Id == b.Id).SelectMany(x => x.MedicamentosDosados).Sum(m => m.InclusaoEfetivaKgTotal);

        private static IEnumerable<PrescricaoDeMedicamentosParaRacaoDTO> disponiveis(Dados d, int idRacao, int idGranja, DateTime data) => d.Prescricoes
            .Where(x => x.Racao.Id == idRacao && x.Granja.Id == idGranja && x.DataDeEmissao.Date <= data.Date && x.DataDeEmissao.Date.AddDays(x.DiasDeValidade) >= data.Date)
            .OrderByDescending(x => x.DataDeEmissao);

        private static PrescricaoDeMedicamentosParaRacaoDTO prescricao(Dados d, PrescricaoDeMedicamentosParaRacaoDTO gravada) => Prescricoes.Completa(d, gravada);

        /// <summary>
        /// The batch's saved dosing; a batch with a prescription available and no dosing gets a
        /// new one, with the medicines of the newest prescription when asked to fill them.
        /// </summary>
        private static DosagemDeMedicamentosParaRacaoDTO dosagem(Dados d, Batelada b, bool comAPrescricao)
        {
            var gravada = d.Dosagens.FirstOrDefault(x => x.Batelada.Id == b.Id);
            if (gravada != null)
                return gravada;
            var prescricaoDisponivel = disponiveis(d, b.Item.ItemDeEstoque.Id, b.Item.Granja.Id, dataDaBatelada(d, b)).FirstOrDefault();
            if (prescricaoDisponivel == null)
                return null;
            var nova = new DosagemDeMedicamentosParaRacaoDTO
            {
                Racao = new ReferenciaDTO { Id = b.Item.ItemDeEstoque.Id, Nome = b.Item.ItemDeEstoque.Nome }, Granja = new ReferenciaDTO { Id = b.Item.Granja.Id, Nome = b.Item.Granja.Nome },
                Batelada = new DosagemDeMedicamentosParaRacaoDTO.BateladaDTO { Id = b.Id, Numero = b.Numero, QuantidadeDeRacao = b.Quantidade }
            };
            if (comAPrescricao)
            {
                var prescricaoCompleta = prescricao(d, prescricaoDisponivel);
                nova.Prescricao = new DosagemDeMedicamentosParaRacaoDTO.PrescricaoDTO
                {
                    Id = prescricaoCompleta.Id, DataDeEmissao = prescricaoCompleta.DataDeEmissao, Veterinario = new DosagemDeMedicamentosParaRacaoDTO.VeterinarioDTO { Id = prescricaoCompleta.Veterinario.Id, Nome = prescricaoCompleta.Veterinario.Nome }
                };
                nova.MedicamentosDosados = prescricaoCompleta.MedicamentosPrescritos.Select(m => new DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO
                {
                    Medicamento = new DosagemDeMedicamentosParaRacaoDTO.ItemDeEstoqueDTO { Id = m.Medicamento.Id, Nome = m.Medicamento.Nome },
                    DoseMgPorKgPV = m.DoseMgPorKgPV, InclusaoKgPorTon = m.InclusaoKgPorTon, InclusaoKgTotal = Math.Round(m.InclusaoKgPorTon * b.Quantidade / 1000, 3)
                }).ToList();
            }
            return nova;
        }

        private static DateTime dataDaBatelada(Dados d, Batelada b) => d.PlanosDiarios.First(x => x.Id == b.Item.IdPlano).DataDeProducao;

        /// <summary>
        /// The day of the batch, refused unless the stage before is done and the stage after is not.
        /// </summary>
        private static DateTime exigeEtapaAberta(Dados d, int idBatelada, Func<WorkflowDeProducaoDeRacoesDTO, WorkflowDeProducaoDeRacoesDTO.EtapaDTO> anterior,
            Func<WorkflowDeProducaoDeRacoesDTO, WorkflowDeProducaoDeRacoesDTO.EtapaDTO> seguinte)
        {
            var item = d.PlanosDiarios.SelectMany(x => x.Itens).FirstOrDefault(i => i.Id == idBatelada / 100) ?? throw new RecusaException("Batelada não encontrada!");
            var data = d.PlanosDiarios.First(x => x.Id == item.IdPlano).DataDeProducao.Date;
            var workflow = d.Workflows.FirstOrDefault(w => w.DataDeProducao.Date == data) ?? throw new RecusaException("Workflow do dia não encontrado!");
            if (anterior(workflow).Log == null)
                throw new RecusaException("Etapa anterior não realizada!");
            if (seguinte(workflow)?.Log != null)
                throw new RecusaException("Etapa seguinte já realizada!");
            return data;
        }

        /// <summary>
        /// Each weighing stage is done once the stage before it is done and every batch of the day
        /// has its record: the dosing of the medicated batches, the micro and meso weighings, the
        /// check, the production record.
        /// </summary>
        private static void atualizaEtapas(Servidor s, DateTime data)
        {
            var d = s.Dados;
            var workflow = d.Workflows.FirstOrDefault(w => w.DataDeProducao.Date == data.Date);
            if (workflow == null)
                return;
            var lista = bateladas(d, data);
            var feita = workflow.EtapaDeVerificacaoDeIngredientes.Log != null;
            feita = marca(s, workflow.EtapaDePesagemDeMedicamentos, feita && lista.All(b => dosagem(d, b, false) == null || d.Dosagens.Any(x => x.Batelada.Id == b.Id)));
            feita = marca(s, workflow.EtapaDePesagemDeMicroIngredientes, feita && lista.All(b => new[] { "Micro", "Meso" }.All(t =>
                !b.Ingredientes.Any(i => classe(d, i.InclusaoKgTotal) == t) || d.PesagensDeIngredientes.Any(x => x.IdBatelada == b.Id && x.TipoDePesagem == t))));
            feita = marca(s, workflow.EtapaDeConferenciaDaPesagem, feita && lista.All(b => d.Conferencias.Any(c => c.IdBatelada == b.Id)));
            marca(s, workflow.EtapaDeMisturaArmazenagem, feita && lista.All(b => d.RegistrosDeProducao.Any(r => r.IdBatelada == b.Id)));
        }

        private static bool marca(Servidor s, WorkflowDeProducaoDeRacoesDTO.EtapaDTO etapa, bool feita)
        {
            if (!feita)
                etapa.Log = null;
            else if (etapa.Log == null)
                etapa.Log = Workflows.Log(s);
            return feita;
        }

        /// <summary>
        /// Records the batch as produced: the weighed kilos of the micro and meso ingredients, the
        /// formula's kilos of the others, each taken from the ingredient's oldest lot with stock.
        /// </summary>
        private static int produz(Dados d, Batelada b, DateTime data)
        {
            var produzida = new BateladaProduzida
            {
                Id = d.Bateladas.Select(x => x.Id).DefaultIfEmpty().Max() + 1, Numero = b.Numero, DataDeProducao = data, DataAtualizacao = DateTime.Now,
                IdRacao = b.Item.ItemDeEstoque.Id, IdItemDoPedido = b.Item.IdItemDePedido, QuantidadeProduzida = b.Quantidade,
                Ingredientes = b.Ingredientes.Select(i =>
                {
                    var pesado = d.PesagensDeIngredientes.Where(x => x.IdBatelada == b.Id).SelectMany(x => x.Ingredientes).FirstOrDefault(x => x.IdIngrediente == i.Ingrediente.Id);
                    var lote = d.LotesDeIngredientes.Where(l => l.IdItemDeEstoque == i.Ingrediente.Id && Consumos.Saldo(d, l) > 0).OrderBy(l => l.DataDeEntrada).FirstOrDefault();
                    return new IngredienteUsado { IdIngrediente = i.Ingrediente.Id, Quantidade = pesado?.InclusaoEfetivaKgTotal ?? i.InclusaoKgTotal, IdLote = lote?.Id };
                }).ToList()
            };
            d.Bateladas.Add(produzida);
            contaProducao(d, b, b.Quantidade);
            return produzida.Id;
        }

        // The produced kilos count on the plan item and on the order item.
        private static void contaProducao(Dados d, Batelada b, decimal quilos)
        {
            b.Item.QuantidadeProduzida += quilos;
            var doPedido = d.Pedidos.SelectMany(x => x.Itens).FirstOrDefault(i => i.Id == b.Item.IdItemDePedido);
            if (doPedido != null)
                doPedido.QuantidadeProduzida += quilos;
        }
    }
}
