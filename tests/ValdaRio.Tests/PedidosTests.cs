/*
 * Drives screens 069 (feed orders), 080 (farm feed inventory) and 071 (feed loading orders)
 * through their WinForms controls, against an Ambiente whose Servidor holds seeded data. Each test
 * opens its own Ambiente, opens a screen through a helper that fills the period and clicks OK, and
 * then acts on the grid. Every action that opens a modal window runs inside Dialogos.Com, with one
 * answer per window in the order the windows appear. The tests check both the grid's bound rows
 * and Servidor.Dados. The totals row is always last: it is flagged IsSummary for orders and has a
 * null Id for loading orders.
 */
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

        /// <summary>
        /// The default period covers November and December 2026. The invalid-period tests pass
        /// their own dates, and the validation message box then opens inside this call.
        /// </summary>
        private static FPedidosDeRacoes abre(Ambiente a, string inicio = "01/11/2026", string fim = "31/12/2026")
        {
            var tela = a.AbreTela<FPedidosDeRacoes>(Titulo);
            tela.Controle<DateTextBox>("tbDataInicial").TextBox.Text = inicio;
            tela.Controle<DateTextBox>("tbDataFinal").TextBox.Text = fim;
            tela.Clica("btOK");
            return tela;
        }

        /// <summary>
        /// Returns the bound item of each row in display order, totals row included, so Last() is
        /// the totals row.
        /// </summary>
        private static Pedido[] linhas(FPedidosDeRacoes tela) =>
            tela.Controle<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => (Pedido)r.DataBoundItem).ToArray();

        private static void seleciona(FPedidosDeRacoes tela, int id)
        {
            var grid = tela.Controle<DataGridView>("grid");
            // The totals row is excluded so that Single matches only the order's own row; Single
            // throws when the id is absent.
            var linha = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Pedido)r.DataBoundItem).IdPedidoDeRacao == id && !((Pedido)r.DataBoundItem).IsSummary);
            // CurrentCell moves the grid's current row, and Selected puts the row into
            // SelectedRows, which the double-click tests read.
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
                // Sorted before comparing, so the check ignores the grid's row order; only the
                // totals row's place is checked.
                Assert.Equal(new[] { 1, 2, 3, 4 }, pedidos.Where(p => !p.IsSummary).Select(p => p.IdPedidoDeRacao).OrderBy(i => i));
                Assert.True(pedidos.Last().IsSummary);
                // The totals row sums the four orders: 20000 ordered and 10000 produced.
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
                // Each case expects exactly one message box holding the text. For example,
                // 01/01/2025 to 31/12/2026 spans more than a year. Com fails if the box does not
                // open or if any other window opens.
                Dialogos.Com(() => abre(a, inicio, fim), Dialogos.Mensagem(mensagem));
            }
        }

        [Fact]
        public void FiltroSemOsPedidosCarregadosNaoFalha()
        {
            using (var a = new Ambiente())
            {
                // With the server disposed before the screen opens, loading the orders raises the
                // one message box answered below.
                a.Servidor.Dispose();
                FPedidosDeRacoes tela = null;
                Dialogos.Com(() => tela = a.AbreTela<FPedidosDeRacoes>(Titulo), Dialogos.Mensagem(""));
                var filtrar = tela.Controle<ToolStripDropDownButton>("btFiltrar");

                // Runs the drop-down handler directly, so the filter items are built even though
                // no orders were loaded.
                tela.Aciona("btFiltrar_DropDownOpening", filtrar, EventArgs.Empty);
                filtrar.DropDownItems.Cast<ToolStripItem>().First().PerformClick();

                Assert.All(filtrar.DropDownItems.Cast<ToolStripItem>(), i => Assert.Null(i.Image));
            }
        }

        [Fact]
        public void FiltraPorGranjaERefazOsTotais()
        {
            using (var a = new Ambiente())
            {
                var tela = abre(a);
                var granja = tela.Controle<ToolStripDropDownButton>("btFiltrar").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Granja");

                // Clicking Granja opens a checklist window. The answer checks only "Granja Boa
                // Vista" and confirms with OK.
                Dialogos.Com(() => granja.PerformClick(), f =>
                {
                    var lista = f.Controle<CheckedListBox>("lista");
                    for (var i = 0; i < lista.Items.Count; i++)
                        lista.SetItemChecked(i, lista.Items[i].ToString() == "Granja Boa Vista");
                    Dialogos.Botao(f, "OK");
                });

                var pedidos = linhas(tela);
                // Only orders 1 and 4 belong to that farm. The totals row is rebuilt from them,
                // going from 20000 down to 10000.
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
                // The column is found by its bound property, so the test does not depend on the
                // column order.
                var coluna = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "QuantidadePedida").Index;
                // A row index of -1 marks a click on the column header.
                var clique = new DataGridViewCellMouseEventArgs(coluna, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                // Two clicks, so the order checked is the one after the second sort toggle.
                tela.Aciona("grid_ColumnHeaderMouseClick", grid, clique);
                tela.Aciona("grid_ColumnHeaderMouseClick", grid, clique);

                var pedidos = linhas(tela);
                // Take(4) leaves out the totals row, which must still come last after sorting.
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

                // Insert opens the order form. Its answer selects farm 2 and clicks btIncluirItem,
                // which opens the item picker. Escolhe answers that picker as the second window
                // while the first answer is still running. The answers must keep this order.
                Dialogos.Com(() => tela.Tecla(Keys.Insert), f =>
                {
                    f.Controle<ComboBox>("cbGranja").SelectedValue = 2;
                    f.Clica("btIncluirItem");
                    f.Controle<DataGridView>("gridItens").Digita(0, "QuantidadePedida", "1500");
                    f.Clica("btSalvar");
                }, Dialogos.Escolhe("Selecione a ração", "Ração de postura"));

                // The server data gives the new order Id 6.
                var novo = a.Servidor.Dados.Pedidos.Single(p => p.Id == 6);
                Assert.Equal(2, novo.IdGranja);
                Assert.Equal(1500m, novo.Itens.Single().QuantidadePedida);
                var pedidos = linhas(tela);
                // The new row goes just before the totals row, and the total grows from 20000 +
                // 1500 to 21500.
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

                // F2 opens the selected order 3 for editing; the answer adjusts the first item and
                // saves.
                Dialogos.Com(() => tela.Tecla(Keys.F2), f =>
                {
                    f.Controle<DataGridView>("gridItens").Digita(0, "QuantidadeAjustada", "6500");
                    f.Clica("btSalvar");
                });
                Assert.Equal(6500m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 3).Itens.Single().QuantidadeAjustada);
                Assert.Equal(6500m, linhas(tela).Single(p => p.IdPedidoDeRacao == 3).QuantidadeAjustada);

                seleciona(tela, 4);
                var grid = tela.Controle<DataGridView>("grid");
                // The row index comes from SelectedRows, which seleciona set to order 4. Being
                // cancelled, order 4 gets the refusal message instead of the edit form.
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

                // No answers are given, so Com fails if a header double-click (row -1) opens any
                // window.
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

                // The answer checks the farm label and the first item of order 2, then closes the
                // form.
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

                // Sim answers Yes to the confirmation. The cancellation date becomes today both in
                // the grid and on the server.
                Dialogos.Com(() => tela.Clica("btCancelar"), Dialogos.Sim("Confirma o cancelamento?"));
                Assert.Equal(DateTime.Today, linhas(tela).Single(p => p.IdPedidoDeRacao == 3).DataDeCancelamento);
                Assert.Equal(DateTime.Today, a.Servidor.Dados.Pedidos.Single(p => p.Id == 3).DataDeCancelamento);

                // Only the message answer is queued, so a second confirmation window would fail
                // the test as unexpected.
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
                // Removing order 3 drops the total from 20000 to 14000, which means order 3 held
                // 6000.
                Assert.Equal(14000m, linhas(tela).Last().QuantidadePedida);

                seleciona(tela, 2);
                // Order 2 first gets the confirmation, answered Yes, and only then the refusal.
                // The queue holds the answers in that order, and the order stays on the server.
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
                // Added straight to the server data after loading, with a date inside the period.
                // Only the F5 reload brings it into the grid.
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

                // Reads the single file the export opened: the header sits on row 3 and the totals
                // row on row 8.
                var planilha = new XSSFWorkbook(a.ArquivosAbertos().Single()).GetSheetAt(0);
                Assert.Equal("Quantidade Pedida (Kg)", planilha.GetRow(3).GetCell(5).StringCellValue);
                Assert.Equal(20000d, planilha.GetRow(8).GetCell(5).NumericCellValue);
                // The totals row leaves its column-1 cell blank and carries only the summed
                // quantity.
                Assert.Equal("", planilha.GetRow(8).GetCell(1).StringCellValue);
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
                // A width greater than the height means the page is laid out in landscape.
                Assert.True(pagina.Width > pagina.Height);
            }
        }

        [Fact]
        public void CriaOInventarioDaGranjaComAsSuasRacoes()
        {
            using (var a = new Ambiente())
            {
                // The menu item opens the inventory form directly. The answer fills month 12, year
                // 2026, farm 1 and agricultural year 3, then saves.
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
                // The new inventory takes the farm's storage location and one item for each of its
                // feeds, 101 and 102.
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
                    // SelectedIndex -1 leaves no farm chosen. btSalvar then opens the message box
                    // modally, so the click returns only after the second answer handles it, and
                    // btCancelar closes the form.
                    f.Controle<ComboBox>("cbGranja").SelectedIndex = -1;
                    f.Controle<ComboBox>("cbAnoAgricola").SelectedValue = 3;
                    f.Clica("btSalvar");
                    f.Clica("btCancelar");
                }, Dialogos.Mensagem("Granja não informada!"));

                Assert.Empty(a.Servidor.Dados.Inventarios);
            }
        }
            private const string Carregamentos = "071 - Ordens de carregamento de rações";

        /// <summary>
        /// The period runs from 01/10/2026 to today. With todas false, both checkboxes are cleared
        /// and embarked and delivered orders are left out.
        /// </summary>
        private static Views.OrdensDeCarregamentoDeRacoesView abreCarregamentos(Ambiente a, bool todas = true)
        {
            var tela = a.AbreTela<Views.OrdensDeCarregamentoDeRacoesView>(Carregamentos);
            tela.Controle<DateTextBox>("tbDataDeEmissaoInicial").TextBox.Text = "01/10/2026";
            tela.Controle<DateTextBox>("tbDataDeEmissaoFinal").TextBox.Text = DateTime.Today.ToString("dd/MM/yyyy");
            tela.Controle<CheckBox>("ckConsiderarOrdensEmbarcadas").Checked = todas;
            tela.Controle<CheckBox>("ckConsiderarOrdensEntregues").Checked = todas;
            tela.Clica("btOK");
            return tela;
        }

        /// <summary>
        /// Bound rows of the loading-order grid in display order; the totals row has a null Id.
        /// </summary>
        private static ViewModels.OrdensDeCarregamentoDeRacoesViewModel.ItemVM[] ordens(Views.OrdensDeCarregamentoDeRacoesView tela) =>
            tela.Controle<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => (ViewModels.OrdensDeCarregamentoDeRacoesViewModel.ItemVM)r.DataBoundItem).ToArray();

        private static void selecionaOrdem(Views.OrdensDeCarregamentoDeRacoesView tela, int id)
        {
            var grid = tela.Controle<DataGridView>("grid");
            // Clearing first keeps only this row in SelectedRows when a test selects a second
            // order after another one.
            grid.ClearSelection();
            var linha = grid.Rows.Cast<DataGridViewRow>().Single(r => ((ViewModels.OrdensDeCarregamentoDeRacoesViewModel.ItemVM)r.DataBoundItem).Id == id);
            grid.CurrentCell = linha.Cells[0];
            linha.Selected = true;
        }

        /// <summary>
        /// Reads the order from the server data; Single throws once the order has been deleted.
        /// </summary>
        private static OrdemDeCarregamentoDeRacaoDTO ordem(Ambiente a, int id) => a.Servidor.Dados.OrdensDeCarregamento.Single(o => o.Id == id);

        [Fact]
        public void ListaAsOrdensPorSituacaoComTotaisECores()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a, false);
                // With both checkboxes cleared, only order 3 is listed, followed by the totals
                // row.
                Assert.Equal(new int?[] { 3, null }, ordens(tela).Select(o => o.Id));

                tela.Controle<CheckBox>("ckConsiderarOrdensEmbarcadas").Checked = true;
                tela.Controle<CheckBox>("ckConsiderarOrdensEntregues").Checked = true;
                tela.Clica("btOK");

                var lista = ordens(tela);
                Assert.Equal(new int?[] { 1, 2, 3, 4, null }, lista.Select(o => o.Id));
                Assert.Equal(11000m, lista.Last().QuantidadeTotal);
                // The colours follow the situation, as the other tests show: order 1 is delivered
                // (dark green), order 2 embarked (blue) and order 3 neither (black).
                Assert.Equal(new[] { System.Drawing.Color.DarkGreen, System.Drawing.Color.Blue, System.Drawing.Color.Black }, lista.Take(3).Select(o => o.CorDaFonte));
                // Order 2's weight difference is -20.
                Assert.Equal(-20m, lista[1].DiferencaPeso);
            }
        }

        [Fact]
        public void EmiteUmaOrdemPorGranja()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a, false);

                // Insert opens the selection of orders to load. Orders 2 and 3 are marked, and
                // only order 3's quantity is overridden to 2500. Order 2 keeps the quantity the
                // form offers, which the test expects to be 2200.
                Dialogos.Com(() => tela.Tecla(Keys.Insert), f =>
                {
                    var grid = f.Controle<DataGridView>("gridItens");
                    var linhas = grid.Rows.Cast<DataGridViewRow>().ToList();
                    // Rows are located by order id rather than by position, since the form's row
                    // order is not fixed here.
                    var pedido2 = linhas.Single(r => ((FSelecaoDePedidosParaCarregamento.Linha)r.DataBoundItem).IdPedido == 2).Index;
                    var pedido3 = linhas.Single(r => ((FSelecaoDePedidosParaCarregamento.Linha)r.DataBoundItem).IdPedido == 3).Index;
                    grid.Rows[pedido2].Cells["Carregar"].Value = true;
                    grid.Rows[pedido3].Cells["Carregar"].Value = true;
                    grid.Digita(pedido3, "QuantidadeACarregar", "2500");
                    f.Clica("btOK");
                });

                var novas = a.Servidor.Dados.OrdensDeCarregamento.Where(o => o.Id > 4).ToList();
                // One loading order is created per farm, so the two marked orders give two new
                // loading orders, for farms 2 and 3.
                Assert.Equal(new[] { 2, 3 }, novas.Select(o => o.IdGranja).OrderBy(g => g));
                Assert.Equal(2500m, novas.Single(o => o.IdGranja == 3).Itens.Single().Quantidade);
                Assert.Equal(2200m, novas.Single(o => o.IdGranja == 2).Itens.Single().Quantidade);
                // The grid still filters out embarked and delivered orders, so it shows order 3,
                // the new orders 5 and 6, and the totals row.
                Assert.Equal(new int?[] { 3, 5, 6, null }, ordens(tela).Select(o => o.Id));
            }
        }

        [Fact]
        public void AlteraComF2ERecusaUmaOrdemEmbarcadaNoDuploClique()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                selecionaOrdem(tela, 3);

                // F2 edits order 3, which is neither embarked nor delivered; the answer changes
                // the plate and the first item's lot, then saves.
                Dialogos.Com(() => tela.Tecla(Keys.F2), f =>
                {
                    f.Controle<TextBox>("tbPlacaDoVeiculo").Text = "GHI7J89";
                    f.Controle<DataGridView>("gridItens").Digita(0, "NumeroDoLote", "L-1210");
                    f.Clica("btSalvar");
                });
                Assert.Equal("GHI7J89", ordem(a, 3).PlacaDoVeiculo);
                Assert.Equal("L-1210", ordem(a, 3).Itens.Single().NumeroDoLote);

                selecionaOrdem(tela, 2);
                var grid = tela.Controle<DataGridView>("grid");
                // Order 2 is embarked, so the double-click gets the refusal instead of the edit
                // form.
                Dialogos.Com(() => tela.Aciona("grid_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, grid.SelectedRows[0].Index)),
                    Dialogos.Mensagem("Não é permitido alterar ordens já embarcadas!"));
            }
        }

        [Fact]
        public void ConsultaAOrdem()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                selecionaOrdem(tela, 1);

                Dialogos.Com(() => tela.Clica("mnConsultar"), f =>
                {
                    // The consult window is its own form type, with the save button hidden;
                    // btCancelar closes it.
                    Assert.IsType<FConsultaOrdemDeCarregamento>(f);
                    Assert.False(f.Controle<Button>("btSalvar").Visible);
                    Assert.Equal("Granja Boa Vista", f.Controle<Label>("lbGranja").Text);
                    f.Clica("btCancelar");
                });
            }
        }

        [Fact]
        public void ExcluiUmaOrdemERecusaUmaEmbarcada()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);

                selecionaOrdem(tela, 3);
                Dialogos.Com(() => tela.Clica("mnExcluir"), Dialogos.Sim("Confirma exclusão?"));
                Assert.DoesNotContain(a.Servidor.Dados.OrdensDeCarregamento, o => o.Id == 3);
                Assert.DoesNotContain(ordens(tela), o => o.Id == 3);

                selecionaOrdem(tela, 2);
                // Order 2 is embarked, so deletion is refused with no confirmation window
                // beforehand.
                Dialogos.Com(() => tela.Clica("mnExcluir"), Dialogos.Mensagem("Não é permitido excluir ordens já embarcadas!"));
            }
        }

        [Fact]
        public void RegistraOEmbarqueComAPesagemERecusaSemData()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                selecionaOrdem(tela, 3);

                // The first save, made with an empty date, opens the message answered second. The
                // answer then sets today's date, types into the weighing lookup and confirms the
                // first match with Down and Enter, picks the driver and saves again.
                Dialogos.Com(() => tela.Clica("btRegistrarEmbarque"), f =>
                {
                    f.Controle<DateTextBox>("tbDataEmbarque").TextBox.Text = "";
                    f.Clica("btSalvar");
                    f.Controle<DateTextBox>("tbDataEmbarque").TextBox.Text = DateTime.Today.ToString("dd/MM/yyyy");
                    var pesagem = f.Controle<LookupTextBox>("lookupPesagem");
                    pesagem.TextBox.Text = "BAL1/110";
                    pesagem.TextBox.Pressiona(Keys.Down);
                    pesagem.TextBox.Pressiona(Keys.Enter);
                    f.Controle<ComboBox>("cbMotoristas").Text = "Carlos Lima";
                    f.Clica("btSalvar");
                }, Dialogos.Mensagem("Data de embarque não informada!"));

                var embarcada = ordem(a, 3);
                Assert.Equal(DateTime.Today, embarcada.DataDeEmbarque);
                Assert.Equal(4, embarcada.IdPesagem);
                Assert.Equal("DEF4G56", embarcada.PlacaDoVeiculo);
                Assert.Equal("Carlos Lima", embarcada.NomeDoMotorista);
                // Embarking order 3 sets the shipped quantity on the item of order 2, to 2000.
                Assert.Equal(2000m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 2).Itens.Single().QuantidadeExpedida);
                // After the reload, order 3's weight difference is 10.
                Assert.Equal(10m, ordens(tela).Single(o => o.Id == 3).DiferencaPeso);
            }
        }

        [Fact]
        public void RegistraAEntrega()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                selecionaOrdem(tela, 2);

                // The delivery form is saved as it opens.
                Dialogos.Com(() => tela.Clica("btRegistrarEntrega"), f => f.Clica("btSalvar"));

                Assert.Equal(DateTime.Today, ordem(a, 2).DataDeEntrega);
                // The delivery sets the received quantity of the second item of order 1 to 3000.
                Assert.Equal(3000m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 1).Itens[1].QuantidadeRecebida);
                // Once delivered, order 2 turns dark green like order 1.
                Assert.Equal(System.Drawing.Color.DarkGreen, ordens(tela).Single(o => o.Id == 2).CorDaFonte);
            }
        }

        [Fact]
        public void DesfazOEmbarque()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                selecionaOrdem(tela, 2);

                Dialogos.Com(() => tela.Clica("miDesfazerEmbarque"), Dialogos.Sim("Confirma desfazer o embarque?"));

                Assert.Null(ordem(a, 2).DataDeEmbarque);
                // Undoing the embarkation clears the date and sets the shipped quantity of the
                // second item of order 1 back to 0.
                Assert.Equal(0m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 1).Itens[1].QuantidadeExpedida);
            }
        }

        [Fact]
        public void DesfazAEntrega()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                selecionaOrdem(tela, 1);

                Dialogos.Com(() => tela.Clica("miDesfazerEntrega"), Dialogos.Sim("Confirma desfazer a entrega?"));

                Assert.Null(ordem(a, 1).DataDeEntrega);
                // Undoing the delivery of order 1 clears its date and sets the received quantity
                // of the first item back to 0.
                Assert.Equal(0m, a.Servidor.Dados.Pedidos.Single(p => p.Id == 1).Itens[0].QuantidadeRecebida);
            }
        }

        [Fact]
        public void DefineOPrazoDeLancamentoQueRecusaDatasAnteriores()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                // A deadline set to tomorrow makes a delivery saved today fall before it.
                var prazo = DateTime.Today.AddDays(1);

                Dialogos.Com(() => tela.Clica("mnDefinirPrazoLancamento"), f =>
                {
                    f.Controle<DateTextBox>("tbData").TextBox.Text = prazo.ToString("dd/MM/yyyy");
                    Dialogos.Botao(f, "OK");
                });
                Assert.Equal(prazo, a.Servidor.Dados.PrazoDeLancamento);

                selecionaOrdem(tela, 2);
                Dialogos.Com(() => tela.Clica("btRegistrarEntrega"), f =>
                {
                    // The save is refused with the message answered second, and btCancelar then
                    // closes the form without saving.
                    f.Clica("btSalvar");
                    f.Clica("btCancelar");
                }, Dialogos.Mensagem("Data anterior ao prazo de lançamento"));
                Assert.Null(ordem(a, 2).DataDeEntrega);
            }
        }

        [Fact]
        public void FiltraAsOrdensPorGranja()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                var granja = tela.Controle<ToolStripDropDownButton>("btFiltrar").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Granja");

                Dialogos.Com(() => granja.PerformClick(), f =>
                {
                    var lista = f.Controle<CheckedListBox>("lista");
                    for (var i = 0; i < lista.Items.Count; i++)
                        lista.SetItemChecked(i, lista.Items[i].ToString() == "Granja Santa Rita");
                    Dialogos.Botao(f, "OK");
                });

                // Only orders 3 and 4 belong to "Granja Santa Rita", and the totals row sums them
                // to 3000.
                Assert.Equal(new int?[] { 3, 4, null }, ordens(tela).Select(o => o.Id));
                Assert.Equal(3000m, ordens(tela).Last().QuantidadeTotal);
            }
        }

        [Fact]
        public void OrdenaAsOrdensMantendoOsTotaisNoFim()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                var grid = tela.Controle<DataGridView>("grid");
                // A single click on the QuantidadeTotal header sorts orders 4 to 1, with the
                // totals row still last.
                var clique = new DataGridViewCellMouseEventArgs(grid.Columns["QuantidadeTotal"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

                tela.Aciona("grid_ColumnHeaderMouseClick", grid, clique);

                Assert.Equal(new int?[] { 4, 3, 2, 1, null }, ordens(tela).Select(o => o.Id));
            }
        }

        [Fact]
        public void AtualizaAsOrdensComF5()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                // Added to the server after loading and dated inside the period; F5 must reload
                // it.
                a.Servidor.Dados.OrdensDeCarregamento.Add(new OrdemDeCarregamentoDeRacaoDTO { Id = 9, IdGranja = 3, DataDeEmissao = new DateTime(2026, 12, 12) });

                tela.Tecla(Keys.F5);

                Assert.Contains(ordens(tela), o => o.Id == 9);
            }
        }

        [Fact]
        public void ExportaAsOrdensParaExcelEPdf()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);

                tela.Clica("mnExportarParaExcel");
                tela.Clica("mnExportarPdf");

                // The files come back in the order they were opened: the spreadsheet first, then
                // the PDF.
                var abertos = a.ArquivosAbertos();
                // Row 4, cell 3 of the sheet holds the farm name of the first listed order.
                Assert.Equal("Granja Boa Vista", new XSSFWorkbook(abertos[0]).GetSheetAt(0).GetRow(4).GetCell(3).StringCellValue);
                Assert.Equal(1, new PdfReader(abertos[1]).NumberOfPages);
            }
        }

        [Fact]
        public void ExportaAOrdemCompletaEmDuasVias()
        {
            using (var a = new Ambiente())
            {
                var tela = abreCarregamentos(a);
                selecionaOrdem(tela, 2);

                tela.Clica("mnExportarOrdemCompleta");

                var pdf = new PdfReader(a.ArquivosAbertos().Single());
                // Joins the raw content stream of every page, decoded as ISO-8859-1, so the
                // literal text drawn on the pages can be searched.
                var texto = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).Select(p => System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(pdf.GetPageContent(p))));
                // Both copies of the order must be in the document: the first for the factory and
                // the second for the farm.
                Assert.Contains("1\u00aa VIA - F\u00c1BRICA", texto);
                Assert.Contains("2\u00aa VIA - GRANJA", texto);
                // The trailing ')' closes a string literal in the PDF content, so the 2 cannot be
                // the start of a longer number.
                Assert.Contains("mero 2)", texto);
            }
        }
    }
}
