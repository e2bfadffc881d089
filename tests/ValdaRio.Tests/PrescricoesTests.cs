/*
 * Tests the prescriptions view model against the in-memory server data that Ambiente sets up, with
 * a fake screen that answers its dialogs. Each test opens its own Ambiente in a using block and
 * builds the view model over TelaDePrescricoes. It then drives commands such as include, save,
 * undo, delete, attach and sort. It checks both the view model's tree, summaries and current
 * prescription and the records left in a.Servidor.Dados. Commands that show dialogs run through
 * Dialogos.Com, together with the dialogs listed for them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataTransfer.DTO;
using Domain.selectable;
using ValdaRio.Tests.Infra;
using ValdaRio.ViewModels;
using Xunit;

namespace ValdaRio.Tests
{
    /// <summary>
    /// Prescriptions of medicines for feeds (268), through their view model.
    /// </summary>
    public class PrescricoesTests
    {
        // The prescriptions screen as its WPF control answers the view model: the user picks the
        // option that holds the text given for each dialog.
        private class TelaDePrescricoes : Interfaces.IPrescricoesDeMedicamentosParaRacoesUserControl
        {
            /// <summary>
            /// Set per test. Each selection returns the first option whose name or caption contains
            /// the text, or null when none does. A field can stay null only in tests that never
            /// reach its selection, since string.Contains throws on a null argument.
            /// </summary>
            public string Veterinario, Item, Granja;
            /// <summary>
            /// File paths handed to the real importer whenever the view model asks to import shared
            /// documents.
            /// </summary>
            public List<string> Arquivos = new List<string>();
            /// <summary>
            /// Holds the transactions from the last ConsultaLog call, so a test can read the
            /// operations the view model showed.
            /// </summary>
            public TransacoesRealizadasDTO Log;

            public bool ConsultaLog(TransacoesRealizadasDTO transacoes, string titulo)
            {
                // Answering true stands for the user closing the log dialog normally.
                Log = transacoes;
                return true;
            }

            public ClienteFornecedorDTO SelecionaVeterinario(List<ClienteFornecedorDTO> fornecedores) => fornecedores.FirstOrDefault(f => f.Nome.Contains(Veterinario));

            public SelectableItem SelecionaItemDeEstoque(string titulo, ExtendedSelectableList opcoes) => opcoes.FirstOrDefault(o => o.Caption.Contains(Item));

            public SelectableItem SelecionaGranja(string titulo, ExtendedSelectableList opcoes) => opcoes.FirstOrDefault(o => o.Caption.Contains(Granja));

            /// <summary>
            /// Goes through the real importer, so an attachment is read from the paths in Arquivos;
            /// origem and idOrigem are passed on unchanged.
            /// </summary>
            public bool ImportaDocumentosCompartilhados(string origem, int idOrigem) =>
                new GRBase.servicos.ImportadorDeDocumentosCompartilhados(new GRBase.generico.GenericFormChild()).Importa(Arquivos, origem, idOrigem);
        }

        /// <summary>
        /// Adds dosage 9 on prescription 1, for granja 2 and batch 501, with one dosed medicine
        /// (item 301, 1.1 kg in total). This makes prescription 1 count as used, which the opening
        /// test reads back and the deletion test expects to be refused.
        /// </summary>
        private static void usaNumaDosagem(Ambiente a) => a.Servidor.Dados.Dosagens.Add(new DosagemDeMedicamentosParaRacaoDTO
        {
            Id = 9, Prescricao = new DosagemDeMedicamentosParaRacaoDTO.PrescricaoDTO { Id = 1 }, Granja = new ReferenciaDTO { Id = 2, Nome = "Granja Santa Rita" },
            Batelada = new DosagemDeMedicamentosParaRacaoDTO.BateladaDTO { Id = 501, Numero = 1, QuantidadeDeRacao = 2200 },
            MedicamentosDosados = { new DosagemDeMedicamentosParaRacaoDTO.MedicamentoDosadoDTO { Medicamento = new DosagemDeMedicamentosParaRacaoDTO.ItemDeEstoqueDTO { Id = 301 }, InclusaoEfetivaKgTotal = 1.1m } }
        });

        [Fact]
        public void MostraAArvoreEAsPrescricoesDaUltimaSemana()
        {
            using (var a = new Ambiente())
            {
                var vm = new PrescricoesDeMedicamentosParaRacoesViewModel(new TelaDePrescricoes());

                // The tree has a single root whose children are weeks in date order. On opening,
                // the latest week, the second here, is selected and its only summary becomes
                // SumarioSelecionado.
                Assert.Equal(new[] { "Semana 46 - 08/11 a 14/11", "Semana 49 - 29/11 a 05/12" }, vm.Nodes.Single().Nodes.Select(n => n.Texto));
                Assert.True(vm.Nodes.Single().Nodes[1].IsSelected);
                var sumario = vm.Sumarios.Single();
                Assert.Equal("Dr. Marcos Andrade (CRMV 1234)", sumario.NomeDoVeterinario);
                Assert.Equal("Ração de crescimento para frangos", sumario.NomeDaRacao);
                Assert.Same(sumario, vm.SumarioSelecionado);
                Assert.Equal(30, vm.Prescricao.DiasDeValidade);
            }
        }

        [Fact]
        public void AbreUmaPrescricaoComAsDosagensDeCadaMedicamento()
        {
            using (var a = new Ambiente())
            {
                usaNumaDosagem(a);
                var vm = new PrescricoesDeMedicamentosParaRacoesViewModel(new TelaDePrescricoes());
                // Selecting a week node loads that week's prescription. Week 46 holds one with a
                // different veterinarian, so the second selection below shows a real reload.
                vm.NodeSelecionado = vm.Nodes.Single().Nodes[0];
                Assert.Equal("Dra. Helena Prado (CRMV 5678)", vm.Prescricao.Veterinario);

                vm.NodeSelecionado = vm.Nodes.Single().Nodes[1];

                Assert.Equal("Granja Santa Rita", vm.Prescricao.Granja);
                // Dosages are grouped under the prescribed medicine they dosed. The single dosage
                // lands under the first medicine, and the second medicine gets an empty list
                // rather than null.
                Assert.Equal(new[] { "Amoxicilina 50%", "Enrofloxacina 10%" }, vm.Prescricao.MedicamentosPrescritos.Select(m => m.NomeDoMedicamento));
                var dosagem = vm.Prescricao.MedicamentosPrescritos[0].Dosagens.Single();
                Assert.Equal(new DateTime(2026, 12, 5), dosagem.DataDeProducao);
                Assert.Equal(1.1m, dosagem.InclusaoEfetivaKgTotal);
                Assert.Empty(vm.Prescricao.MedicamentosPrescritos[1].Dosagens);
            }
        }

        [Fact]
        public void IncluiUmaPrescricaoComMedicamentosERecusaSemVeterinarioOuData()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDePrescricoes { Veterinario = "Helena", Item = "Amoxicilina", Granja = "São João" };
                var vm = new PrescricoesDeMedicamentosParaRacoesViewModel(tela);
                vm.IncluiPrescricao();
                // A prescription that is not yet saved has no summary, so none is selected.
                Assert.Null(vm.SumarioSelecionado);
                vm.Prescricao.DataDeEmissao = new DateTime(2026, 12, 9);
                // With a date but no veterinarian, saving is refused with the veterinarian
                // message.
                Dialogos.Com(vm.SalvaPrescricao, Dialogos.Mensagem("Veterinário não informado!"));

                vm.SelecionaVeterinario();
                vm.SelecionaGranja();
                // Two lines of the same item are added, then the second is switched to
                // Enrofloxacina and the first removed. Only one medicine line is left, and it is
                // later stored as item 302 with 0.3 kg per ton.
                vm.IncluiMedicamentoPrescrito();
                vm.IncluiMedicamentoPrescrito();
                tela.Item = "Enrofloxacina";
                vm.AlteraMedicamentoPrescrito(vm.Prescricao.MedicamentosPrescritos[1]);
                vm.ExcluiMedicamentoPrescrito(vm.Prescricao.MedicamentosPrescritos[0]);
                vm.Prescricao.MedicamentosPrescritos[0].InclusaoKgPorTon = 0.3m;
                tela.Item = "postura";
                vm.SelecionaRacao();
                vm.Prescricao.DiasDeValidade = 10;
                vm.Prescricao.QuantidadeDeRacao = 3000;
                vm.Prescricao.DataDeEmissao = null;
                // Clearing the date makes saving fail on the date check, and nothing is written as
                // Id 3.
                Dialogos.Com(vm.SalvaPrescricao, Dialogos.Mensagem("Data de emissão não informada!"));
                Assert.DoesNotContain(a.Servidor.Dados.Prescricoes, p => p.Id == 3);

                vm.Prescricao.DataDeEmissao = new DateTime(2026, 12, 9);
                vm.SalvaPrescricao();

                // The new record gets Id 3, after the two prescriptions Ambiente provides. The
                // tree then moves to week 50, which contains the emission date 09/12, and selects
                // the new summary.
                var gravada = a.Servidor.Dados.Prescricoes.Single(p => p.Id == 3);
                Assert.Equal(new[] { 5, 104, 3 }, new[] { gravada.Veterinario.Id, gravada.Racao.Id, gravada.Granja.Id });
                Assert.Equal(302, gravada.MedicamentosPrescritos.Single().Medicamento.Id);
                Assert.Equal(0.3m, gravada.MedicamentosPrescritos.Single().InclusaoKgPorTon);
                Assert.Equal("Semana 50 - 06/12 a 12/12", vm.NodeSelecionado.Texto);
                Assert.Equal(3, vm.SumarioSelecionado.Id);
                Assert.Equal("Ração de postura", vm.Prescricao.Racao);
            }
        }

        [Fact]
        public void DesfazAsAlteracoesEConsultaOLog()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDePrescricoes();
                var vm = new PrescricoesDeMedicamentosParaRacoesViewModel(tela);
                vm.Prescricao.DiasDeValidade = 5;
                // Undo reloads the prescription as stored, so the unsaved 5 goes back to 30.
                vm.DesfazAlteracoesDaPrescricao();
                Assert.Equal(30, vm.Prescricao.DiasDeValidade);

                vm.Prescricao.DiasDeValidade = 20;
                // Saving the existing prescription writes over it, and its log then shows a single
                // "Alteração" transaction.
                vm.SalvaPrescricao();
                vm.ConsultaLogDaPrescricao();

                Assert.Equal(20, a.Servidor.Dados.Prescricoes.Single(p => p.Id == 1).DiasDeValidade);
                Assert.Equal(new[] { "Alteração" }, tela.Log.Transacoes.Select(t => t.Operacao));
            }
        }

        [Fact]
        public void ExcluiUmaPrescricaoERecusaUmaUsadaNumaDosagem()
        {
            using (var a = new Ambiente())
            {
                usaNumaDosagem(a);
                var vm = new PrescricoesDeMedicamentosParaRacoesViewModel(new TelaDePrescricoes());
                // The opened week shows prescription 1, which the dosage uses. The user confirms,
                // the delete is refused with a message, and both records stay.
                Dialogos.Com(vm.ExcluiPrescricao, Dialogos.Sim("Confirma a exclusão?"), Dialogos.Mensagem("Prescrição já utilizada em dosagens!"));
                Assert.Equal(2, a.Servidor.Dados.Prescricoes.Count);

                // Week 46 holds only prescription 2. After it is deleted, that week has no
                // summaries left and no prescription is loaded.
                vm.NodeSelecionado = vm.Nodes.Single().Nodes[0];
                Dialogos.Com(vm.ExcluiPrescricao, Dialogos.Sim("Confirma a exclusão?"));

                Assert.DoesNotContain(a.Servidor.Dados.Prescricoes, p => p.Id == 2);
                Assert.Empty(vm.Sumarios);
                Assert.Null(vm.Prescricao);
            }
        }

        [Fact]
        public void AnexaVisualizaBaixaEExcluiDocumentos()
        {
            using (var a = new Ambiente())
            {
                // A GUID in the name keeps each run's temporary file distinct.
                var documento = Path.Combine(Path.GetTempPath(), $"receita-{Guid.NewGuid():N}.pdf");
                File.WriteAllText(documento, "receita assinada");
                var tela = new TelaDePrescricoes { Arquivos = { documento } };
                var vm = new PrescricoesDeMedicamentosParaRacoesViewModel(tela);

                // Attaching imports the paths in Arquivos, and the stored document keeps the
                // file's extension.
                vm.IncluiAnexo();
                var anexo = vm.Prescricao.Anexos.Single();
                Assert.Equal(".pdf", anexo.Anexo.Extensao);

                vm.VisualizaAnexo(anexo);
                // Viewing writes the stored content to a file that Ambiente records as opened.
                // Downloading copies the same content to the given path.
                Assert.Equal("receita assinada", File.ReadAllText(a.ArquivosAbertos().Single()));
                var baixado = Path.Combine(Path.GetTempPath(), $"baixado-{Guid.NewGuid():N}.pdf");
                vm.BaixaAnexo(anexo, baixado);
                Assert.Equal("receita assinada", File.ReadAllText(baixado));

                // A lambda is needed because ExcluiAnexo takes the attachment. After confirmation,
                // the document is also removed from the server.
                Dialogos.Com(() => vm.ExcluiAnexo(anexo), Dialogos.Sim("Confirma a exclusão do anexo?"));
                Assert.Empty(vm.Prescricao.Anexos);
                Assert.Empty(a.Servidor.Dados.Documentos);
            }
        }

        [Fact]
        public void AtualizaEOrdenaAsPrescricoesDaSemana()
        {
            using (var a = new Ambiente())
            {
                var vm = new PrescricoesDeMedicamentosParaRacoesViewModel(new TelaDePrescricoes());
                // Added directly to the server after the view model has loaded, so it shows only
                // after AtualizaArvore. The date 02/12 falls in week 49 (29/11 to 05/12).
                a.Servidor.Dados.Prescricoes.Add(new PrescricaoDeMedicamentosParaRacaoDTO
                {
                    Id = 7, DataDeEmissao = new DateTime(2026, 12, 2), Veterinario = new ReferenciaDTO { Id = 5 }, DiasDeValidade = 10,
                    Racao = new ReferenciaDTO { Id = 101 }, Granja = new ReferenciaDTO { Id = 1 }, QuantidadeDeRacao = 1000
                });

                vm.AtualizaArvore();
                Assert.Equal(new[] { 1, 7 }, vm.Sumarios.Select(s => s.Id));

                // Sorting by the same column twice reverses the order: the first call puts 7
                // before 1, and the second restores 1 before 7.
                vm.Ordena("NomeDaGranja");
                Assert.Equal(new[] { 7, 1 }, vm.Sumarios.Select(s => s.Id));
                vm.Ordena("NomeDaGranja");
                Assert.Equal(new[] { 1, 7 }, vm.Sumarios.Select(s => s.Id));
            }
        }
    }
}
