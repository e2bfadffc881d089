/*
 * Lists feed formulas fetched from a REST endpoint and handles their whole lifecycle from this
 * grid: create, edit, create a new version, activate, inactivate, delete, view and export.
 * view_Load runs inicializa and then carregaDados. carregaDados asks the server for the formulas
 * matching the two checkboxes, wraps the result in a FilterManager and binds its FilteredData to
 * the grid. After a server call succeeds, each action handler updates the bound FormulaDTO rows in
 * place instead of reloading. The Filtrar menu items and the filterManager options share the DTO
 * property names stored in each item's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WebserviceClients.Rest;
using Facilities.classes;
using DataTransfer.DTO;
using ValdaRio.Views;
using GRBase.selecao;
using Domain.selectable;
using Domain.service;
using Presentation.Infra.Context;
using ExcelUtility;
using Facilities.Caches;
using GRBase.generico;
using FormulaDTO = DataTransfer.DTO.FormulasDeRacoesDTO.FormulaDTO;

namespace ValdaRio
{
    public partial class FFormulasDeRacoes : GenericFormChild
    {
        /// <summary>
        /// Holds both the complete list from the last load (OriginalData) and the filtered view
        /// bound to the grid (FilteredData). It is assigned only in carregaDados, which replaces it
        /// with a new instance on every load.
        /// </summary>
        private Facilities.classes.FilterManager<FormulaDTO> filterManager;

        /// <summary>
        /// Only builds the controls; event wiring and data loading wait for the Load event.
        /// </summary>
        public
        FFormulasDeRacoes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once from view_Load. The designer sets ckAtivas.Checked before these CheckedChanged
        /// handlers exist, so wiring them here keeps that initial state from triggering a load of
        /// its own.
        /// </summary>
        private void inicializa()
        {

            var list = new List<CacheBase>
            {
                Cache.UnidadeDeMedidaCache,
                Cache.GrupoDeEstoqueCache,
                Cache.ItemDeEstoqueCache
            };
            // The same three caches are refreshed again by btAtualizar_Click before it reloads.
            Cache.Atualiza(list);



            ckAtivas.CheckedChanged += ckAtivas_CheckedChanged;
            ckInativas.CheckedChanged += ckInativas_CheckedChanged;

            // Adds one Filtrar menu item per grid column, seven in all. Its Tag holds the DTO
            // property name, which btFiltrar_DropDownOpening and btFiltrar_DropDownItemClicked
            // pass to filterManager.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                ToolStripItem item = btFiltrar.DropDownItems.Add(column.HeaderText);
                item.Tag = column.DataPropertyName;
            }
        }

        /// <summary>
        /// Called on load, on refresh and on every checkbox toggle. If the request throws, the
        /// message is shown and filterManager and the grid keep whatever they held before.
        /// </summary>
        private void carregaDados()
        {
            try
            {

                showWaitCursor();

                // The checkbox states go to the server as arguments in this order: ativas first,
                // then inativas.
                FormulasDeRacoesDTO response = RestClient.Get<FormulasDeRacoesDTO>("RacoesAPI/FormulasDeRacoes", ckAtivas.Checked, ckInativas.Checked);

                this.filterManager = new FilterManager<FormulaDTO>(response.Formulas);

                // Replaces the designer's BindingSource as the grid's data source with the filter
                // manager's list.
                grid.DataSource = this.filterManager.FilteredData;

                SortGrid<FormulaDTO>(grid, 0);

            }
            catch (Exception err)
            {
                showMessage(err.Message);
            }
            finally
            {
                showDefaultCursor();
            }
        }



        private bool isFormulaEditavel(FormulaDTO formula)
        {
            // Only a draft formula can be edited: one that has never been activated or
            // inactivated. mnExcluir_Click applies the same rule.
            return (!formula.DataDaAtivacao.HasValue && !formula.DataDaInativacao.HasValue);
        }

        /// <summary>
        /// Copies a full formula onto the summary object behind a grid row. NomeDoUsuario takes the
        /// logged-in user's name, not the formula's, so the row shows whoever just saved it.
        /// </summary>
        private void adapta(FormulaDeRacaoDTO formula, FormulaDTO item)
        {
            item.DataDaAtivacao = formula.DataDaAtivacao;
            item.DataDaImplantacao = formula.DataDaImplantacao;
            item.DataDaInativacao = formula.DataDaInativacao;
            item.Id = formula.Id;
            item.IdProduto = formula.IdProduto;
            item.NomeDoProduto = formula.NomeDoProduto;
            item.NomeDoUsuario = Login.Usuario.Nome;
            item.PercentagemMilhoSeco = formula.PercentagemMilhoSeco;
            item.PercentagemMilhoUmido = formula.PercentagemMilhoUmido;
            item.Versao = formula.Versao;
        }

        #region events

        /// <summary>
        /// inicializa must come first, so the cache refresh, the filter menu and the checkbox
        /// handlers are in place before data arrives.
        /// </summary>
        private void view_Load(object sender, EventArgs e)
        {
            inicializa();
            carregaDados();
        }

        private void view_Shown(object sender, EventArgs e)
        {
            SortGrid<FormulaDTO>(grid, 0);
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it even while the grid has focus. F6,
        /// F7 and Delete are not handled here; they fire through the menu items' ShortcutKeys.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    // The KeyEventArgs is passed along as plain EventArgs; the button handlers
                    // ignore their arguments.
                    btIncluir_Click(btIncluir, e);
                    break;
                case Keys.F2:
                    btEditar_Click(btEditar, e);
                    break;
                case Keys.F5:
                    btAtualizar_Click(btAtualizar, null);
                    break;
                case Keys.Escape:
                    Close();
                    break;



            }
        }

        private void mnExportarPdf_Click(object sender, EventArgs e)
        {
            exportToPdf(grid, this.Text, null, Context.NomeDoAplicativo, true);
        }

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            XlsViewer.View(this.grid, Context.NomeDoAplicativo, this.Text);
        }

        /// <summary>
        /// Builds a fresh draft at version 1, dated today and owned by the logged-in user, then
        /// lets the dialog fill it in. No REST call is made in this handler; on OK the dialog's
        /// object is read back and appended as a new row.
        /// </summary>
        private void btIncluir_Click(object sender, EventArgs e)
        {
            try
            {
                FormulaDeRacaoDTO formula = new FormulaDeRacaoDTO
                {
                    DataDaImplantacao = DateTime.Today,
                    IdUsuario = Login.Usuario.Id,
                    NomeDoUsuario = Login.Usuario.Nome,
                    Versao = 1,
                    Itens = new List<FormulaDeRacaoDTO.Item>()
                };

                Form f = new FormulaDeRacaoView(formula, false);
                f.ShowDialog();

                // Any result other than OK, including closing the dialog, discards the draft.
                if (f.DialogResult != DialogResult.OK)
                {
                    return;
                }
                FormulaDTO item = new FormulaDTO();
                adapta(formula, item);
                // Inserting at the current row count places the new item after every visible row.
                this.filterManager.Insert(this.grid.Rows.Count, item);

                SelectRow(grid, item);

            }
            catch (Exception err)
            {
                showMessage(err);
            }
        }

        /// <summary>
        /// Grid rows carry only summary fields, so the full formula with its items is fetched
        /// before editing. Only drafts pass isFormulaEditavel; on OK the fetched object is copied
        /// back onto the same row object.
        /// </summary>
        private void btEditar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grid.SelectedRows.Count == 0)
                {
                    return;
                }

                var rowIndex = this.grid.SelectedRows[0].Index;

                FormulaDTO formula = grid.Rows[rowIndex].DataBoundItem as FormulaDTO;

                if (!isFormulaEditavel(formula))
                {
                    showMessage("Não é permitido alterar fórmulas já ativadas/desativadas!");
                    return;
                }

                showWaitCursor();

                FormulaDeRacaoDTO editada = RestClient.Get<FormulaDeRacaoDTO>("RacoesAPI/FormulasDeRacoes/Formula", formula.Id);

                // The wait cursor is cleared before the modal dialog opens; the finally block
                // clears it again for the error and early-return paths.
                showDefaultCursor();

                // A null response is turned into an exception so the catch block shows it.
                if (editada == null)
                {
                    throw new Exception("Fórmula não encontrada!");
                }

                Form f = new FormulaDeRacaoView(editada, false);
                f.ShowDialog();

                if (f.DialogResult != DialogResult.OK)
                {
                    return;
                }

                adapta(editada, formula);

                SelectRow(grid, editada);

            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Opens the dialog with its second argument set to true and applies no state rule, so it
        /// works for any formula. grid_CellDoubleClick routes non-draft formulas here.
        /// </summary>
        private void mnConsultar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grid.SelectedRows.Count == 0)
                {
                    return;
                }

                FormulaDTO formula = this.grid.SelectedRows[0].DataBoundItem as FormulaDTO;

                showWaitCursor();

                FormulaDeRacaoDTO consultada = RestClient.Get<FormulaDeRacaoDTO>("RacoesAPI/FormulasDeRacoes/Formula", formula.Id);

                if (consultada == null)
                {
                    throw new Exception("Fórmula não encontrada!");
                }

                Form f = new FormulaDeRacaoView(consultada, true);
                f.ShowDialog();

            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Deletion is limited to drafts, the same rule isFormulaEditavel applies.
        /// </summary>
        private void mnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grid.SelectedRows.Count == 0)
                {
                    return;
                }

                var rowIndex = this.grid.SelectedRows[0].Index;

                FormulaDTO formula = grid.Rows[rowIndex].DataBoundItem as FormulaDTO;

                if (formula.DataDaAtivacao.HasValue || formula.DataDaInativacao.HasValue)
                {
                    showMessage("Não é permitido excluir fórmulas já ativadas/desativadas!");
                    return;
                }

                if (!Confirma("Confirma exclusão?"))
                {
                    return;
                }

                showWaitCursor();

                // The row is removed locally only after the Post returns. If the call throws, the
                // row stays and the error is shown.
                RestClient.Post("RacoesAPI/FormulasDeRacoes/ExcluiFormula", formula.Id);

                showDefaultCursor();

                filterManager.Remove(formula);

                // After a removal, the last remaining filtered row is selected; if the list is now
                // empty, nothing is selected.
                if (filterManager.FilteredData.Count > 0)
                {
                    SelectRow(grid, filterManager.FilteredData[filterManager.FilteredData.Count - 1]);
                }


            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Builds a new draft from the selected formula whatever its state: same product, corn
        /// percentages and ingredient items, dated today, owned by the current user, with no
        /// activation or inactivation date. Versao is not set here, so the row gets whatever the
        /// dialog leaves in editada.
        /// </summary>
        private void btNovaVersao_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grid.SelectedRows.Count == 0)
                {
                    return;
                }

                var rowIndex = this.grid.SelectedRows[0].Index;



                FormulaDTO item = grid.Rows[rowIndex].DataBoundItem as FormulaDTO;


                showWaitCursor();

                FormulaDeRacaoDTO formula = RestClient.Get<FormulaDeRacaoDTO>("RacoesAPI/FormulasDeRacoes/Formula", item.Id);

                showDefaultCursor();

                FormulaDeRacaoDTO editada = new FormulaDeRacaoDTO
                {
                    DataDaInativacao = null,
                    DataDaAtivacao = null,
                    DataDaImplantacao = DateTime.Today,
                    IdProduto = formula.IdProduto,
                    IdUsuario = Login.Usuario.Id,
                    NomeDoProduto = formula.NomeDoProduto,
                    NomeDoUsuario = Login.Usuario.Nome,
                    PercentagemMilhoSeco = formula.PercentagemMilhoSeco,
                    PercentagemMilhoUmido = formula.PercentagemMilhoUmido,
                    Itens = new List<FormulaDeRacaoDTO.Item>()
                };

                // Each item is rebuilt as a new object holding only these six fields; any other
                // Item fields are not carried into the new version.
                foreach (FormulaDeRacaoDTO.Item i in formula.Itens)
                {
                    var n = new FormulaDeRacaoDTO.Item
                    {
                        CustoUnitario = i.CustoUnitario,
                        CustoDoIngrediente = i.CustoDoIngrediente,
                        IdProduto = i.IdProduto,
                        NomeDoProduto = i.NomeDoProduto,
                        Quantidade = i.Quantidade,
                        Tolerancia = i.Tolerancia
                    };
                    editada.Itens.Add(n);
                }


                Form f = new FormulaDeRacaoView(editada, false);



                f.ShowDialog();

                if (f.DialogResult != DialogResult.OK)
                {
                    return;
                }

                // The new version is a new row, as Incluir adds one; the source row stays.
                FormulaDTO nova = new FormulaDTO();
                adapta(editada, nova);
                this.filterManager.Insert(this.grid.Rows.Count, nova);


                SelectRow(grid, nova);

            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Activates a formula only if it has never been activated or inactivated. After the server
        /// accepts, the row is dated today and any other active formula of the same product is
        /// shown as inactivated today. Example: if formula 5 of product 10 is active and formula 7
        /// is activated, formula 5 gets today's DataDaInativacao.
        /// </summary>
        private void btAtivar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grid.SelectedRows.Count == 0)
                {
                    return;
                }

                var rowIndex = this.grid.SelectedRows[0].Index;

                FormulaDTO item = grid.Rows[rowIndex].DataBoundItem as FormulaDTO;

                if (item.DataDaInativacao.HasValue)
                {
                    showMessage("Esta função permite ativar apenas fórmulas novas. Fórmulas já desativas não podem ser reativadas!", MessageBoxIcon.Information);
                    return;
                }

                if (item.DataDaAtivacao.HasValue)
                {
                    showMessage("A fórmula já está ativa!");
                    return;
                }

                if (!Confirma("Confirma ativação?"))
                {
                    return;
                }

                showWaitCursor();

                RestClient.Post("RacoesAPI/FormulasDeRacoes/AtivaFormula", item.Id);

                item.DataDaAtivacao = DateTime.Today;

                showDefaultCursor();

                // Searches OriginalData rather than FilteredData, so rows hidden by a filter are
                // updated too.
                List<FormulaDTO> itensAtivos = filterManager.OriginalData.Where(f => f.IdProduto == item.IdProduto && f.DataDaAtivacao.HasValue && !f.DataDaInativacao.HasValue && f.Id != item.Id).ToList();

                foreach (FormulaDTO f in itensAtivos)
                {
                    f.DataDaInativacao = DateTime.Today;
                }

                // The rows were changed in place, so the binding list is told to refresh the grid.
                filterManager.FilteredData.ResetBindings();

            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Inactivates a formula only if it is active and not already inactive. The date is set
        /// locally after the server call, and the object is written back at the same index to
        /// refresh its row.
        /// </summary>
        private void btInativar_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.grid.SelectedRows.Count == 0)
                {
                    return;
                }

                var rowIndex = this.grid.SelectedRows[0].Index;

                FormulaDTO item = this.grid.Rows[rowIndex].DataBoundItem as FormulaDTO;

                if (!item.DataDaAtivacao.HasValue)
                {
                    showMessage("A fórmula ainda não foi ativada!");
                    return;
                }

                if (item.DataDaInativacao.HasValue)
                {
                    showMessage("A fórmula já está inativa!");
                    return;
                }

                if (!Confirma("Confirma inativação?"))
                {
                    return;
                }

                showWaitCursor();

                RestClient.Post("RacoesAPI/FormulasDeRacoes/InativaFormula", item.Id);

                item.DataDaInativacao = DateTime.Today;

                // rowIndex comes from the grid, so it is used as a position in FilteredData, the
                // list the grid is bound to.
                this.filterManager.SetItem(rowIndex, item);

            }
            catch (Exception err)
            {
                showMessage(err);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Also reached through F5 from view_KeyDown.
        /// </summary>
        private void btAtualizar_Click(object sender, EventArgs e)
        {

            var list = new List<CacheBase>
            {
                Cache.UnidadeDeMedidaCache,
                Cache.GrupoDeEstoqueCache,
                Cache.ItemDeEstoqueCache
            };
            Cache.Atualiza(list);

            carregaDados();
        }

        /// <summary>
        /// Sorts by the clicked column's DTO property name rather than its header text.
        /// </summary>
        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SortGrid<FormulaDTO>(grid, grid.Columns[e.ColumnIndex].DataPropertyName, 0);
        }

        #endregion

        /// <summary>
        /// Uses the selected row rather than the clicked cell. Drafts open in the editor; any other
        /// formula opens read-only through mnConsultar_Click.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.grid.SelectedRows.Count == 0)
            {
                return;
            }

            var rowIndex = this.grid.SelectedRows[0].Index;

            FormulaDTO formula = grid.Rows[rowIndex].DataBoundItem as FormulaDTO;

            if (isFormulaEditavel(formula))
            {
                btEditar_Click(btEditar, null);
                return;
            }

            mnConsultar_Click(mnConsultar, null);
        }




        /// <summary>
        /// Each column's menu item shows the first imageList image (keyed filter.png) while its
        /// column has a filter, and no image otherwise.
        /// </summary>
        private void btFiltrar_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem menu in btFiltrar.DropDownItems)
            {
                menu.Image = filterManager.IsFiltered(menu.Tag as string) ? imageList.Images[0] : null;
            }
        }

        /// <summary>
        /// The user edits a clone of the column's options. Only on OK is the clone copied back into
        /// the list held by filterManager, so Cancel leaves the filter unchanged. The filters are
        /// then reapplied and the grid rebound.
        /// </summary>
        private void btFiltrar_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SelectableList list = filterManager.GetOptions(e.ClickedItem.Tag as string);

            SelectableList toSelection = CloneObject<SelectableList>.Clone(list);

            Form f = new FSelecionaOpcoes(toSelection);

            f.ShowDialog();

            if (f.DialogResult != DialogResult.OK)
                return;

            CloneObject<SelectableList>.Clone(toSelection, ref list);

            this.filterManager.ApplyFilters();

            grid.DataSource = this.filterManager.FilteredData;

            SortGrid<FormulaDTO>(grid, 0);

        }

        /// <summary>
        /// Whether active formulas are included is a request argument, so each toggle reloads from
        /// the server.
        /// </summary>
        private void ckAtivas_CheckedChanged(object sender, EventArgs e)
        {
            carregaDados();
        }

        /// <summary>
        /// Same as ckAtivas: toggling inativas changes the request, so the data is fetched again.
        /// </summary>
        private void ckInativas_CheckedChanged(object sender, EventArgs e)
        {
            carregaDados();
        }
    }
}
