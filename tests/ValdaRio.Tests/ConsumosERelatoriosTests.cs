/*
 * Drives the feed-consumption screen, the production, ingredient-consumption and cost-per-formula
 * reports, the lot report and the sensitivity-grid list end to end against the seeded test server
 * in Ambiente. Each test opens a screen or builds a view model, answers the modal forms it raises
 * through Dialogos.Com, and then checks both the bound grid rows and the server's stored data. The
 * helpers at the top share the period dialog and the grid lookups, so their control names must
 * stay in step with the forms. Exports are checked by reopening the files the screen opened, Excel
 * first and then PDF.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.components;
using iTextSharp.text.pdf;
using NPOI.XSSF.UserModel;
using ValdaRio.Builders;
using ValdaRio.Tests.Infra;
using ValdaRio.ViewModels;
using ValdaRio.Views;
using Xunit;

namespace ValdaRio.Tests
{
    /// <summary>
    /// Feed consumption (177) and the production and ingredient-consumption reports.
    /// </summary>
    public class ConsumosERelatoriosTests
    {
        private const string Consumo = "177 - Consumo de rações";

        /// <summary>
        /// Returns a handler for the period dialog: it types into the inner TextBox of each
        /// DateTextBox and presses OK, so the dialog's own validation runs exactly as it would for
        /// a user.
        /// </summary>
        private static Action<Form> periodo(string inicio, string fim) => f =>
        {
            f.Controle<DateTextBox>("tbDataInicial").TextBox.Text = inicio;
            f.Controle<DateTextBox>("tbDataFinal").TextBox.Text = fim;
            Dialogos.Botao(f, "OK");
        };

        /// <summary>
        /// Opens the consumption screen by its menu title and raises the period link handler by
        /// name. The action is wrapped in Dialogos.Com so the period dialog it opens is answered by
        /// the handler. The default period is 01/12/2026 to 30/12/2026.
        /// </summary>
        private static ConsumoDeRacoesView abreConsumo(Ambiente a, string inicio = "01/12/2026", string fim = "30/12/2026")
        {
            var tela = a.AbreTela<ConsumoDeRacoesView>(Consumo);
            Dialogos.Com(() => tela.Aciona("lkDescricaoDoPeriodo_LinkClicked", tela, null), periodo(inicio, fim));
            return tela;
        }

        private static ConsumoDeRacoesViewModel.GrupoClass linha(ConsumoDeRacoesView tela, string grupo, string nome)
        {
            // The grid is flat: a group header row (IsGrupo) is followed by its child rows until
            // the next header. The search starts just after the named header and stops at the next
            // one, so a centre name repeated under another farm is not matched, and Single throws
            // unless the name occurs exactly once in that block.
            var linhas = tela.Controle<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => (ConsumoDeRacoesViewModel.GrupoClass)r.DataBoundItem).ToList();
            var inicio = linhas.FindIndex(l => l.IsGrupo && l.Nome == grupo);
            return linhas.Skip(inicio + 1).TakeWhile(l => !l.IsGrupo).Single(l => l.Nome == nome);
        }

        private static void seleciona(ConsumoDeRacoesView tela, ConsumoDeRacoesViewModel.GrupoClass item)
        {
            var grid = tela.Controle<DataGridView>("grid");
            // Both the current cell and the Selected flag are set, so screen actions that read
            // either the current row or the selection see this item.
            var r = grid.Rows.Cast<DataGridViewRow>().Single(x => x.DataBoundItem == item);
            grid.CurrentCell = r.Cells[0];
            r.Selected = true;
        }

        [Fact]
        public void MostraOConsumoDoPeriodoPorCentroEDia()
        {
            using (var a = new Ambiente())
            {
                a.Servidor.Dados.ConsumosDeRacoes.Add(new ConsumoDeRacaoDTO { Id = 20, IdCentroDeCusto = 4, IdItemDeEstoque = 104, DataDeReferencia = new DateTime(2026, 12, 27), Quantidade = 300 });
                var tela = abreConsumo(a);

                var grid = tela.Controle<DataGridView>("grid");
                // The row is looked up under its farm header, so the asserted day-10 and
                // accumulated figures belong to this centre alone.
                var aviario = linha(tela, "Granja Boa Vista", "Aviário 1");
                Assert.Equal(810m, aviario.Quantidade10);
                Assert.Equal(1638m, aviario.QuantidadeAcumulada);
                // Group totals are read from the view model's Detalhes rather than the grid; the
                // farm's day-10 total of 1685 is larger than the one centre's 810 because it sums
                // every centre under the header.
                var grupo = tela.Controle<ConsumoDeRacoesViewModel>("viewModel").Detalhes.First(l => l.IsGrupo && l.Nome == "Granja Boa Vista");
                Assert.Equal(1685m, grupo.Quantidade10);
                var recria = grid.Rows.Cast<DataGridViewRow>().Single(r => ((ConsumoDeRacoesViewModel.GrupoClass)r.DataBoundItem).Nome == "Recria");
                // The DTO added before opening, dated 27/12 with 300, lands in the column named
                // Quantidade27, whose header is shown as dd/MM.
                Assert.Equal("300", recria.Cells["Quantidade27"].FormattedValue);
                Assert.Equal("27/12", grid.Columns["Quantidade27"].HeaderText);
            }
        }

        [Fact]
        public void MudaOPeriodoERecusaUmMaiorQueODialogoPermite()
        {
            using (var a = new Ambiente())
            {
                var tela = abreConsumo(a, "05/12/2026", "11/12/2026");
                var grid = tela.Controle<DataGridView>("grid");
                // A seven-day period from 05/12 to 11/12 leaves column 7 visible and hides column
                // 8, so the number of visible columns follows the length of the period.
                Assert.True(grid.Columns[7].Visible);
                Assert.False(grid.Columns[8].Visible);
                Assert.Equal("De 05/12/2026 a 11/12/2026", tela.Controle<LinkLabel>("lkDescricaoDoPeriodo").Text);

                // Setting the start to 01/11 makes the period 41 days; OK is refused with the
                // 29-day message, the dialog stays open, and Cancelar closes it, so the label must
                // still show the previous period.
                Dialogos.Com(() => tela.Aciona("lkDescricaoDoPeriodo_LinkClicked", tela, null), f =>
                {
                    f.Controle<DateTextBox>("tbDataInicial").TextBox.Text = "01/11/2026";
                    Dialogos.Botao(f, "OK");
                    Dialogos.Botao(f, "Cancelar");
                }, Dialogos.Mensagem("Período superior a 29 dias!"));
                Assert.Equal("De 05/12/2026 a 11/12/2026", tela.Controle<LinkLabel>("lkDescricaoDoPeriodo").Text);
            }
        }

        [Fact]
        public void IncluiUmConsumoDeAnimaisVezesConsumoPorAnimal()
        {
            using (var a = new Ambiente())
            {
                var tela = abreConsumo(a);

                // The Insert key opens the same include form as the btIncluir button.
                Dialogos.Com(() => tela.Tecla(Keys.Insert), f =>
                {
                    f.Controle<ComboBox>("cbAnoAgricola").SelectedValue = 3;
                    f.Controle<ComboBox>("cbCentroDeCustos").SelectedValue = 2;
                    Assert.True(f.Controle<NumericTextBox>("tbNumeroDeAnimais").Visible);
                    // Picking the centre fills the animal count, formatted with a thousands
                    // separator: 17.500 is 17500.
                    Assert.Equal("17.500", f.Controle<NumericTextBox>("tbNumeroDeAnimais").Text);
                    f.Controle<ComboBox>("cbLocalDeArmazenagem").SelectedValue = 2;
                    f.Controle<ComboBox>("cbItemDeEstoque").SelectedValue = 101;
                    f.Controle<DateTextBox>("tbDataDeReferencia").TextBox.Text = "13/12/2026";
                    f.Controle<NumericTextBox>("tbConsumoPorAnimal").Text = "0,06";
                    // ValidateChildren runs the field validation that recomputes the quantity:
                    // 17500 animals times 0,06 per animal gives 1050, shown as 1.050.
                    f.ValidateChildren();
                    Assert.Equal("1.050", f.Controle<NumericTextBox>("tbQuantidade").Text);
                    Assert.True(f.ValidateChildren());
                    f.Clica("btSalvar");
                });

                // The seeded data holds five consumptions, so the saved record takes id 6, and the
                // grid refreshes so the new amount appears on day 13 of Aviário 2.
                var novo = a.Servidor.Dados.ConsumosDeRacoes.Single(c => c.Id == 6);
                Assert.Equal(1050m, novo.Quantidade);
                Assert.Equal(17500, novo.NumeroDeAnimais);
                Assert.Equal(1050m, linha(tela, "Granja Boa Vista", "Aviário 2").Quantidade13);
            }
        }

        [Fact]
        public void RecusaSalvarSemRacao()
        {
            using (var a = new Ambiente())
            {
                var tela = abreConsumo(a);

                Dialogos.Com(() => tela.Clica("btIncluir"), f =>
                {
                    f.Controle<ComboBox>("cbAnoAgricola").SelectedValue = 3;
                    f.Controle<ComboBox>("cbCentroDeCustos").SelectedValue = 5;
                    f.Controle<ComboBox>("cbLocalDeArmazenagem").SelectedValue = 1;
                    // SelectedIndex -1 clears the feed. Saving then raises the message and the
                    // form stays open, so Cancelar is needed to close it; the server keeps its
                    // five records.
                    f.Controle<ComboBox>("cbItemDeEstoque").SelectedIndex = -1;
                    f.Controle<NumericTextBox>("tbQuantidade").Text = "50";
                    f.ValidateChildren();
                    f.Clica("btSalvar");
                    f.Clica("btCancelar");
                }, Dialogos.Mensagem("Ração não informada!"));

                Assert.Equal(5, a.Servidor.Dados.ConsumosDeRacoes.Count);
            }
        }

        [Fact]
        public void ConsultaOsLancamentosDaLinhaEIncluiUmNoDia()
        {
            using (var a = new Ambiente())
            {
                var tela = abreConsumo(a);
                seleciona(tela, linha(tela, "Granja Boa Vista", "Aviário 1"));

                // The handlers answer, in order, the launch list and then the include form opened
                // from inside it by btIncluir.
                Dialogos.Com(() => tela.Clica("btConsultarLancamentos"), lista =>
                {
                    // For the selected row the list holds only launch 3; after including one, it
                    // shows two rows without being reopened.
                    Assert.Equal(new[] { 3 }, lista.Controle<DataGridView>("gridItens").Rows.Cast<DataGridViewRow>().Select(r => ((ConsumoDeRacaoDTO)r.DataBoundItem).Id));
                    lista.Clica("btIncluir");
                    Assert.Equal(2, lista.Controle<DataGridView>("gridItens").RowCount);
                    lista.Clica("btFechar");
                }, f =>
                {
                    // The include form's date defaults to 11/12/2026, the day of the launch the
                    // list shows, and the centre comes from the selected row, so only year,
                    // storage, feed and per-animal amount are filled.
                    Assert.Equal("11/12/2026", f.Controle<DateTextBox>("tbDataDeReferencia").TextBox.Text);
                    f.Controle<ComboBox>("cbAnoAgricola").SelectedValue = 3;
                    f.Controle<ComboBox>("cbLocalDeArmazenagem").SelectedValue = 2;
                    f.Controle<ComboBox>("cbItemDeEstoque").SelectedValue = 102;
                    f.Controle<NumericTextBox>("tbConsumoPorAnimal").Text = "0,01";
                    f.ValidateChildren();
                    f.Clica("btSalvar");
                });

                // Day 11 of Aviário 1 now totals both launches of that day.
                Assert.Equal(1008m, linha(tela, "Granja Boa Vista", "Aviário 1").Quantidade11);
            }
        }

        [Fact]
        public void AlteraConsultaEExcluiUmLancamentoDoDia()
        {
            using (var a = new Ambiente())
            {
                var tela = abreConsumo(a);
                seleciona(tela, linha(tela, "Granja Boa Vista", "Aviário 1"));

                Dialogos.Com(() => tela.Clica("btConsultarLancamentos"), lista =>
                {
                    var grid = lista.Controle<DataGridView>("gridItens");
                    // Alterar, Consultar and Excluir each open one form or question, in the order
                    // the following handlers are given: the edit form, the read-only form and the
                    // deletion confirmation.
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    lista.Clica("btAlterar");
                    lista.Clica("btConsultar");
                    lista.Clica("btExcluir");
                    Assert.Equal(0, grid.RowCount);
                    lista.Clica("btFechar");
                }, f =>
                {
                    f.Controle<NumericTextBox>("tbConsumoPorAnimal").Text = "0,05";
                    f.ValidateChildren();
                    f.Clica("btSalvar");
                }, f =>
                {
                    // After the edit to 0,05 per animal the stored quantity is 900; the read-only
                    // form hides btSalvar and is closed with btCancelar.
                    Assert.Equal("900", f.Controle<NumericTextBox>("tbQuantidade").Text);
                    Assert.False(f.Controle<Button>("btSalvar").Visible);
                    f.Clica("btCancelar");
                }, Dialogos.Sim("Confirma exclusão?"));

                Assert.DoesNotContain(a.Servidor.Dados.ConsumosDeRacoes, c => c.Id == 3);
                // With its only launch deleted the day-11 cell becomes null, not zero.
                Assert.Null(linha(tela, "Granja Boa Vista", "Aviário 1").Quantidade11);
            }
        }

        [Fact]
        public void AtualizaEExportaOConsumo()
        {
            using (var a = new Ambiente())
            {
                var tela = abreConsumo(a);
                // The record is added after the screen loaded, so it only shows once F5 reloads
                // the data.
                a.Servidor.Dados.ConsumosDeRacoes.Add(new ConsumoDeRacaoDTO { Id = 20, IdCentroDeCusto = 4, IdItemDeEstoque = 104, DataDeReferencia = new DateTime(2026, 12, 1), Quantidade = 300 });

                tela.Tecla(Keys.F5);
                Assert.Equal(300m, linha(tela, "Granja São João", "Recria").Quantidade01);

                // Excel export opens its file directly, while the PDF export first shows a form
                // that is confirmed with OK; ArquivosAbertos lists the files in the order they
                // were opened.
                tela.Clica("mnExportarParaExcel");
                Dialogos.Com(() => tela.Clica("pdfToolStripMenuItem"), f => Dialogos.Botao(f, "OK"));
                var abertos = a.ArquivosAbertos();
                Assert.Equal("Local", new XSSFWorkbook(abertos[0]).GetSheetAt(0).GetRow(3).GetCell(1).StringCellValue);
                Assert.Equal(1, new PdfReader(abertos[1]).NumberOfPages);
            }
        }

        /// <summary>
        /// Opens a report screen by title and sets a two-month period, 01/11/2026 to 31/12/2026,
        /// through the same period dialog.
        /// </summary>
        private static T abreRelatorio<T>(Ambiente a, string titulo) where T : Form
        {
            var tela = a.AbreTela<T>(titulo);
            Dialogos.Com(() => tela.Aciona("lkDescricaoDoPeriodo_LinkClicked", tela, null), periodo("01/11/2026", "31/12/2026"));
            return tela;
        }

        /// <summary>
        /// Returns the grid's bound objects as they are, so a test can cast them to the report's
        /// own row type, including the total row.
        /// </summary>
        private static object[] linhas(Form tela) =>
            tela.Controle<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).ToArray();

        [Fact]
        public void RelatorioDeProducaoDoPeriodoComTotal()
        {
            using (var a = new Ambiente())
            {
                var tela = abreRelatorio<ProducaoDeRacoesView>(a, "Produção de rações");

                // Three production rows are followed by the TOTAL row, which is itself an ItemVM:
                // 5000, 3000 and 2000 sum to 10000.
                var itens = linhas(tela).Cast<RelatorioDeProducaoDeRacoesViewModel.ItemVM>().ToList();
                Assert.Equal(4, itens.Count);
                Assert.Equal("Ração inicial para frangos - 101", itens[0].NomeDoItemDeEstoque);
                Assert.Equal(5000m, itens[0].QuantidadeProduzida);
                Assert.Equal("TOTAL", itens.Last().NomeDoItemDeEstoque);
                Assert.Equal(10000m, itens.Last().QuantidadeProduzida);
            }
        }

        // Types in the Localizar box and lets its timer run the search.
        private static void localiza(Form tela, string texto)
        {
            tela.Controle<TextBox>("tbLocalizar").Text = texto;
            tela.Aciona("timer_Tick", tela, EventArgs.Empty);
        }

        [Fact]
        public void RelatorioDeProducaoFiltraOrdenaELocalizaComOTotalNoFim()
        {
            using (var a = new Ambiente())
            {
                var tela = abreRelatorio<ProducaoDeRacoesView>(a, "Produção de rações");
                var grid = tela.Controle<DataGridView>("grid");
                Func<decimal[]> quantidades = () => linhas(tela).Cast<RelatorioDeProducaoDeRacoesViewModel.ItemVM>().Select(i => i.QuantidadeProduzida).ToArray();

                // Simulates a left click on the column header (row index -1). The first click
                // orders the details from highest to lowest, 5000, 3000 and 2000, and the total
                // stays last.
                tela.Aciona("grid_ColumnHeaderMouseClick", grid, new DataGridViewCellMouseEventArgs(grid.Columns["QuantidadeProduzida"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Assert.Equal(new decimal[] { 5000, 3000, 2000, 10000 }, quantidades());

                // Searching "cresc" keeps two rows, 3000 and 2000, and recomputes the total from
                // them: 3000 + 2000 = 5000, still in last place. Clearing the search brings back
                // the sorted list with the full total.
                localiza(tela, "cresc");
                Assert.Equal(new decimal[] { 3000, 2000, 5000 }, quantidades());
                Assert.IsType<RelatorioDeProducaoDeRacoesViewModel.SumarioVM>(linhas(tela).Last());
                localiza(tela, "");
                Assert.Equal(new decimal[] { 5000, 3000, 2000, 10000 }, quantidades());

                // The Filtrar drop-down holds one item per filter; clicking Granja opens a checked
                // list, and marca leaves only Granja Santa Rita ticked. One 2000 row remains, and
                // the total equals it.
                var granja = tela.Controle<ToolStripDropDownButton>("btFiltrar").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Granja");
                Dialogos.Com(() => granja.PerformClick(), marca("Granja Santa Rita"));
                Assert.Equal(new decimal[] { 2000, 2000 }, quantidades());
            }
        }

        [Fact]
        public void RelatorioDeProducaoExportaParaExcelEPdf()
        {
            using (var a = new Ambiente())
            {
                var tela = abreRelatorio<ProducaoDeRacoesView>(a, "Produção de rações");

                tela.Clica("mnExportarParaExcel");
                Dialogos.Com(() => tela.Clica("mnExportarPdf"), f => Dialogos.Botao(f, "OK"));

                var abertos = a.ArquivosAbertos();
                // In the Excel sheet the TOTAL label lands on row 7, column 2, counting from zero.
                Assert.Equal("TOTAL", new XSSFWorkbook(abertos[0]).GetSheetAt(0).GetRow(7).GetCell(2).StringCellValue);
                Assert.Equal(1, new PdfReader(abertos[1]).NumberOfPages);
            }
        }

        [Fact]
        public void ConsumoDeIngredientesDoPeriodoComTotal()
        {
            using (var a = new Ambiente())
            {
                var tela = abreRelatorio<ConsumoDeIngredientesDeRacoesView>(a, "Consumo de ingredientes de rações");

                var itens = linhas(tela).Cast<ConsumoDeIngredientesDeRacoesViewModel.ItemVM>().ToList();
                // Twenty-four detail rows plus one total row.
                Assert.Equal(4 * 6 + 1, itens.Count);
                Assert.Equal("Milho grão seco", itens[0].NomeDoIngrediente);
                Assert.Equal("Kg", itens[0].UnidadeDoIngrediente);
                // The total is rounded before comparing because the ingredient quantities come
                // from proportions and may carry decimal places.
                Assert.Equal(10000m, Math.Round(itens.Last().QuantidadeDeIngredienteUtilizada));
            }
        }

        [Fact]
        public void ConsumoDeIngredientesFiltraOrdenaELocaliza()
        {
            using (var a = new Ambiente())
            {
                var tela = abreRelatorio<ConsumoDeIngredientesDeRacoesView>(a, "Consumo de ingredientes de rações");
                var grid = tela.Controle<DataGridView>("grid");

                var ingrediente = tela.Controle<ToolStripDropDownButton>("btFiltrar").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Ingrediente");
                // Ticking only Farelo de soja leaves four detail rows plus the total.
                Dialogos.Com(() => ingrediente.PerformClick(), marca("Farelo de soja"));
                var itens = linhas(tela).Cast<ConsumoDeIngredientesDeRacoesViewModel.ItemVM>().ToList();
                Assert.Equal(5, itens.Count);
                Assert.IsType<ConsumoDeIngredientesDeRacoesViewModel.SumarioVM>(itens.Last());

                tela.Aciona("grid_ColumnHeaderMouseClick", grid, new DataGridViewCellMouseEventArgs(grid.Columns["QuantidadeDeIngredienteUtilizada"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                itens = linhas(tela).Cast<ConsumoDeIngredientesDeRacoesViewModel.ItemVM>().ToList();
                Assert.IsType<ConsumoDeIngredientesDeRacoesViewModel.SumarioVM>(itens.Last());
                // After sorting, the total is still last and still equals the sum of the four
                // details, and the first detail is not smaller than the second.
                Assert.Equal(itens.Take(4).Sum(i => i.QuantidadeDeIngredienteUtilizada), itens.Last().QuantidadeDeIngredienteUtilizada);
                Assert.True(itens[0].QuantidadeDeIngredienteUtilizada >= itens[1].QuantidadeDeIngredienteUtilizada);

                localiza(tela, "crescimento");
                itens = linhas(tela).Cast<ConsumoDeIngredientesDeRacoesViewModel.ItemVM>().ToList();
                // The search matches on product name; the total row is excluded from the name
                // check but is recomputed from the filtered rows only.
                Assert.All(itens.Take(itens.Count - 1), i => Assert.Contains("crescimento", i.NomeDoProduto));
                Assert.Equal(itens.Take(itens.Count - 1).Sum(i => i.QuantidadeDeIngredienteUtilizada), itens.Last().QuantidadeDeIngredienteUtilizada);
            }
        }

        [Fact]
        public void ConsumoDeIngredientesExportaParaExcelEPdf()
        {
            using (var a = new Ambiente())
            {
                var tela = abreRelatorio<ConsumoDeIngredientesDeRacoesView>(a, "Consumo de ingredientes de rações");

                tela.Clica("mnExportarParaExcel");
                Dialogos.Com(() => tela.Clica("mnExportarPdf"), f => Dialogos.Botao(f, "OK"));

                var abertos = a.ArquivosAbertos();
                // The header row of the Excel sheet is row 3, where column 9 holds "Ingrediente".
                Assert.Equal("Ingrediente", new XSSFWorkbook(abertos[0]).GetSheetAt(0).GetRow(3).GetCell(9).StringCellValue);
                Assert.True(new PdfReader(abertos[1]).NumberOfPages >= 1);
            }
        }

        /// <summary>
        /// Ticks the item whose text equals the option and unticks every other one, then presses
        /// OK, so earlier marks do not carry over.
        /// </summary>
        private static Action<Form> marca(string opcao) => f =>
        {
            var lista = f.Controle<CheckedListBox>("lista");
            for (var i = 0; i < lista.Items.Count; i++)
                lista.SetItemChecked(i, lista.Items[i].ToString() == opcao);
            Dialogos.Botao(f, "OK");
        };
            private const string Custos = "Custos por fórmula";

        // The only batches: feed 103 for farm 3's order 3, produced on the day, with two ingredients.
        private static void produz(Ambiente a, int id, DateTime dia, decimal quantidade) =>
            a.Servidor.Dados.Bateladas.Add(new RacoesApi.BateladaProduzida
            {
                Id = id, Numero = id, DataDeProducao = dia, DataAtualizacao = dia, IdRacao = 103, IdItemDoPedido = 4, QuantidadeProduzida = quantidade,
                Ingredientes = { new RacoesApi.IngredienteUsado { IdIngrediente = 201, Quantidade = quantidade * 0.6m }, new RacoesApi.IngredienteUsado { IdIngrediente = 203, Quantidade = quantidade * 0.4m } }
            });

        /// <summary>
        /// Returns the cost rows in grid order: a batch heading, its ingredient rows and a
        /// factory-cost row.
        /// </summary>
        private static CustosPorFormulaViewModel.ItemVM[] custos(CustosPorFormulaView tela) =>
            tela.Controle<DataGridView>("grid").Rows.Cast<DataGridViewRow>().Select(r => (CustosPorFormulaViewModel.ItemVM)r.DataBoundItem).ToArray();

        [Fact]
        public void CustosPorFormulaComOFiltroPadrao()
        {
            using (var a = new Ambiente())
            {
                // Clearing the seeded batches leaves only those added by produz, so row counts and
                // totals depend on that data alone.
                a.Servidor.Dados.Bateladas.Clear();
                produz(a, 50, DateTime.Today.AddDays(-3), 1000);
                // Factory cost for farm 3, set for the month of the batch, at 0.1 per kg.
                a.Servidor.Dados.CustosFabris.Add(new CustosFabrisDTO { IdGranja = 3, Ano = DateTime.Today.AddDays(-3).Year, Parcelas = { new CustosFabrisDTO.Parcela { Mes = DateTime.Today.AddDays(-3).Month, CustoPorKg = 0.1m } } });

                var tela = a.AbreTela<CustosPorFormulaView>(Custos);

                var itens = custos(tela);
                // Four rows: the batch heading, the two ingredients and the factory-cost row. A
                // batch three days old is already inside the default filter.
                Assert.Equal(4, itens.Length);
                Assert.Equal($"{DateTime.Today.AddDays(-3):dd/MM/yyyy} - Ração de terminação para frangos - Granja São João", itens[0].Descricao);
                Assert.Equal(1000m, itens[0].Quantidade);
                // 1000 kg split 600 and 400: 600 × 0.95 + 400 × 2.10 + 1000 × 0.1 of factory cost
                // = 570 + 840 + 100 = 1510.
                Assert.Equal(600m * 0.95m + 400m * 2.10m + 100m, itens[0].CustoTotal);
                Assert.Equal(0.95m, itens[1].PrecoUnitario);
                Assert.Equal("Custos fabris", itens[3].Descricao);
                // The factory-cost row has no unit price, only a total.
                Assert.Null(itens[3].PrecoUnitario);
            }
        }

        [Fact]
        public void CustosPorFormulaAtualiza()
        {
            using (var a = new Ambiente())
            {
                a.Servidor.Dados.Bateladas.Clear();
                var tela = a.AbreTela<CustosPorFormulaView>(Custos);
                // With no batches the report is empty; the batch added next appears only after F5.
                Assert.Empty(custos(tela));

                produz(a, 50, DateTime.Today, 500);
                tela.Tecla(Keys.F5);

                Assert.Equal(500m, custos(tela)[0].Quantidade);
            }
        }

        [Fact]
        public void CustosPorFormulaExportaParaExcelEPdf()
        {
            using (var a = new Ambiente())
            {
                a.Servidor.Dados.Bateladas.Clear();
                produz(a, 50, DateTime.Today, 500);
                var tela = a.AbreTela<CustosPorFormulaView>(Custos);

                // These buttons open their files without a confirmation dialog, so no Dialogos.Com
                // is needed.
                tela.Clica("btExcel");
                tela.Clica("btPdf");

                var abertos = a.ArquivosAbertos();
                var planilha = new XSSFWorkbook(abertos[0]).GetSheetAt(0);
                Assert.Equal("Milho grão seco", planilha.GetRow(9).GetCell(4).StringCellValue);
                // The 0.57 equals 0.95 × 0.6 and is compared to four decimal places.
                Assert.Equal(0.57, planilha.GetRow(9).GetCell(8).NumericCellValue, 4);
                var pdf = new PdfReader(abertos[1]);
                // The page text is read as ISO-8859-1 and only the tail "gina 1/1" is matched,
                // which keeps the assertion away from how the accented character is encoded.
                Assert.Contains("gina 1/1", System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(pdf.GetPageContent(1)));

                // A production with no priced item prints too; the builder's stream reads from the start.
                a.Servidor.Dados.Bateladas.Single().Ingredientes.Clear();
                tela.Tecla(Keys.F5);
                tela.Clica("btPdf");
                Assert.Equal(3, a.ArquivosAbertos().Count);
                Assert.Equal(1, new PdfReader(new CustosPorFormulaPdfBuilder().GeraPdf(tela.Controle<CustosPorFormulaViewModel>("viewModel"))).NumberOfPages);
            }
        }

        [Fact]
        public void FiltroDosCustosMudaERecusaDataFinalAnterior()
        {
            using (var a = new Ambiente())
            {
                var filtro = new FiltroCustosPorFormulaDTO { DataInicial = new DateTime(2026, 12, 1), DataFinal = new DateTime(2026, 12, 31), IdsDosProdutos = { 101 }, IdsDasGranjas = { 1, 2 } };
                var vm = new FiltroCustosPorFormulaViewModel(new GRBase.ViewServices(), filtro);
                // The "☑ " prefix marks a product already selected in the filter it was given.
                Assert.Equal("☑ Ração inicial para frangos", vm.Produtos.Single(p => p.Id == 101).Descricao);

                vm.DataInicial = "01/11/2026";
                vm.DataFinal = "30/11/2026";
                // Toggling the product marks turns the one selected product into all four, and
                // unmarking farm 2 leaves only farm 1. AplicaAlteracoes writes the changes back
                // into the same DTO instance.
                vm.ComutaMarcacoesDeProdutos();
                vm.ComutaMarcacaoDeGranja(vm.Granjas.Single(g => g.Id == 2));
                Assert.True(vm.AplicaAlteracoes());
                Assert.Equal(new DateTime(2026, 11, 1), filtro.DataInicial);
                Assert.Equal(4, filtro.IdsDosProdutos.Count);
                Assert.Equal(new[] { 1 }, filtro.IdsDasGranjas);

                // An end date before the start date is refused with a message. AplicaAlteracoes
                // returns false and the DTO keeps the end date applied earlier.
                vm.DataFinal = "01/10/2026";
                var aplicou = true;
                Dialogos.Com(() => aplicou = vm.AplicaAlteracoes(), Dialogos.Mensagem("Data final menor que data inicial!"));
                Assert.False(aplicou);
                Assert.Equal(new DateTime(2026, 11, 30), filtro.DataFinal);
            }
        }

        [Fact]
        public void CustosFabrisSalvosMudamORelatorio()
        {
            using (var a = new Ambiente())
            {
                a.Servidor.Dados.Bateladas.Clear();
                produz(a, 50, DateTime.Today, 500);
                var tela = a.AbreTela<CustosPorFormulaView>(Custos);
                // With no factory cost saved for the month, the factory-cost row totals 0.
                Assert.Equal(0m, custos(tela)[3].CustoTotal);

                // The model holds one entry per month, January to December, so the current month
                // is found at Month − 1.
                var vm = new CustosFabrisViewModel(new GRBase.ViewServices(), 3, DateTime.Today.Year, false);
                Assert.Equal(12, vm.Parcelas.Count);
                vm.Parcelas[DateTime.Today.Month - 1].CustoPorKg = 0.2m;
                // Desfaz drops the change that was not saved, bringing the value back to 0 before
                // it is set again and saved.
                vm.Desfaz();
                Assert.Equal(0m, vm.Parcelas[DateTime.Today.Month - 1].CustoPorKg);
                vm.Parcelas[DateTime.Today.Month - 1].CustoPorKg = 0.2m;
                Assert.True(vm.Salva());

                tela.Tecla(Keys.F5);
                // 500 kg × 0.2 per kg = 100 once F5 reloads the report.
                Assert.Equal(100m, custos(tela)[3].CustoTotal);
            }
        }

        private class ConsultaDeLote : Interfaces.IRelatorioDeLotesIngredientesParaRacoesView
        {
            public int? IdLote;

            public bool ConsultaMovimentacao(int idLote)
            {
                IdLote = idLote;
                return true;
            }
        }

        /// <summary>
        /// Builds the lot report, sets the period as text and applies it, which loads the rows.
        /// </summary>
        private static RelatorioDeLotesIngredientesParaRacoesViewModel relatorioDeLotes(ConsultaDeLote consulta, string inicio, string fim)
        {
            var vm = new RelatorioDeLotesIngredientesParaRacoesViewModel(consulta);
            vm.DataInicial = inicio;
            vm.DataFinal = fim;
            vm.AplicaFiltro();
            return vm;
        }

        [Fact]
        public void RelatorioDeLotesDoPeriodoEDetalheDeUmLote()
        {
            using (var a = new Ambiente())
            {
                var consulta = new ConsultaDeLote();
                var vm = relatorioDeLotes(consulta, "01/09/2026", "14/12/2026");

                // Once applied, the filter counts as unchanged until a field is edited again.
                Assert.False(vm.IsFiltroAlterado);
                Assert.Equal(new[] { "FB-0926", "FS-2611-01", "FB-1124", "FS-2612-01", "PX-1201" }, vm.Itens.Select(i => i.NumeroDoLote));
                var farelo = vm.Itens[1];
                Assert.Equal("Farelo de soja", farelo.NomeDoProduto);
                Assert.Equal("Agropecuária Três Rios", farelo.NomeDoFornecedor);
                Assert.Equal(3000m, farelo.VolumeRecebido);
                // 3000 kg were received and 473.684 remain, so 2526.316 kg were used; the lot
                // still has stock, so it has no last use.
                Assert.Equal(473.684m, farelo.QuantidadeEmEstoque);
                Assert.Equal(new DateTime(2026, 11, 21), farelo.PrimeiroUso);
                Assert.Null(farelo.UltimoUso);
                // A lot used up shows its last use.
                Assert.Equal(0m, vm.Itens[0].QuantidadeEmEstoque);
                Assert.Equal(new DateTime(2026, 11, 24), vm.Itens[0].UltimoUso);
                // The fifth lot was never used, so it has no first use.
                Assert.Null(vm.Itens[4].PrimeiroUso);

                // Two lots are selected; only the first in the list, the farelo lot with id 1, is
                // passed to the view.
                vm.ItensSelecionados = new[] { farelo, vm.Itens[0] }.ToList();
                vm.ConsultaMovimentacao();
                Assert.Equal(1, consulta.IdLote);

                // The applied filter is the user's next starting filter.
                Assert.Equal("01/09/2026", new RelatorioDeLotesIngredientesParaRacoesViewModel(consulta).DataInicial);
            }
        }

        [Fact]
        public void RelatorioDeLotesRecusaDataFinalAnteriorECancela()
        {
            using (var a = new Ambiente())
            {
                var vm = relatorioDeLotes(new ConsultaDeLote(), "01/11/2026", "30/11/2026");
                Assert.Equal(2, vm.Itens.Count);

                vm.DataFinal = "20/10/2026";
                Assert.True(vm.IsFiltroAlterado);
                vm.AplicaFiltro();
                // The invalid end date is kept as a validation error on DataFinal, and the rows
                // loaded before are left in place.
                Assert.Equal(new[] { "Data anterior à inicial" }, vm.GetErrors("DataFinal").Cast<string>());
                Assert.Equal(2, vm.Itens.Count);

                // Cancelling brings back the last applied dates and clears both the changed flag
                // and the errors.
                vm.CancelaFiltro();
                Assert.Equal("30/11/2026", vm.DataFinal);
                Assert.False(vm.IsFiltroAlterado);
                Assert.False(vm.HasErrors);
            }
        }

        [Fact]
        public void RelatorioDeLotesLocalizaEOrdena()
        {
            using (var a = new Ambiente())
            {
                var vm = relatorioDeLotes(new ConsultaDeLote(), "01/09/2026", "14/12/2026");

                // Sorting the same column twice flips the order: ascending by stock, then
                // descending.
                vm.Ordena("QuantidadeEmEstoque");
                Assert.Equal(new[] { 3, 5, 4, 1, 2 }, vm.Itens.Select(i => i.IdLote));
                vm.Ordena("QuantidadeEmEstoque");
                Assert.Equal(System.ComponentModel.ListSortDirection.Descending, vm.Itens.SortDirection);
                Assert.Equal(new[] { 2, 1, 4, 5, 3 }, vm.Itens.Select(i => i.IdLote));

                // The search keeps the matching lots, 4 and 3, in the current descending order; an
                // empty search restores all five.
                vm.TextToSearch = "fosfato";
                Assert.Equal(new[] { 4, 3 }, vm.Itens.Select(i => i.IdLote));
                vm.TextToSearch = "";
                Assert.Equal(5, vm.Itens.Count);
            }
        }

        [Fact]
        public void ConsumoDeUmLoteComTotal()
        {
            using (var a = new Ambiente())
            {
                var vm = new ConsumoDeLoteDeIngredientesViewModel(1, "Farelo de soja", "FS-2611-01");

                Assert.Equal(4, vm.ItensVM.Count);
                // The last row is the total and has no batch number.
                Assert.Equal(new int?[] { 1, 2, 1, null }, vm.ItensVM.Select(i => i.NumeroDaBatelada));
                Assert.Equal("Ração de crescimento para frangos", vm.ItensVM[2].NomeDoProduto);
                Assert.NotNull(vm.ItensVM[0].NomeDaGranja);
                var total = Assert.IsType<ConsumoDeLoteDeIngredientesViewModel.SumarioVM>(vm.ItensVM[3]);
                Assert.Equal(8000m, total.QuantidadeProduzida);
                // The total used, 2526.316, matches the 3000 received minus the 473.684 left in
                // the lot report.
                Assert.Equal(2526.316m, total.QuantidadeDeIngredienteUtilizada);
                // Filter descriptions are keyed by their label text.
                Assert.Equal("FS-2611-01", vm.DescricoesDosFiltros["Lote: "]);
            }
        }

        private class EdicaoDeGrade : Interfaces.IGradesDeSensibilidadeUserControl
        {
            public Func<GradeDeSensibilidadeViewModel, bool> Edita = editor => false;
            public GradeDeSensibilidadeViewModel Editor;

            public bool EditaGrade(GradeDeSensibilidadeDTO grade, bool isModoConsulta)
            {
                Editor = new GradeDeSensibilidadeViewModel(grade, isModoConsulta);
                return Edita(Editor);
            }
        }

        /// <summary>
        /// Finds the rule for changing from one category to the next; rules are directional, so
        /// swapping the names finds a different rule.
        /// </summary>
        private static GradeDeSensibilidadeViewModel.SensibilidadeVM regra(GradeDeSensibilidadeViewModel editor, string anterior, string seguinte) =>
            editor.Sensibilidades.Single(x => x.NomeDaCategoriaAnterior == anterior && x.NomeDaCategoriaSeguinte == seguinte);

        /// <summary>
        /// Adds version 2 with id 7 straight into the server data, to be picked up by the next
        /// Atualiza.
        /// </summary>
        private static void novaVersao(Ambiente a, string usuario) => a.Servidor.Dados.GradesDeSensibilidade.Add(new GradeDeSensibilidadeDTO
        {
            Id = 7, NumeroDaVersao = 2, DataEHoraDeCriacao = new DateTime(2026, 11, 2, 8, 0, 0), NomeDoUsuarioCriador = usuario
        });

        [Fact]
        public void GradesDeSensibilidadeListaEAtualiza()
        {
            using (var a = new Ambiente())
            {
                var vm = new GradesDeSensibilidadeViewModel(new EdicaoDeGrade());
                vm.Atualiza();
                Assert.Equal(new[] { 1 }, vm.GradesVM.Select(g => g.NumeroDaVersao));
                // The seeded data holds one version, created by Administrador.
                Assert.Equal("Administrador", vm.GradesVM[0].NomeDoUsuarioCriador);

                novaVersao(a, "Operador");
                vm.Atualiza();
                Assert.Equal(new[] { 1, 2 }, vm.GradesVM.Select(g => g.NumeroDaVersao));
            }
        }

        [Fact]
        public void GradesDeSensibilidadeIncluiUmaVersaoComAsRegrasVigentes()
        {
            using (var a = new Ambiente())
            {
                var edicao = new EdicaoDeGrade();
                var vm = new GradesDeSensibilidadeViewModel(edicao);
                vm.Atualiza();
                // The editor starts from the current rules, all twenty, in edit mode with Salvar
                // and Cancelar shown; the test turns on one rule and saves.
                edicao.Edita = editor =>
                {
                    Assert.Equal(20, editor.Sensibilidades.Count);
                    Assert.True(regra(editor, "Medicada", "Inicial").IsExigeLimpezaDeLinha);
                    Assert.True(editor.IsBotaoSalvarVisivel && editor.IsBotaoCancelarVisivel && !editor.IsBotaoFecharVisivel);
                    regra(editor, "Inicial", "Medicada").IsExigeLimpezaDeLinha = true;
                    return editor.Salva();
                };

                vm.IncluiGrade();

                // Saving creates version 2, recorded under the user of this Ambiente.
                Assert.Equal(new[] { 1, 2 }, vm.GradesVM.Select(g => g.NumeroDaVersao));
                Assert.Equal("Administrador", vm.GradesVM[1].NomeDoUsuarioCriador);
                // The current grid is read straight from the server, so the check does not depend
                // on the view model's list.
                var vigente = WebserviceClients.Rest.RestClient.Get<GradeDeSensibilidadeDTO>("RacoesAPI/GradesDeSensibilidade/GradeVigente");
                Assert.Equal(vm.GradesVM[1].Id, vigente.Id);
                Assert.True(vigente.Sensibilidades.Single(x => x.CategoriaAnterior.Nome == "Inicial" && x.CategoriaSeguinte.Nome == "Medicada").IsExigeLimpezaDeLinha);
            }
        }

        [Fact]
        public void GradesDeSensibilidadeRecusaIncluirSemPermissao()
        {
            // This Ambiente logs in as a user without permission to include, so the editor is
            // never built and the list stays at one version.
            using (var a = new Ambiente("operador"))
            {
                var edicao = new EdicaoDeGrade();
                var vm = new GradesDeSensibilidadeViewModel(edicao);
                vm.Atualiza();

                Dialogos.Com(vm.IncluiGrade, Dialogos.Mensagem("Sem permissão!"));

                Assert.Null(edicao.Editor);
                Assert.Single(vm.GradesVM);
            }
        }

        [Fact]
        public void GradesDeSensibilidadeConsultaASelecionada()
        {
            using (var a = new Ambiente())
            {
                var edicao = new EdicaoDeGrade();
                var vm = new GradesDeSensibilidadeViewModel(edicao);
                vm.Atualiza();
                // Consulting with nothing selected only shows a message.
                Dialogos.Com(vm.ConsultaGrade, Dialogos.Mensagem("Nenhuma grade selecionada!"));

                vm.GradeSelecionada = vm.GradesVM[0];
                vm.ConsultaGrade();

                // The editor opens read-only: only Fechar is shown.
                Assert.True(edicao.Editor.IsModoConsulta && edicao.Editor.IsBotaoFecharVisivel && !edicao.Editor.IsBotaoSalvarVisivel);
                Assert.Equal(1, edicao.Editor.NumeroDaVersao);
                Assert.True(regra(edicao.Editor, "Postura", "Inicial").IsExigeLimpezaDeLinha);
                Assert.False(regra(edicao.Editor, "Inicial", "Postura").IsExigeLimpezaDeLinha);
            }
        }

        [Fact]
        public void GradesDeSensibilidadeLocalizaEOrdena()
        {
            using (var a = new Ambiente())
            {
                novaVersao(a, "Operador");
                var vm = new GradesDeSensibilidadeViewModel(new EdicaoDeGrade());
                vm.Atualiza();

                // Two clicks on the same column sort it descending, so version 2 comes first.
                vm.Ordena("NumeroDaVersao");
                vm.Ordena("NumeroDaVersao");
                Assert.Equal(new[] { 2, 1 }, vm.GradesVM.Select(g => g.NumeroDaVersao));
                // The search ignores case: "operador" matches the creator Operador of version 2,
                // whose id is 7.
                vm.TextToSearch = "operador";
                Assert.Equal(new[] { 7 }, vm.GradesVM.Select(g => g.Id));
            }
        }
    }
}
