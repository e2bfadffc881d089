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
        private static WorkflowDeProducaoDeRacoesViewModel abreEtapa(TelaDeWorkflow tela, TipoDeEtapa tipo)
        {
            var vm = tela.Abre();
            vm.SelecionaEtapa(vm.Etapas.Single(e => e.Tipo == tipo));
            return vm;
        }

        private static string[] nomes(VerificacaoDeIngredientesParaRacoesViewModel verificacao) => verificacao.Ingredientes.Select(i => i.NomeDoIngrediente).ToArray();

        [Fact]
        public void VerificacaoMostraADemandaDoDiaFrenteAoEstoque()
        {
            using (var a = new Ambiente())
            {
                var tela = new TelaDeWorkflow();
                abreEtapa(tela, TipoDeEtapa.VerificacaoDeIngredientes);
                var verificacao = tela.Verificacao;

                Assert.Equal(new[] { "Calcário calcítico", "Farelo de soja", "Fosfato bicálcico", "Milho grão seco", "Premix vitamínico", "Sal comum" }, nomes(verificacao));
                var milho = verificacao.Ingredientes[3];
                Assert.Equal(1578.947m, milho.Itens.Single().DemandaPorBatelada);
                Assert.Equal(0.88m, milho.Itens.Single().NumeroDeBateladas);
                Assert.Equal(1389.47336m, milho.DemandaTotal);
                Assert.True(milho.IsEstoqueInsuficiente);
                var farelo = verificacao.Ingredientes[1];
                Assert.Equal(4842.105m, farelo.QuantidadeEmEstoque);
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
                verificacao.AplicaFiltro();
                Assert.Equal(new[] { "Farelo de soja" }, nomes(verificacao));

                verificacao.Filtro = "sal";
                verificacao.IsSomenteEmFalta = true;
                verificacao.CancelaFiltro();
                Assert.Equal("farelo", verificacao.Filtro);
                Assert.False(verificacao.IsSomenteEmFalta);

                verificacao.Filtro = "";
                verificacao.IsSomenteEmFalta = true;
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

                tela.Verificacao.SalvaVerificacao();

                Assert.True(vm.Etapas[1].IsRealizada);
                Assert.True(vm.Etapas[2].IsHabilitada);
                Assert.False(tela.Verificacao.IsBotaoSalvarVisivel);
                Assert.True(tela.Verificacao.IsBotaoCancelarVisivel);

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
                tela.Tolerancias = dto =>
                {
                    tolerancias = new ToleranciasPesagemIngredientesParaRacoesViewModel(dto);
                    Assert.Equal("Última alteração: Administrador em 01/09/26 às 10:00h", tolerancias.UltimaAlteracao);
                    tolerancias.Classes.Single(c => c.Nome == "Medicamentos").Tolerancia = 2.5m;
                    return tolerancias.Salva();
                };

                vm.AlteraTolerancias();

                Assert.Equal(2.5m, a.Servidor.Dados.Tolerancias.Medicamentos.Tolerancia);
                Assert.Equal("Administrador", a.Servidor.Dados.Tolerancias.Log.NomeDoUsuario);

                var salvou = true;
                tolerancias.Classes[1].Tolerancia = 101;
                Assert.Equal(new[] { "Valor não pode ser superior a 100%" }, tolerancias.Classes[1].GetErrors("Tolerancia").Cast<string>());
                Dialogos.Com(() => salvou = tolerancias.Salva(), Dialogos.Mensagem("O formulário contém um ou mais erros de preenchimento!"));
                Assert.False(salvou);
                Assert.Equal(3m, a.Servidor.Dados.Tolerancias.MicroIngredientes.Tolerancia);
            }
        }
    }
}
