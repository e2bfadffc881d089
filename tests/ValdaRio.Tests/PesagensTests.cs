/*
 * Tests that drive the production workflow's stages after the plan through the view models that
 * TelaDeWorkflow exposes, inside an Ambiente whose server data (a.Servidor.Dados) the assertions
 * read back. The helpers chain the stages in the order the workflow enforces. abreEtapa opens the
 * screen and selects one stage. abrePesagem first saves the ingredient verification so that the
 * weighing stages become enabled. abreConferencia doses the medicines and weighs the micro and
 * meso ingredients before it opens the check. Confirmations and messages are answered through
 * Dialogos.Com with the exact prompt each action is expected to show.
 */
using System;
using System.Linq;
using ValdaRio.Tests.Infra;
using ValdaRio.ViewModels;
using Xunit;
using static ValdaRio.ViewModels.WorkflowDeProducaoDeRacoesViewModel;

namespace ValdaRio.Tests
{
    /// <summary>
    /// The workflow stages after the plan: ingredient verification, the weighing tolerances, the
    /// weighings, their check and the mixing, through their view models as the workflow joins them.
    /// </summary>
    public class PesagensTests
    {
        /// <summary>
        /// Opens the screen on its default day and selects the one stage of the given type; Single
        /// throws if no such stage exists. The selected stage's view model is then reachable
        /// through tela's properties, such as Verificacao or Dosagem.
        /// </summary>
        private static WorkflowDeProducaoDeRacoesViewModel abreEtapa(TelaDeWorkflow tela, TipoDeEtapa tipo)
        {
            var vm = tela.Abre();
            vm.SelecionaEtapa(vm.Etapas.Single(e => e.Tipo == tipo));
            return vm;
        }

        /// <summary>
        /// Returns the names in the list's current order, so comparisons check both which
        /// ingredients pass the filter and how they are ordered.
        /// </summary>
        private static string[] nomes(VerificacaoDeIngredientesParaRacoesViewModel verificacao) => verificacao.Ingredientes.Select(i => i.NomeDoIngrediente).ToArray();

        [Fact]
        public void VerificacaoMostraADemandaDoDiaFrenteAoEstoque()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abreEtapa(tela, TipoDeEtapa.VerificacaoDeIngredientes);
                var verificacao = tela.Verificacao;

                // The list comes out in alphabetical order, and the index lookups below rely on
                // it: index 3 is the corn and index 1 the soybean meal.
                Assert.Equal(new[] { "Calcário calcítico", "Farelo de soja", "Fosfato bicálcico", "Milho grão seco", "Premix vitamínico", "Sal comum" }, nomes(verificacao));
                var milho = verificacao.Ingredientes[3];
                Assert.Equal(1578.947m, milho.Itens.Single().DemandaPorBatelada);
                Assert.Equal(0.88m, milho.Itens.Single().NumeroDeBateladas);
                // The total demand is the demand per batch times the number of batches: 1578.947 ×
                // 0.88 = 1389.47336.
                Assert.Equal(1389.47336m, milho.DemandaTotal);
                Assert.True(milho.IsEstoqueInsuficiente);
                var farelo = verificacao.Ingredientes[1];
                Assert.Equal(4842.105m, farelo.QuantidadeEmEstoque);
                // Each lot is described by its code followed by its expiry date.
                Assert.Equal(new[] { "FS-2611-01 - validade 18/02/2027", "FS-2612-01 - validade 01/03/2027" }, farelo.Lotes.Select(l => l.DescricaoDoLote));
                Assert.False(farelo.IsEstoqueInsuficiente);
            }
        }

        [Fact]
        public void VerificacaoFiltraOsIngredientesECancelaOFiltro()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abreEtapa(tela, TipoDeEtapa.VerificacaoDeIngredientes);
                var verificacao = tela.Verificacao;

                verificacao.Filtro = "farelo";
                // A filter takes effect only on AplicaFiltro. The lowercase "farelo" still matches
                // "Farelo de soja".
                verificacao.AplicaFiltro();
                Assert.Equal(new[] { "Farelo de soja" }, nomes(verificacao));

                verificacao.Filtro = "sal";
                verificacao.IsSomenteEmFalta = true;
                // Cancelling discards the edits that were never applied and restores the last
                // applied values: the filter goes back to "farelo" and the only-missing flag goes
                // back to false.
                verificacao.CancelaFiltro();
                Assert.Equal("farelo", verificacao.Filtro);
                Assert.False(verificacao.IsSomenteEmFalta);

                verificacao.Filtro = "";
                verificacao.IsSomenteEmFalta = true;
                // An empty text with only-missing set keeps just the ingredients whose stock is
                // short. That includes the corn flagged above and excludes the soybean meal.
                verificacao.AplicaFiltro();
                Assert.Equal(new[] { "Calcário calcítico", "Milho grão seco", "Sal comum" }, nomes(verificacao));
            }
        }

        [Fact]
        public void VerificacaoSalvaAbreAsPesagensECancelaFechaDeNovo()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                var vm = abreEtapa(tela, TipoDeEtapa.VerificacaoDeIngredientes);

                // Saving marks stage 1 as done and enables stage 2. Afterwards only the cancel
                // button is visible.
                tela.Verificacao.SalvaVerificacao();

                Assert.True(vm.Etapas[1].IsRealizada);
                Assert.True(vm.Etapas[2].IsHabilitada);
                Assert.False(tela.Verificacao.IsBotaoSalvarVisivel);
                Assert.True(tela.Verificacao.IsBotaoCancelarVisivel);

                // Once the prompt is answered Yes, the cancellation reverts both flags and clears
                // the stored log of workflow 2's verification stage.
                Dialogos.Com(tela.Verificacao.CancelaVerificacao, Dialogos.Sim("Confirma o cancelamento da verificação?"));

                Assert.False(vm.Etapas[1].IsRealizada);
                Assert.False(vm.Etapas[2].IsHabilitada);
                Assert.Null(a.Servidor.Dados.Workflows.Single(w => w.Id == 2).EtapaDeVerificacaoDeIngredientes.Log);
            }
        }

        [Fact]
        public void VerificacaoGeraOPdfDaDemanda()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abreEtapa(tela, TipoDeEtapa.VerificacaoDeIngredientes);

                // PdfReader parses what ExportaParaPdf returns. The raw content of page 1 is
                // decoded as ISO-8859-1 to search for the title, which carries the production
                // date.
                var pdf = new iTextSharp.text.pdf.PdfReader(tela.Verificacao.ExportaParaPdf());

                Assert.Contains("DEMANDA DE INGREDIENTES - 05/12/2026", System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(pdf.GetPageContent(1)));
            }
        }

        [Fact]
        public void AlteraAsToleranciasERecusaUmaAcimaDeCem()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                var vm = tela.Abre();
                ToleranciasPesagemIngredientesParaRacoesViewModel tolerancias = null;
                // Stands in for the tolerances dialog. It builds the view model from the DTO the
                // workflow passes, edits the Medicamentos class and hands back what Salva returns.
                // The closure also keeps the view model for the second half of the test.
                tela.Tolerancias = dto =>
                {
                    tolerancias = new ToleranciasPesagemIngredientesParaRacoesViewModel(dto);
                    Assert.Equal("Última alteração: Administrador em 01/09/26 às 10:00h", tolerancias.UltimaAlteracao);
                    tolerancias.Classes.Single(c => c.Nome == "Medicamentos").Tolerancia = 2.5m;
                    return tolerancias.Salva();
                };

                // AlteraTolerancias runs the delegate above. The server then holds 2.5 and a log
                // entry for the current user.
                vm.AlteraTolerancias();

                Assert.Equal(2.5m, a.Servidor.Dados.Tolerancias.Medicamentos.Tolerancia);
                Assert.Equal("Administrador", a.Servidor.Dados.Tolerancias.Log.NomeDoUsuario);

                var salvou = true;
                // 101 fails the per-property rule as soon as it is set, before any save.
                tolerancias.Classes[1].Tolerancia = 101;
                Assert.Equal(new[] { "Valor não pode ser superior a 100%" }, tolerancias.Classes[1].GetErrors("Tolerancia").Cast<string>());
                // With an error pending, Salva shows the form message and returns false. The
                // stored micro-ingredient tolerance stays at 3.
                Dialogos.Com(() => salvou = tolerancias.Salva(), Dialogos.Mensagem("O formulário contém um ou mais erros de preenchimento!"));
                Assert.False(salvou);
                Assert.Equal(3m, a.Servidor.Dados.Tolerancias.MicroIngredientes.Tolerancia);
            }
        }

        // The verification of the day is saved, which opens the weighings, and the stage is opened.
        private static WorkflowDeProducaoDeRacoesViewModel abrePesagem(TelaDeWorkflow tela, TipoDeEtapa tipo)
        {
            var vm = abreEtapa(tela, TipoDeEtapa.VerificacaoDeIngredientes);
            // Without this save the weighing stages stay disabled, and selecting one would not
            // open it.
            tela.Verificacao.SalvaVerificacao();
            vm.SelecionaEtapa(vm.Etapas.Single(e => e.Tipo == tipo));
            return vm;
        }

        /// <summary>
        /// This day's data has a single batch; Dosagem is that batch's dosing record.
        /// </summary>
        private static DosagemDeMedicamentosViewModel.DosagemVM dosagem(TelaDeWorkflow tela) => tela.Dosagem.Bateladas.Single().Dosagem;

        private static void doseAPrescricao(TelaDeWorkflow tela)
        {
            // Enters exactly the prescribed 1.1 and 0.55 kg, so both lines are within tolerance
            // and the save goes through.
            dosagem(tela).MedicamentosDosados[0].InclusaoEfetivaKgTotal = 1.1m;
            dosagem(tela).MedicamentosDosados[1].InclusaoEfetivaKgTotal = 0.55m;
            dosagem(tela).SalvaDosagem();
        }

        private static void pesaMicroEMeso(TelaDeWorkflow tela)
        {
            var batelada = tela.MicroEMeso.Bateladas.Single();
            foreach (var ingrediente in batelada.MicroIngredientes.Concat(batelada.MesoIngredientes))
                ingrediente.InclusaoEfetivaKgTotal = ingrediente.InclusaoKgTotal;
            batelada.SalvaPesagemMicroIngredientes();
            // The two groups are saved separately, and each save creates its own weighing record
            // on the server.
            batelada.SalvaPesagemMesoIngredientes();
        }

        // Dosing and weighing done, the check stage is opened.
        private static WorkflowDeProducaoDeRacoesViewModel abreConferencia(TelaDeWorkflow tela)
        {
            var vm = abrePesagem(tela, TipoDeEtapa.PesagemDeMedicamentos);
            doseAPrescricao(tela);
            // The check stage opens only after both the dosing and the micro and meso weighings
            // are saved, so the order of these steps matters.
            vm.SelecionaEtapa(vm.Etapas.Single(e => e.Tipo == TipoDeEtapa.PesagemDeMicroIngredientes));
            pesaMicroEMeso(tela);
            vm.SelecionaEtapa(vm.Etapas.Single(e => e.Tipo == TipoDeEtapa.ConferenciaDaPesagem));
            return vm;
        }

        /// <summary>
        /// Returns the single error message for the property, or null when there is none.
        /// SingleOrDefault throws if the property has more than one error.
        /// </summary>
        private static string erro(GRBase.viewModel.VmBase vm, string propriedade) => vm.GetErrors(propriedade).Cast<string>().SingleOrDefault();

        [Fact]
        public void DosagemCarregaODiaPesaEMarcaOForaDaTolerancia()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                // Read by the bindings before the controls get a workflow: nothing is permitted yet.
                Assert.False(tela.Dosagem.IsPesagemPermitida);
                // Micro-ingredient lines start read-only while no workflow is loaded.
                Assert.True(tela.MicroEMeso.IsMicroIngredientesReadOnly);
                abrePesagem(tela, TipoDeEtapa.PesagemDeMedicamentos);

                var batelada = tela.Dosagem.Bateladas.Single();
                // The batch is 2200 kg of feed, for the farm named below.
                Assert.Equal(2200m, batelada.QuantidadeDeRacaoDaBatelada);
                Assert.Equal("Granja Santa Rita", batelada.NomeDaGranja);
                var medicamentos = dosagem(tela).MedicamentosDosados;
                Assert.Equal(new[] { "Amoxicilina 50%", "Enrofloxacina 10%" }, medicamentos.Select(m => m.NomeDoMedicamento));
                Assert.Equal(new[] { 1.1m, 0.55m }, medicamentos.Select(m => m.InclusaoKgTotal));

                medicamentos[1].InclusaoEfetivaKgTotal = 0.6m;
                // 0.6 kg is about 9.1% over the planned 0.55 kg, well beyond the medicines' 2%.
                Assert.Equal("Fora da tolerância", erro(medicamentos[1], "InclusaoEfetivaKgTotal"));

                // The scale reads 1100 with a coefficient of 1000.
                medicamentos[0].CapturaPeso();
                // 1100 / 1000 = 1.1 kg, exactly the planned amount, so no error is raised.
                Assert.Equal(1.1m, medicamentos[0].InclusaoEfetivaKgTotal);
                Assert.Null(erro(medicamentos[0], "InclusaoEfetivaKgTotal"));
                // Raises the reading of scale 2 to 1300. The next capture then gives 1.3 kg, about
                // 18% over 1.1.
                a.Servidor.Dados.Balancas.Single(b => b.Id == 2).Leitura = 1300;
                medicamentos[0].CapturaPeso();
                Assert.Equal("Fora da tolerância", erro(medicamentos[0], "InclusaoEfetivaKgTotal"));
            }
        }

        [Fact]
        public void DosagemSalvaDesfazEExclui()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                var vm = abrePesagem(tela, TipoDeEtapa.PesagemDeMedicamentos);

                doseAPrescricao(tela);
                // Saving creates one dosing record, shows its log, marks stage 2 as done and
                // enables stage 3.
                Assert.True(dosagem(tela).IsLogVisivel);
                Assert.Single(a.Servidor.Dados.Dosagens);
                Assert.True(vm.Etapas[2].IsRealizada);
                Assert.True(vm.Etapas[3].IsHabilitada);

                dosagem(tela).MedicamentosDosados[0].InclusaoEfetivaKgTotal = 1.05m;
                dosagem(tela).DesfazDosagem();
                // Undoing discards the unsaved 1.05 and restores the last saved 1.1.
                Assert.Equal(1.1m, dosagem(tela).MedicamentosDosados[0].InclusaoEfetivaKgTotal);

                // A second save of the same dosing is accepted.
                dosagem(tela).MedicamentosDosados[0].InclusaoEfetivaKgTotal = 1.11m;
                dosagem(tela).SalvaDosagem();
                Assert.Equal(1.11m, a.Servidor.Dados.Dosagens.Single().MedicamentosDosados[0].InclusaoEfetivaKgTotal);

                // Once confirmed, deleting removes the server record, hides the log and the print
                // button, and sets stage 2 back to not done.
                Dialogos.Com(dosagem(tela).ExcluiDosagem, Dialogos.Sim("Confirma a exclusão?"));
                Assert.Empty(a.Servidor.Dados.Dosagens);
                Assert.False(dosagem(tela).IsLogVisivel);
                Assert.False(dosagem(tela).IsBotaoImprimirVisivel);
                Assert.False(vm.Etapas[2].IsRealizada);
            }
        }

        [Fact]
        public void DosagemImprimeAEtiqueta()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abrePesagem(tela, TipoDeEtapa.PesagemDeMedicamentos);
                // Printing before any dosing is saved only shows a message and opens no file.
                Dialogos.Com(() => tela.Dosagem.ImprimeEtiqueta(tela.Dosagem.Bateladas.Single()), Dialogos.Mensagem("Pesagem ainda não registrada!"));
                doseAPrescricao(tela);

                tela.Dosagem.ImprimeEtiqueta(tela.Dosagem.Bateladas.Single());

                // ArquivosAbertos records each file the label print opened. The first three
                // characters of that entry are dropped before the path is read as a PDF.
                var impresso = a.ArquivosAbertos().Single().Substring(3);
                var texto = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(new iTextSharp.text.pdf.PdfReader(impresso).GetPageContent(1));
                Assert.Contains("Amoxicilina 50%", texto);
                Assert.Contains("Granja Santa Rita", texto);
            }
        }

        [Fact]
        public void MicroEMesoEscolheAPrescricaoDaDosagem()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abrePesagem(tela, TipoDeEtapa.PesagemDeMicroIngredientes);
                var batelada = tela.MicroEMeso.Bateladas.Single();
                // A batch has no prescription until one is chosen from this stage.
                Assert.Null(batelada.Dosagem.Dosagem.Prescricao);

                tela.MicroEMeso.SelecionaPrescricao(batelada.Dosagem);

                // Choosing prescription 1 fills the medicine lines with its 1.1 and 0.55 kg, the
                // same amounts the dosing stage shows.
                Assert.Equal(1, batelada.Dosagem.Dosagem.Prescricao.Id);
                Assert.Equal(new[] { 1.1m, 0.55m }, batelada.Dosagem.Dosagem.MedicamentosDosados.Select(m => m.InclusaoKgTotal));
                Assert.StartsWith("0001 - 01/12/2026 - Dr. Marcos Andrade", batelada.Dosagem.IdentificacaoDaPrescricao);
                batelada.Dosagem.MedicamentosDosados[0].InclusaoEfetivaKgTotal = 1.1m;
                batelada.Dosagem.MedicamentosDosados[1].InclusaoEfetivaKgTotal = 0.55m;
                batelada.Dosagem.SalvaDosagem();
                // The saved dosing keeps the prescription chosen here.
                Assert.Equal(1, a.Servidor.Dados.Dosagens.Single().Prescricao.Id);
            }
        }

        [Fact]
        public void MicroEMesoPesaSalvaDesfazEExclui()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abrePesagem(tela, TipoDeEtapa.PesagemDeMicroIngredientes);
                var batelada = tela.MicroEMeso.Bateladas.Single();
                Assert.Equal(new[] { "Sal comum" }, batelada.MicroIngredientes.Select(i => i.NomeDoIngrediente));
                // Sal comum is the only micro-ingredient; the other three are meso-ingredients.
                Assert.Equal(new[] { "Calcário calcítico", "Fosfato bicálcico", "Premix vitamínico" }, batelada.MesoIngredientes.Select(i => i.NomeDoIngrediente));

                pesaMicroEMeso(tela);
                Assert.True(batelada.IsLogDeMicroIngredientesVisivel && batelada.IsLogDeMesoIngredientesVisivel);
                // Two records are stored, one for each group saved by pesaMicroEMeso.
                Assert.Equal(2, a.Servidor.Dados.PesagensDeIngredientes.Count);

                batelada.MicroIngredientes[0].InclusaoEfetivaKgTotal = 12;
                batelada.DesfazPesagemMicroIngredientes();
                // Undoing restores the saved 11.579 kg, which was the planned quantity copied in
                // by pesaMicroEMeso.
                Assert.Equal(11.579m, batelada.MicroIngredientes[0].InclusaoEfetivaKgTotal);

                Dialogos.Com(batelada.ExcluiPesagemMicroIngredientes, Dialogos.Sim("Confirma a exclusão dos dados da pesagem?"));
                Assert.False(batelada.IsLogDeMicroIngredientesVisivel);
                // Deleting the micro weighing removes only its own record; the meso one stays.
                Assert.Single(a.Servidor.Dados.PesagensDeIngredientes);
            }
        }

        [Fact]
        public void ConferenciaPesaSalvaEAbreAMistura()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                var vm = abreConferencia(tela);
                var batelada = tela.Conferencia.Bateladas.Single();
                var medicamentos = batelada.Ingredientes[0];
                var micro = batelada.Ingredientes[1];
                // The medicines are checked as one total, 1.1 + 0.55 = 1.65 kg. The micro line
                // carries Sal's 11.579 kg.
                Assert.Equal(new[] { 1.65m, 11.579m }, batelada.Ingredientes.Select(i => i.PesoKgTotal));
                // Medicines are checked against their 2%: 1.69 is 2.4% over 1.65, within the micro 3%.
                medicamentos.ConferenciaKgTotal = 1.69m;
                Assert.Equal("Fora da tolerância", erro(medicamentos, "ConferenciaKgTotal"));

                // The captured weight replaces the out-of-tolerance 1.69; the server later stores
                // it as 1.65.
                medicamentos.CapturaPeso();
                // 11.6 is about 0.18% over 11.579, within the micro 3%.
                micro.ConferenciaKgTotal = 11.6m;
                batelada.SalvaConferencia();

                Assert.Equal(1.65m, a.Servidor.Dados.Conferencias.Single().ConferenciaMedicamentosKg);
                // Saving the check marks stage 4 as done and enables the mixing at stage 5.
                Assert.True(vm.Etapas[4].IsRealizada);
                Assert.True(vm.Etapas[5].IsHabilitada);

                // A second save of the same check is accepted.
                micro.ConferenciaKgTotal = 11.55m;
                batelada.SalvaConferencia();
                Assert.Equal(11.55m, a.Servidor.Dados.Conferencias.Single().ConferenciaMicroKg);
            }
        }

        [Fact]
        public void ConferenciaDesfazEExclui()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                var vm = abreConferencia(tela);
                var batelada = tela.Conferencia.Bateladas.Single();
                batelada.Ingredientes[0].ConferenciaKgTotal = 1.65m;
                batelada.Ingredientes[1].ConferenciaKgTotal = 11.6m;
                batelada.SalvaConferencia();

                batelada.Ingredientes[1].ConferenciaKgTotal = 9;
                batelada.DesfazConferencia();
                // Undoing restores the saved 11.6 over the unsaved 9.
                Assert.Equal(11.6m, batelada.Ingredientes[1].ConferenciaKgTotal);

                // Once confirmed, the deletion removes the record and sets stages 4 and 5 back.
                Dialogos.Com(batelada.ExcluiConferencia, Dialogos.Sim("Confirma a exclusão dos dados da conferência?"));
                Assert.Empty(a.Servidor.Dados.Conferencias);
                Assert.False(vm.Etapas[4].IsRealizada);
                Assert.False(vm.Etapas[5].IsHabilitada);
            }
        }

        [Fact]
        public void MisturaRegistraAProducaoNumLocalEDesfaz()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                var vm = abreConferencia(tela);
                var conferida = tela.Conferencia.Bateladas.Single();
                conferida.Ingredientes[0].ConferenciaKgTotal = 1.65m;
                conferida.Ingredientes[1].ConferenciaKgTotal = 11.6m;
                conferida.SalvaConferencia();
                // The mixing is selected by index, with no lookup by type.
                vm.SelecionaEtapa(vm.Etapas[5]);
                var batelada = tela.Mistura.Bateladas.Single();
                // The lot number is the production date as yyyyMMdd followed by a two-digit
                // sequence.
                Assert.Equal("20261205-01", batelada.NumeroDoLote);
                Assert.Equal(11.579m, batelada.PesoMicroKg);

                // Registering sets the storage location, marks stage 5 as done and adds a produced
                // batch on the server.
                tela.Mistura.RegistraProducao(batelada);

                Assert.Equal("Fábrica de rações", batelada.NomeDoLocalDeArmazenagem);
                Assert.True(vm.Etapas[5].IsRealizada);
                var itemDoPedido = a.Servidor.Dados.Pedidos.Single(p => p.Id == 2).Itens.Single();
                // The batch's 2200 kg is added to what order 2's item had already produced: 2000 +
                // 2200 = 4200.
                Assert.Equal(4200m, itemDoPedido.QuantidadeProduzida);
                var produzida = a.Servidor.Dados.Bateladas.Last();
                Assert.Equal(2200m, produzida.QuantidadeProduzida);
                // Ingredient 206 is stored with the weighed micro quantity, 11.579 kg.
                Assert.Equal(11.579m, produzida.Ingredientes.Single(i => i.IdIngrediente == 206).Quantidade);

                tela.Mistura.ExcluiRegistroDaProducao(batelada);

                // Removing the registration reverses every effect: the location is cleared, the
                // order goes back to 2000, the batch is gone and the stage is no longer done.
                Assert.Null(batelada.NomeDoLocalDeArmazenagem);
                Assert.Equal(2000m, itemDoPedido.QuantidadeProduzida);
                Assert.DoesNotContain(a.Servidor.Dados.Bateladas, b => b.Id == produzida.Id);
                Assert.False(vm.Etapas[5].IsRealizada);

                // Another day whose fetch fails lists none of this day's batches.
                var outroDia = new DataTransfer.DTO.WorkflowDeProducaoDeRacoesDTO { DataDeProducao = vm.Workflow.DataDeProducao.AddDays(1) };
                // Disposing the server makes the next fetches fail. Each of the three setters
                // below is expected to show one message.
                a.Servidor.Dispose();
                Dialogos.Com(() =>
                {
                    tela.Dosagem.Workflow = outroDia;
                    tela.Conferencia.Workflow = outroDia;
                    tela.Mistura.Workflow = outroDia;
                }, Dialogos.Mensagem(""), Dialogos.Mensagem(""), Dialogos.Mensagem(""));
                // A failed fetch leaves each list empty and does not keep the previous day's
                // batches.
                Assert.Empty(tela.Dosagem.Bateladas);
                Assert.Empty(tela.Conferencia.Bateladas);
                Assert.Empty(tela.Mistura.Bateladas);
            }
        }

        [Fact]
        public void RegrasDeToleranciaDasPesagens()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abrePesagem(tela, TipoDeEtapa.PesagemDeMicroIngredientes);
                var batelada = tela.MicroEMeso.Bateladas.Single();
                // Sal (11.579 kg planned) is in the micro range, 3%; Premix (23.158 kg) in the meso range, 4%.
                var sal = batelada.MicroIngredientes[0];
                var premix = batelada.MesoIngredientes[2];
                // Limits: 11.579 × 1.03 = 11.926, so 11.93 is over. 23.158 × 1.04 = 24.084, so
                // 24.08 is under.
                sal.InclusaoEfetivaKgTotal = 11.93m;
                premix.InclusaoEfetivaKgTotal = 24.08m;
                Assert.Equal("Diferença acima do limite de tolerância", erro(sal, "InclusaoEfetivaKgTotal"));
                Assert.Null(erro(premix, "InclusaoEfetivaKgTotal"));
                sal.InclusaoEfetivaKgTotal = 0;
                // Zero counts as a missing quantity, which is a different error from the tolerance
                // one.
                Assert.Equal("Quantidade não informada", erro(sal, "InclusaoEfetivaKgTotal"));

                // Dosing uses the medicines' 2%: 2% over passes, more fails.
                tela.ViewModel.SelecionaEtapa(tela.ViewModel.Etapas[2]);
                var amoxicilina = dosagem(tela).MedicamentosDosados[0];
                amoxicilina.InclusaoEfetivaKgTotal = 1.122m;
                // 1.1 × 1.02 = 1.122 passes, so the limit itself is accepted; 1.1221 just above it
                // fails.
                Assert.Null(erro(amoxicilina, "InclusaoEfetivaKgTotal"));
                amoxicilina.InclusaoEfetivaKgTotal = 1.1221m;
                Assert.Equal("Fora da tolerância", erro(amoxicilina, "InclusaoEfetivaKgTotal"));
            }
        }
    }
}
