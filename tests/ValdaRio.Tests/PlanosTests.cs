using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using ValdaRio.Tests.Infra;
using ValdaRio.ViewModels;
using Xunit;

namespace ValdaRio.Tests
{
    /// <summary>
    /// Daily production plans and the order-item selection dialog, through their view models.
    /// </summary>
    public class PlanosTests
    {
        // The plans screen as the WPF control answers it.
        private class TelaDePlanos : Interfaces.IPlanosDiariosDeProducaoDeRacoesUserControl
        {
            /// <summary>
            /// Returned by EditaData whatever title and suggested date it is given.
            /// </summary>
            public DateTime? Data;
            /// <summary>
            /// By default toggles every row's mark, which selects all rows of an unmarked list.
            /// </summary>
            public Action<SelecaoDeItensDePedidosDeRacoesViewModel> Marca = selecao => selecao.ComutaMarcacoes();
            /// <summary>
            /// Receives the row indices the view model asks the grid to reselect after a move.
            /// </summary>
            public List<int> Selecionados;
            public TransacoesRealizadasDTO Log;
            public string TituloDoLog;

            public bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo)
            {
                // Records what the view model asks to show and reports the log as shown.
                Log = transacoes;
                TituloDoLog = titulo;
                return true;
            }

            public List<ItensDePedidosDeRacaoAProgramarDTO.Item> SelecionaItensDePedidos(List<ItensDePedidosDeRacaoAProgramarDTO.Item> itens)
            {
                var selecao = new SelecaoDeItensDePedidosDeRacoesViewModel(itens);
                Marca(selecao);
                // Only an applied selection returns items; otherwise null is returned.
                return selecao.AplicaSelecao() ? selecao.ItensSelecionados : null;
            }

            public DateTime? EditaData(string titulo, DateTime dataSugerida) => Data;

            public void SelecionaItensDoPlano(IEnumerable<int> indices) => Selecionados = indices.ToList();
        }

        // The TreeView passes the node the view model selected on to it.
        private static PlanosDiariosDeProducaoDeRacoesViewModel planos(TelaDePlanos tela)
        {
            var vm = new PlanosDiariosDeProducaoDeRacoesViewModel(tela);
            // Exactly one week node must be marked selected; Single throws otherwise.
            vm.NodeSelecionado = vm.Nodes.SelectMany(n => n.Nodes).Single(n => n.IsSelected);
            return vm;
        }

        // An open order with two items still to plan: feeds of the categories Postura and Inicial.
        private static void pedido(Ambiente a) => a.Servidor.Dados.Pedidos.Add(new PedidoDeRacaoDTO
        {
            Id = 10, DataDeEmissao = new DateTime(2026, 12, 10), IdGranja = 1, Itens =
            {
                new PedidoDeRacaoDTO.Item { Id = 20, IdItemDeEstoque = 104, QuantidadePedida = 2500, QuantidadeAjustada = 2500 },
                new PedidoDeRacaoDTO.Item { Id = 21, IdItemDeEstoque = 101, QuantidadePedida = 1500, QuantidadeAjustada = 1500, QuantidadeProgramada = 500 }
            }
        });

        /// <summary>
        /// The plan's rows end with a TOTAL row, which the expected arrays include.
        /// </summary>
        private static string[] nomes(PlanosDiariosDeProducaoDeRacoesViewModel vm) => vm.ItensDoPlano.Select(i => i.NomeDoItemDeEstoque).ToArray();

        [Fact]
        public void MostraAArvoreEOsDiasDaSemana()
        {
            using (var a = new Ambiente())
            {
                var vm = planos(new TelaDePlanos());

                Assert.Equal("2026", vm.Nodes.Single().Texto);
                Assert.True(vm.Nodes.Single().IsExpanded);
                // Weeks are listed in order, each with its number and its first and last day.
                Assert.Equal(new[] { "Semana 40 - 27/09 a 03/10", "Semana 47 - 15/11 a 21/11", "Semana 48 - 22/11 a 28/11", "Semana 49 - 29/11 a 05/12" },
                    vm.Nodes.Single().Nodes.Select(n => n.Texto));
                // The summaries are the days of the selected week 49. The last day is selected and
                // its plan is loaded.
                Assert.Equal(new[] { new DateTime(2026, 12, 4), new DateTime(2026, 12, 5) }, vm.Sumarios.Select(s => s.DataDeProducao));
                Assert.Equal(2200m, vm.Sumarios[1].QuantidadeAProduzir);
                Assert.Same(vm.Sumarios[1], vm.SumarioSelecionado);
                Assert.Equal(new[] { "Ração de crescimento para frangos", "TOTAL" }, nomes(vm));
            }
        }

        [Fact]
        public void AbreOPlanoDeUmDia()
        {
            using (var a = new Ambiente())
            {
                var vm = planos(new TelaDePlanos());

                // Selecting a summary loads that day's plan, which includes what was already
                // produced and the farm of each item.
                vm.SumarioSelecionado = vm.Sumarios[0];

                Assert.Equal(new DateTime(2026, 12, 4), vm.DataDeProducao);
                Assert.Equal(2000m, vm.ItensDoPlano[0].QuantidadeProduzida);
                Assert.Equal("Granja Santa Rita", vm.ItensDoPlano[0].NomeDaGranja);
                Assert.Equal(2000m, vm.SumarioDosItensDoPlano.QuantidadeAProduzir);
            }
        }

        [Fact]
        public void IncluiUmPlanoNumaDataNovaERecusaUmaDataComPlano()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDePlanos { Data = new DateTime(2026, 12, 4) };
                var vm = planos(tela);
                // 04/12 already has a plan. The message is shown and the current day stays 05/12.
                Dialogos.Com(vm.IncluiPlano, Dialogos.Mensagem("Data já utilizada!"));
                Assert.Equal(new DateTime(2026, 12, 5), vm.DataDeProducao);

                tela.Data = new DateTime(2026, 12, 8);
                vm.IncluiPlano();

                Assert.Equal(new DateTime(2026, 12, 8), vm.DataDeProducao);
                Assert.Null(vm.SumarioSelecionado);
                Assert.Equal(new[] { "Ração de terminação para frangos", "TOTAL" }, nomes(vm));
                // The new plan is filled with the pending item, 6000 kg of terminação, and is not
                // saved yet: Id is 0 and the save and undo buttons show.
                Assert.Equal(6000m, vm.ItensDoPlano[0].QuantidadeAProduzir);
                Assert.True(vm.IsBotoesSalvarDesfazerVisiveis);
                Assert.Equal(0, vm.Plano.Id);
                // The new plan is no listed day's: there is none to delete.
                Dialogos.Com(vm.ExcluiPlano, Dialogos.Mensagem("Nenhum plano selecionado!"));
            }
        }

        [Fact]
        public void IncluiItensMarcadosNaSelecao()
        {
            using (var a = new Ambiente())
            {
                pedido(a);
                // Ticks all the rows, then clears the first one.
                var tela = new TelaDePlanos { Marca = selecao =>
                {
                    // The items to plan are listed alphabetically, including the two from pedido.
                    Assert.Equal(new[] { "Ração de postura", "Ração de terminação para frangos", "Ração inicial para frangos" }, selecao.Itens.Select(i => i.NomeDoItemDeEstoque));
                    // Inicial's balance is the adjusted quantity less what was already programmed:
                    // 1500 − 500 = 1000.
                    Assert.Equal(1000m, selecao.Itens[2].SaldoAPlanejar);
                    selecao.ComutaMarcacoes();
                    selecao.ComutaMarcacao(0);
                } };
                var vm = planos(tela);

                vm.IncluiItensNoPlano();

                Assert.Equal(new[] { "Ração de crescimento para frangos", "Ração de terminação para frangos", "Ração inicial para frangos", "TOTAL" }, nomes(vm));
                // The marked items are appended after the existing one and numbered in sequence;
                // the TOTAL row has no number.
                Assert.Equal(new int?[] { 1, 2, 3, null }, vm.ItensDoPlano.Select(i => i.Sequencia));
                Assert.Equal(1000m, vm.ItensDoPlano[2].QuantidadeAProduzir);
                // 2200 + 6000 + 1000 = 9200.
                Assert.Equal(9200m, vm.SumarioDosItensDoPlano.QuantidadeAProduzir);
                Assert.True(vm.IsBotoesSalvarDesfazerVisiveis);
            }
        }

        [Fact]
        public void AlteraAQuantidadePlanejadaEOTotalAcompanha()
        {
            using (var a = new Ambiente())
            {
                var vm = planos(new TelaDePlanos());
                var total = 0m;
                // Copies the total on every property change, so the assertion shows the summary
                // was notified.
                vm.SumarioDosItensDoPlano.PropertyChanged += (s, e) => total = vm.SumarioDosItensDoPlano.QuantidadeAProduzir;

                // One edit reaches the row, the plan's DTO item and the total, and marks the plan
                // as changed.
                vm.ItensDoPlano[0].QuantidadeAProduzir = 1800;

                Assert.Equal(1800m, total);
                Assert.Equal(1800m, vm.Plano.Itens[0].QuantidadeAProduzir);
                Assert.True(vm.IsBotoesSalvarDesfazerVisiveis);
            }
        }

        [Fact]
        public void ExcluiItensERecusaUmItemProduzido()
        {
            using (var a = new Ambiente())
            {
                pedido(a);
                var vm = planos(new TelaDePlanos());
                // Day 4's plan holds an item with 2000 kg already produced.
                vm.SumarioSelecionado = vm.Sumarios[0];
                // The default Marca adds all three pending items, so the plan has four rows before
                // TOTAL.
                vm.IncluiItensNoPlano();

                vm.ItensDePlanoSelecionados = new List<PlanosDiariosDeProducaoDeRacoesViewModel.ItemDePlanoVM> { vm.ItensDoPlano[2] };
                vm.ExcluiItensDoPlano();
                // Removing the row at index 2 takes out terminação. The remaining rows are
                // renumbered 1 to 3.
                Assert.Equal(new[] { "Ração de crescimento para frangos", "Ração de postura", "Ração inicial para frangos", "TOTAL" }, nomes(vm));
                Assert.Equal(new int?[] { 1, 2, 3, null }, vm.ItensDoPlano.Select(i => i.Sequencia));

                // The first item was produced: nothing is removed.
                vm.ItensDePlanoSelecionados = vm.ItensDoPlano.Take(2).ToList();
                // The selection includes the produced item, so the whole deletion is refused, even
                // for the other row.
                Dialogos.Com(vm.ExcluiItensDoPlano, Dialogos.Mensagem("Operação não permitida para itens já produzidos!"));
                Assert.Equal(4, vm.ItensDoPlano.Count);
            }
        }

        [Fact]
        public void SobeEDesceItensERefazAsMarcasDeLimpezaDeLinha()
        {
            using (var a = new Ambiente())
            {
                pedido(a);
                // Marks rows 0 and 2 of the alphabetical selection, postura and inicial, leaving
                // terminação out.
                var tela = new TelaDePlanos { Marca = selecao => { selecao.ComutaMarcacao(0); selecao.ComutaMarcacao(2); } };
                var vm = planos(tela);
                vm.IncluiItensNoPlano();
                // Crescimento, Postura, Inicial: Postura after Crescimento needs no cleaning, Inicial after Postura does.
                Assert.Equal(new[] { false, false, true }, vm.ItensDoPlano.Take(3).Select(i => i.IsSequenciaInvalidaQuantoASensibilidade));

                vm.ItensDePlanoSelecionados = new List<PlanosDiariosDeProducaoDeRacoesViewModel.ItemDePlanoVM> { vm.ItensDoPlano[2] };
                // Moves inicial one place up. The grid is asked to reselect it at index 1, and the
                // cleaning flags are recomputed for the new order.
                vm.DecrementaSequencia();
                Assert.Equal(new[] { "Ração de crescimento para frangos", "Ração inicial para frangos", "Ração de postura", "TOTAL" }, nomes(vm));
                Assert.Equal(new[] { 1 }, tela.Selecionados);
                Assert.Equal(new[] { false, false, false }, vm.ItensDoPlano.Take(3).Select(i => i.IsSequenciaInvalidaQuantoASensibilidade));

                vm.ItensDePlanoSelecionados = new List<PlanosDiariosDeProducaoDeRacoesViewModel.ItemDePlanoVM> { vm.ItensDoPlano[0] };
                // Moves crescimento one place down, which puts inicial first; the moved row is
                // reselected at index 1.
                vm.IncrementaSequencia();
                Assert.Equal(new[] { "Ração inicial para frangos", "Ração de crescimento para frangos", "Ração de postura", "TOTAL" }, nomes(vm));
                Assert.Equal(new[] { 1 }, tela.Selecionados);
            }
        }

        [Fact]
        public void SalvaUmPlanoNaSemanaSelecionadaEMostraODia()
        {
            using (var a = new Ambiente())
            {
                // 03/12 falls inside the selected week 49, 29/11 to 05/12.
                var tela = new TelaDePlanos { Data = new DateTime(2026, 12, 3) };
                var vm = planos(tela);
                vm.IncluiPlano();

                vm.SalvaPlano();

                Assert.NotEqual(0, vm.Plano.Id);
                // After saving, the new day joins the week's summaries in date order, is selected,
                // and leaves day 5's 2200 kg unchanged.
                Assert.Equal(new[] { 3, 4, 5 }, vm.Sumarios.Select(s => s.DataDeProducao.Day));
                Assert.Equal(new DateTime(2026, 12, 3), vm.SumarioSelecionado.DataDeProducao);
                Assert.Equal(6000m, vm.SumarioSelecionado.QuantidadeAProduzir);
                Assert.Equal(2200m, vm.Sumarios[2].QuantidadeAProduzir);
                Assert.False(vm.IsBotoesSalvarDesfazerVisiveis);
                // The planned quantity counts as programmed on the order.
                Assert.Equal(6000m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 3).Itens.Single().QuantidadeProgramada);
            }
        }

        [Fact]
        public void SalvaUmPlanoNumaSemanaQueAArvoreNaoTem()
        {
            using (var a = new Ambiente())
            {
                // 10/11 belongs to week 46, which the tree does not have yet.
                var vm = planos(new TelaDePlanos { Data = new DateTime(2026, 11, 10) });
                vm.IncluiPlano();

                vm.SalvaPlano();

                var semanas = vm.Nodes.Single().Nodes;
                // Saving inserts week 46 in order between weeks 40 and 47, then selects the new
                // node and the new day.
                Assert.Equal(new[] { 40, 46, 47, 48, 49 }, semanas.Select(n => ((ArvoreDeProducoesDeRacoesDTO.NodeSemana)n.Dados).Numero));
                Assert.Same(semanas[1], vm.NodeSelecionado);
                Assert.True(semanas[1].IsSelected);
                Assert.Equal(new DateTime(2026, 11, 10), vm.SumarioSelecionado.DataDeProducao);
            }
        }

        [Fact]
        public void DesfazAsAlteracoesDoPlano()
        {
            using (var a = new Ambiente())
            {
                var vm = planos(new TelaDePlanos());
                vm.ItensDoPlano[0].QuantidadeAProduzir = 1800;

                // Undoing reloads the stored plan, so the unsaved 1800 goes back to 2200 and the
                // buttons hide.
                vm.DesfazAlteracoesDoPlano();

                Assert.Equal(2200m, vm.ItensDoPlano[0].QuantidadeAProduzir);
                Assert.False(vm.IsBotoesSalvarDesfazerVisiveis);
            }
        }

        [Fact]
        public void ExcluiOPlanoERecusaUmPlanoProduzido()
        {
            using (var a = new Ambiente())
            {
                var vm = planos(new TelaDePlanos());

                // Deletes the selected day 5 plan, plan 5. Order 2's programmed quantity drops
                // back to 2000.
                Dialogos.Com(vm.ExcluiPlano, Dialogos.Sim("Confirma a exclusão?"));

                Assert.DoesNotContain(a.Servidor.Dados.PlanosDiarios, p => p.Id == 5);
                Assert.Equal(2000m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 2).Itens.Single().QuantidadeProgramada);
                Assert.Equal(new[] { 4 }, vm.Sumarios.Select(s => s.DataDeProducao.Day));
                Assert.Null(vm.SumarioSelecionado);
                Assert.Empty(vm.ItensDoPlano);

                vm.SumarioSelecionado = vm.Sumarios[0];
                // Day 4 has produced items, so it is refused after the confirmation and plan 4
                // stays.
                Dialogos.Com(vm.ExcluiPlano, Dialogos.Sim("Confirma a exclusão?"), Dialogos.Mensagem("Plano com itens já produzidos!"));
                Assert.Contains(a.Servidor.Dados.PlanosDiarios, p => p.Id == 4);
            }
        }

        [Fact]
        public void ConsultaOLogDoPlano()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDePlanos { Data = new DateTime(2026, 12, 8) };
                var vm = planos(tela);
                vm.IncluiPlano();
                vm.SalvaPlano();
                vm.ItensDoPlano[0].QuantidadeAProduzir = 5000;
                // Two saves of the same plan give an inclusion and then an alteration in its log.
                vm.SalvaPlano();

                vm.ConsultaLogDoPlano();

                // The log title carries the plan's production date.
                Assert.Equal("Log do plano de produção de rações de 08/12/2026", tela.TituloDoLog);
                Assert.Equal(new[] { "Inclusão", "Alteração" }, tela.Log.Transacoes.Select(t => t.Operacao));
                Assert.All(tela.Log.Transacoes, t => Assert.Equal("Administrador", t.NomeDoUsuario));
            }
        }

        [Fact]
        public void AtualizaAArvore()
        {
            using (var a = new Ambiente())
            {
                var vm = planos(new TelaDePlanos());
                // A plan added on the server does not appear until the tree is refreshed.
                a.Servidor.Dados.PlanosDiarios.Add(new PlanoDiarioDeProducaoDeRacoesDTO { Id = 9, DataDeProducao = new DateTime(2027, 1, 4) });

                vm.AtualizaArvore();

                Assert.Equal(new[] { "2026", "2027" }, vm.Nodes.Select(n => n.Texto));
                // 04/01/2027 falls in week 02, which runs from 03/01 to 09/01.
                Assert.Equal("Semana 02 - 03/01 a 09/01", vm.Nodes[1].Nodes.Single().Texto);
            }
        }

        /// <summary>
        /// Returns the one stage of the given type; Single throws if it is missing.
        /// </summary>
        private static WorkflowDeProducaoDeRacoesViewModel.EtapaVM etapa(WorkflowDeProducaoDeRacoesViewModel vm, WorkflowDeProducaoDeRacoesViewModel.TipoDeEtapa tipo) => vm.Etapas.Single(e => e.Tipo == tipo);

        [Fact]
        public void WorkflowMostraOsDiasEAsEtapasDoUltimo()
        {
            using (var a = new Ambiente())
            {
                // Abre opens the tree and selects the last day, 05/12.
                var vm = new TelaDeWorkflow().Abre();

                var semana = vm.Nodes.Single().Nodes.Single();
                Assert.Equal("Semana 49 - 29/11 a 05/12", semana.Texto);
                Assert.Equal(new[] { "04/12/2026 - sexta-feira", "05/12/2026 - sábado" }, semana.Nodes.Select(n => n.Texto));
                Assert.Same(semana.Nodes[1], vm.NodeSelecionado);
                Assert.Equal(new DateTime(2026, 12, 5), vm.Workflow.DataDeProducao);
                Assert.Equal(new[] { true, false, false, false, false, false }, vm.Etapas.Select(e => e.IsRealizada));
                // Only the plan stage is done, and the stage after it is the only other one
                // enabled.
                Assert.Equal(new[] { true, true, false, false, false, false }, vm.Etapas.Select(e => e.IsHabilitada));
                Assert.StartsWith("Realizada em 04/12/2026 17:00 por Administrador", vm.Etapas[0].DescricaoDoLog);
            }
        }

        [Fact]
        public void WorkflowIncluiUmDiaERecusaUmDiaQueTem()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow { Data = new DateTime(2026, 12, 5) };
                var vm = tela.Abre();
                // A day that already has a workflow is refused with a message.
                Dialogos.Com(vm.IncluiWorkflow, Dialogos.Mensagem("Data já utilizada!"));

                tela.Data = new DateTime(2026, 12, 8);
                vm.IncluiWorkflow();

                // The new day creates week 50 after week 49 and is selected, with none of its
                // stages done.
                Assert.Equal("Semana 50 - 06/12 a 12/12", vm.Nodes.Single().Nodes[1].Texto);
                Assert.Same(vm.Nodes.Single().Nodes[1].Nodes.Single(), vm.NodeSelecionado);
                Assert.Equal(new DateTime(2026, 12, 8), vm.Workflow.DataDeProducao);
                Assert.False(vm.Etapas[0].IsRealizada);
                Assert.False(vm.Etapas[1].IsHabilitada);
            }
        }

        [Fact]
        public void WorkflowExcluiUmDiaERecusaUmComEtapaRealizada()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow { Data = new DateTime(2026, 12, 8) };
                var vm = tela.Abre();
                vm.IncluiWorkflow();

                Dialogos.Com(vm.ExcluiWorkflow, Dialogos.Sim("Confirma a exclusão?"));

                Assert.DoesNotContain(a.Servidor.Dados.Workflows, w => w.DataDeProducao == new DateTime(2026, 12, 8));
                Assert.Single(vm.Nodes.Single().Nodes);
                // After the deletion no day is selected, and only week 49 remains.
                Assert.Null(vm.Workflow);

                vm.SelecionaUltimoDia();
                // The last day has a stage done, so it is refused after the confirmation and both
                // workflows remain.
                Dialogos.Com(vm.ExcluiWorkflow, Dialogos.Sim("Confirma a exclusão?"), Dialogos.Mensagem("Workflow com etapas realizadas!"));
                Assert.Equal(2, a.Servidor.Dados.Workflows.Count);
            }
        }

        [Fact]
        public void WorkflowAbreCadaEtapaSoDepoisDaAnterior()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                var vm = tela.Abre();
                foreach (var e in vm.Etapas)
                    vm.SelecionaEtapa(e);
                Assert.Equal(new[] { "Plano", "Verificacao" }, tela.EtapasEditadas);
                Assert.Same(vm.Etapas[1], vm.EtapaSelecionada);

                tela.EtapasEditadas.Clear();
                // Switching to 04/12 first re-edits the still-selected verification. On that day
                // every stage opens, in order.
                vm.NodeSelecionado = vm.Nodes.Single().Nodes.Single().Nodes[0];
                foreach (var e in vm.Etapas)
                    vm.SelecionaEtapa(e);
                Assert.Equal(new[] { "Verificacao", "Plano", "Verificacao", "Medicamentos", "Micro", "Conferencia", "Mistura" }, tela.EtapasEditadas);
            }
        }

        [Fact]
        public void WorkflowEditaESalvaOPlanoDoDiaComPdfELog()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow { Data = new DateTime(2026, 12, 8) };
                var vm = tela.Abre();
                vm.IncluiWorkflow();
                // The day was just created, so its plan is empty apart from TOTAL.
                vm.SelecionaEtapa(etapa(vm, WorkflowDeProducaoDeRacoesViewModel.TipoDeEtapa.PlanoDeProducao));
                Assert.Equal(new DateTime(2026, 12, 8), tela.Plano.DataDeProducao);
                Assert.Equal(new[] { "TOTAL" }, tela.Plano.ItensDoPlano.Select(i => i.NomeDoItemDeEstoque));

                // The items are added through the workflow screen's own selection.
                tela.Plano.IncluiItensNoPlano();
                tela.Plano.ItensDoPlano[0].QuantidadeAProduzir = 5000;
                // Saving the plan marks stage 0 as done, enables stage 1 and programs 5000 kg on
                // order 3.
                tela.Plano.SalvaPlano();

                Assert.NotEqual(0, tela.Plano.Plano.Id);
                Assert.True(vm.Etapas[0].IsRealizada);
                Assert.True(vm.Etapas[1].IsHabilitada);
                Assert.Equal(5000m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 3).Itens.Single().QuantidadeProgramada);

                var pdf = tela.Plano.ExportaPdf();
                // The title is matched only up to "PLANO DI", before any accented character.
                Assert.Contains("PLANO DI", System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(new iTextSharp.text.pdf.PdfReader(pdf).GetPageContent(1)));

                tela.Plano.ConsultaLogDoPlano();
                // A single save leaves one inclusion in the plan's log.
                Assert.Equal(new[] { "Inclusão" }, tela.Log.Transacoes.Select(t => t.Operacao));
            }
        }
    }
}
