using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.components;
using iTextSharp.text.pdf;
using NPOI.XSSF.UserModel;
using ValdaRio.Tests.Infra;
using Xunit;
using Pedido = DataTransfer.DTO.PedidosDeRacaoDTO.Pedido;

namespace ValdaRio.Tests
{
    /// <summary>
    /// Screens 069 (feed orders) and 080 (farm feed inventory).
    /// </summary>
    public class PedidosTests
    {
        private const string Titulo = "069 - Pedidos de rações";

        private static FPedidosDeRacoes abre(Ambiente a, string inicio = "01/11/2026", string fim = "31/12/2026")
        {
            var tela = a.AbreTela<FPedidosDeRacoes>(Titulo);
            tela.Controle<DateTextBox>("tbDataInicial").TextBox.Text = inicio;
            tela.Controle<DateTextBox>("tbDataFinal").TextBox.Text = fim;
            tela.Clica("btOK");
            return tela;
        }

        private static Pedido[] linhas(FPedidosDeRacoes tela) =>
            tela.Controle<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => (Pedido)r.DataBoundItem).ToArray();

        private static void seleciona(FPedidosDeRacoes tela, int id)
        {
            var grid = tela.Controle<DataGridView>("grid");
            var linha = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Pedido)r.DataBoundItem).IdPedidoDeRacao == id && !((Pedido)r.DataBoundItem).IsSummary);
            grid.CurrentCell = linha.Cells[0];
            linha.Selected = true;
        }

        [Fact]
        public void ListaOsPedidosDoPeriodoComALinhaDeTotais()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                var pedidos = linhas(tela);
                Assert.Equal(new[] { 1, 2, 3, 4 }, pedidos.Where(p => !p.IsSummary).Select(p => p.IdPedidoDeRacao).OrderBy(i => i));
                Assert.True(pedidos.Last().IsSummary);
                Assert.Equal(20000m, pedidos.Last().QuantidadePedida);
                Assert.Equal(10000m, pedidos.Last().QuantidadeProduzida);
            }
        }

        [Theory]
        [InlineData("", "31/12/2026", "Data inicial não informada!")]
        [InlineData("01/12/2026", "01/11/2026", "Data final menor que data inicial!")]
        [InlineData("01/01/2025", "31/12/2026", "Período superior a 1 ano!")]
        public void RecusaUmPeriodoInvalido(string inicio, string fim, string mensagem)
        {
            using (var a = new Ambiente())
            {
                Dialogos.Com(() => abre(a, inicio, fim), Dialogos.Mensagem(mensagem));
            }
        }

        [Fact]
        public void FiltraPorGranjaERefazOsTotais()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                var granja = tela.Controle<ToolStripDropDownButton>("btFiltrar").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Granja");

                Dialogos.Com(() => granja.PerformClick(), f =>
                {
                    var lista = f.Controle<CheckedListBox>("lista");
                    for (var i = 0; i < lista.Items.Count; i++)
                        lista.SetItemChecked(i, lista.Items[i].ToString() == "Granja Boa Vista");
                    Dialogos.Botao(f, "OK");
                });

                var pedidos = linhas(tela);
                Assert.Equal(new[] { 1, 4 }, pedidos.Where(p => !p.IsSummary).Select(p => p.IdPedidoDeRacao).OrderBy(i => i));
                Assert.Equal(10000m, pedidos.Last().QuantidadePedida);
            }
        }

        [Fact]
        public void OrdenaMantendoOsTotaisNoFim()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                var grid = tela.Controle<DataGridView>("grid");
                var coluna = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "QuantidadePedida").Index;
                var clique = new DataGridViewCellMouseEventArgs(coluna, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                tela.Aciona("grid_ColumnHeaderMouseClick", grid, clique);
                tela.Aciona("grid_ColumnHeaderMouseClick", grid, clique);

                var pedidos = linhas(tela);
                Assert.Equal(new[] { 1, 3, 2, 4 }, pedidos.Take(4).Select(p => p.IdPedidoDeRacao));
                Assert.True(pedidos.Last().IsSummary);
            }
        }

        [Fact]
        public void IncluiUmPedidoAntesDosTotais()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                Dialogos.Com(() => tela.Tecla(Keys.Insert), f =>
                {
                    f.Controle<ComboBox>("cbGranja").SelectedValue = 2;
                    f.Clica("btIncluirItem");
                    f.Controle<DataGridView>("gridItens").Digita(0, "QuantidadePedida", "1500");
                    f.Clica("btSalvar");
                }, Dialogos.Escolhe("Selecione a ração", "Ração de postura"));

                var novo = a.Servidor.Dados.Pedidos.Single(p => p.Id == 6);
                Assert.Equal(2, novo.IdGranja);
                Assert.Equal(1500m, novo.Itens.Single().QuantidadePedida);
                var pedidos = linhas(tela);
                Assert.Equal(6, pedidos[pedidos.Length - 2].IdPedidoDeRacao);
                Assert.Equal("Granja Santa Rita", pedidos[pedidos.Length - 2].NomeDaGranja);
                Assert.Equal(21500m, pedidos.Last().QuantidadePedida);
            }
        }

        [Fact]
        public void AlteraComF2ERecusaUmPedidoCanceladoNoDuploClique()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                seleciona(tela, 3);

                Dialogos.Com(() => tela.Tecla(Keys.F2), f =>
                {
                    f.Controle<DataGridView>("gridItens").Digita(0, "QuantidadeAjustada", "6500");
                    f.Clica("btSalvar");
                });
                Assert.Equal(6500m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 3).Itens.Single().QuantidadeAjustada);
                Assert.Equal(6500m, linhas(tela).Single(p => p.IdPedidoDeRacao == 3).QuantidadeAjustada);

                seleciona(tela, 4);
                var grid = tela.Controle<DataGridView>("grid");
                Dialogos.Com(() => tela.Aciona("grid_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, grid.SelectedRows[0].Index)),
                    Dialogos.Mensagem("Não é possível alterar pedidos de ração cancelados!"));
            }
        }

        [Fact]
        public void DuploCliqueNoCabecalhoNaoAbreOPedido()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                seleciona(tela, 3);
                var grid = tela.Controle<DataGridView>("grid");

                Dialogos.Com(() => tela.Aciona("grid_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, -1)));
            }
        }

        [Fact]
        public void ConsultaOPedido()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                seleciona(tela, 2);

                Dialogos.Com(() => tela.Clica("btConsultar"), f =>
                {
                    Assert.Equal("Granja Santa Rita", f.Controle<Label>("lbGranja").Text);
                    var item = (PedidoDeRacaoDTO.Item)f.Controle<DataGridView>("gridItens").Rows[0].DataBoundItem;
                    Assert.Equal("Ração de crescimento para frangos", item.NomeDoItemDeEstoque);
                    Assert.Equal(2000m, item.QuantidadeProduzida);
                    f.Clica("btFechar");
                });
            }
        }

        [Fact]
        public void CancelaOPedidoUmaSoVez()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                seleciona(tela, 3);

                Dialogos.Com(() => tela.Clica("btCancelar"), Dialogos.Sim("Confirma o cancelamento?"));
                Assert.Equal(DateTime.Today, linhas(tela).Single(p => p.IdPedidoDeRacao == 3).DataDeCancelamento);
                Assert.Equal(DateTime.Today, a.Servidor.Dados.Pedidos.Single(p => p.Id == 3).DataDeCancelamento);

                Dialogos.Com(() => tela.Clica("btCancelar"), Dialogos.Mensagem("Pedido já cancelado!"));
            }
        }

        [Fact]
        public void ExcluiUmPedidoERecusaUmJaProgramado()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                seleciona(tela, 3);
                Dialogos.Com(() => tela.Clica("btExcluir"), Dialogos.Sim("Confirma exclusão?"));
                Assert.DoesNotContain(a.Servidor.Dados.Pedidos, p => p.Id == 3);
                Assert.DoesNotContain(linhas(tela), p => p.IdPedidoDeRacao == 3);
                Assert.Equal(14000m, linhas(tela).Last().QuantidadePedida);

                seleciona(tela, 2);
                Dialogos.Com(() => tela.Clica("btExcluir"), Dialogos.Sim("Confirma exclusão?"), Dialogos.Mensagem("Não é permitido excluir pedidos já programados para produção!"));
                Assert.Contains(a.Servidor.Dados.Pedidos, p => p.Id == 2);
            }
        }

        [Fact]
        public void AtualizaComF5()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                a.Servidor.Dados.Pedidos.Add(new PedidoDeRacaoDTO { Id = 50, IdGranja = 3, DataDeEmissao = new DateTime(2026, 12, 10) });

                tela.Tecla(Keys.F5);

                Assert.Contains(linhas(tela), p => p.IdPedidoDeRacao == 50);
            }
        }

        [Fact]
        public void ExportaParaExcel()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                tela.Clica("mnExportarParaExcel");

                var planilha = new XSSFWorkbook(a.ArquivosAbertos().Single()).GetSheetAt(0);
                Assert.Equal("Quantidade Pedida (Kg)", planilha.GetRow(3).GetCell(5).StringCellValue);
                Assert.Equal(20000d, planilha.GetRow(8).GetCell(5).NumericCellValue);
            }
        }

        [Fact]
        public void ExportaParaPdf()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);

                tela.Clica("mnExportarPdf");

                var pagina = new PdfReader(a.ArquivosAbertos().Single()).GetPageSizeWithRotation(1);
                Assert.True(pagina.Width > pagina.Height);
            }
        }

        [Fact]
        public void CriaOInventarioDaGranjaComAsSuasRacoes()
        {
            using (var a = new Ambiente())
            {
                Dialogos.Com(() => a.ClicaNoMenu("080 - Criação de inventário de rações em granjas"), f =>
                {
                    f.Controle<NumericTextBox>("tbMes").Text = "12";
                    f.Controle<NumericTextBox>("tbAno").Text = "2026";
                    f.Controle<ComboBox>("cbGranja").SelectedValue = 1;
                    f.Controle<ComboBox>("cbAnoAgricola").SelectedValue = 3;
                    f.Clica("btSalvar");
                });

                var inventario = a.Servidor.Dados.Inventarios.Single();
                Assert.Equal("Silo da granja Boa Vista", inventario.NomeDoLocalDeArmazenagem);
                Assert.Equal(new[] { 101, 102 }, inventario.Itens.Select(i => i.IdItemDeEstoque).OrderBy(i => i));
            }
        }

        [Fact]
        public void RecusaOInventarioSemGranja()
        {
            using (var a = new Ambiente())
            {
                Dialogos.Com(() => a.ClicaNoMenu("080 - Criação de inventário de rações em granjas"), f =>
                {
                    f.Controle<NumericTextBox>("tbMes").Text = "12";
                    f.Controle<NumericTextBox>("tbAno").Text = "2026";
                    f.Controle<ComboBox>("cbGranja").SelectedIndex = -1;
                    f.Controle<ComboBox>("cbAnoAgricola").SelectedValue = 3;
                    f.Clica("btSalvar");
                    f.Clica("btCancelar");
                }, Dialogos.Mensagem("Granja não informada!"));

                Assert.Empty(a.Servidor.Dados.Inventarios);
            }
        }
    }
}
