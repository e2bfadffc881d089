/*
 * Keeps two filters: filtro, edited through the view and shown in its captions, and
 * filtroAplicado, the one the list actually uses. Every filter edit goes through alteraFiltro,
 * which shows the apply and cancel buttons. AplicaFiltro copies the edited filter to the applied
 * one and reloads, and CancelaFiltro copies the applied one back. Atualiza asks the server only
 * for the applied period; carregaItens then narrows the rows locally by supplier, grade and search
 * text, and appends the totals row. Inclusion, change and deletion go through the view or the
 * server and reload the list once saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using GRBase.viewModel;
using Infra.Type;
using ValdaRio.Interfaces;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of the corn quality analysis list: the analyses of the period filter, narrowed by
    /// the supplier and grade filters and by the search text, with a totals row last. Filter edits
    /// stay pending until applied or cancelled.
    /// </summary>
    public class AnalisesDeMilhoViewModel : VmBase
    {
        /// <summary>
        /// A grade with Id i + 1 has the caption at index i, so "Tipo 1" is Id 1 and "Fora de tipo"
        /// is Id 4. Analysis Tipo values are mapped back to these captions the same way.
        /// </summary>
        private static readonly string[] tipos = { "Tipo 1", "Tipo 2", "Tipo 3", "Fora de tipo" };

        private readonly IAnalisesDeMilhoView view;
        /// <summary>
        /// The raw server result for the applied period. It starts empty, so carregaItens can run
        /// before the first load.
        /// </summary>
        private List<AnaliseDeMilhoDTO> analises = new List<AnaliseDeMilhoDTO>();
        private string textoParaBusca;
        private Filtro filtro = new Filtro();
        /// <summary>
        /// Always a separate copy made by Copia, so editing filtro never changes what the list
        /// shows until AplicaFiltro.
        /// </summary>
        private Filtro filtroAplicado;
        private bool isBotoesDoFiltroVisiveis;

        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();

        /// <summary>
        /// Each permission is asked of Login on every read and is not cached.
        /// </summary>
        public bool IsInclusaoPermitida => Login.PodeAcessar(1200);
        public bool IsAlteracaoPermitida => Login.PodeAcessar(1201);
        public bool IsExclusaoPermitida => Login.PodeAcessar(1202);

        /// <summary>
        /// Shows the edited filter, not the applied one, so the caption changes as soon as a period
        /// is chosen.
        /// </summary>
        public string Periodo => $"De {filtro.Periodo.DataInicial:dd/MM/yyyy} a {filtro.Periodo.DataFinal:dd/MM/yyyy}";
        /// <summary>
        /// Joins the captions of the ticked suppliers only, giving an empty string when none is
        /// ticked.
        /// </summary>
        public string NomesDosFornecedores => string.Join(", ", filtro.Fornecedores.Where(f => f.IsSelected).Select(f => f.Caption));
        public string NomesDosTipos => string.Join(", ", filtro.Tipos.Where(t => t.IsSelected).Select(t => t.Caption));

        public bool IsBotoesDoFiltroVisiveis
        {
            get => isBotoesDoFiltroVisiveis;
            private set
            {
                isBotoesDoFiltroVisiveis = value;
                notify(nameof(IsBotoesDoFiltroVisiveis));
            }
        }

        public bool IsFiltrarPeriodo
        {
            get => filtro.IsFiltrarPeriodo;
            // Changes only the edited filter and shows the apply and cancel buttons; the rows stay
            // as they are until AplicaFiltro.
            set => alteraFiltro(() => filtro.IsFiltrarPeriodo = value);
        }

        public bool IsFiltrarFornecedores
        {
            get => filtro.IsFiltrarFornecedores;
            set => alteraFiltro(() => filtro.IsFiltrarFornecedores = value);
        }

        public bool IsFiltrarTipos
        {
            get => filtro.IsFiltrarTipos;
            set => alteraFiltro(() => filtro.IsFiltrarTipos = value);
        }

        /// <summary>
        /// Setting the text runs the search.
        /// </summary>
        public string TextoParaBusca
        {
            get => textoParaBusca;
            set
            {
                // Setting the same text again does nothing. A new text re-filters the analyses
                // already loaded, with no server call.
                if (string.Equals(textoParaBusca, value, StringComparison.Ordinal))
                    return;
                textoParaBusca = value;
                carregaItens();
            }
        }

        public AnalisesDeMilhoViewModel(IAnalisesDeMilhoView view)
        {
            this.view = view;
            // The list starts with the analyses of the last 30 days; the view never asks for it.
            filtro.Periodo = new BasicPeriodoDTO { DataInicial = DateTime.Today.AddDays(-30), DataFinal = DateTime.Today };
            // The period filter starts on, so the first load is limited to the last 30 days.
            filtro.IsFiltrarPeriodo = true;
            // Both filters start equal, so the apply and cancel buttons stay hidden until the
            // first edit.
            filtroAplicado = filtro.Copia();
            Atualiza();
        }

        /// <summary>
        /// Reloads the analyses of the applied period from the server.
        /// </summary>
        public void Atualiza()
        {
            try
            {
                view.showWaitCursor();
                // With the period filter off, the range runs from DateTime.MinValue to the last
                // day of DateTime.MaxValue, so every analysis is asked for.
                var periodo = filtroAplicado.IsFiltrarPeriodo ? filtroAplicado.Periodo : new BasicPeriodoDTO { DataInicial = DateTime.MinValue, DataFinal = DateTime.MaxValue.Date };
                // If the call throws, analises keeps its previous rows and the list is not
                // rebuilt; the error goes to the view.
                analises = RestClient.Get<List<AnaliseDeMilhoDTO>>("RacoesAPI/AnalisesDeMilho", periodo.DataInicial, periodo.DataFinal);
                carregaItens();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void AplicaFiltro()
        {
            // The copy must happen before Atualiza, because both Atualiza and carregaItens read
            // filtroAplicado.
            filtroAplicado = filtro.Copia();
            IsBotoesDoFiltroVisiveis = false;
            Atualiza();
        }

        /// <summary>
        /// Goes back to the filter last applied.
        /// </summary>
        public void CancelaFiltro()
        {
            // Copied again rather than shared, so later edits cannot reach the applied filter;
            // notifyFiltro then refreshes the captions and ticks to match.
            filtro = filtroAplicado.Copia();
            IsBotoesDoFiltroVisiveis = false;
            notifyFiltro();
        }

        public void SelecionaPeriodo()
        {
            try
            {
                // The view edits a separate period object, so a cancelled edit leaves the filter
                // untouched.
                var periodo = new BasicPeriodoDTO { DataInicial = filtro.Periodo.DataInicial, DataFinal = filtro.Periodo.DataFinal };
                if (!view.EditaPeriodo(periodo, 366))
                    return;
                alteraFiltro(() =>
                {
                    filtro.Periodo = periodo;
                    // Choosing a period always turns the period filter on.
                    filtro.IsFiltrarPeriodo = true;
                });
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void SelecionaFornecedores()
        {
            try
            {
                var opcoes = new SelectableList();
                // The options list the active suppliers by name, ticked where the edited filter
                // already had them. A supplier no longer active drops out of the filter when these
                // options replace it.
                foreach (var f in Cache.ClienteFornecedorCache.FornecedoresAtivos.OrderBy(f => f.Nome))
                    opcoes.Add(new SelectableItem { Id = f.Id, Caption = f.Nome, IsSelected = filtro.Fornecedores.Any(s => s.Id == f.Id && s.IsSelected) });
                if (!view.SelecionaOpcoesDeAutoFiltro(opcoes))
                    return;
                alteraFiltro(() =>
                {
                    filtro.Fornecedores = opcoes;
                    // Unticking every supplier turns the supplier filter off instead of filtering
                    // down to no rows; the grade filter below works the same way.
                    filtro.IsFiltrarFornecedores = opcoes.Any(o => o.IsSelected);
                });
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void SelecionaTipos()
        {
            try
            {
                var opcoes = new SelectableList();
                for (var i = 0; i < tipos.Length; i++)
                    opcoes.Add(new SelectableItem { Id = i + 1, Caption = tipos[i], IsSelected = filtro.Tipos.Any(t => t.Id == i + 1 && t.IsSelected) });
                if (!view.SelecionaOpcoesDeAutoFiltro(opcoes))
                    return;
                alteraFiltro(() =>
                {
                    filtro.Tipos = opcoes;
                    filtro.IsFiltrarTipos = opcoes.Any(o => o.IsSelected);
                });
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void IncluiAnalise()
        {
            try
            {
                if (!IsInclusaoPermitida)
                    return;
                var agora = DateTime.Now;
                // The company of the last analysis saved by the user comes first.
                var idEmpresa = int.TryParse(Login.GetPreferencia("AnalisesDeMilhoIdEmpresa", "0"), out var id) ? id : 0;
                var analise = new AnaliseDeMilhoDTO
                {
                    DataEHora = new DateTime(agora.Year, agora.Month, agora.Day, agora.Hour, agora.Minute, 0),
                    IdEmpresa = idEmpresa,
                    NomeDaEmpresa = Cache.EmpresaCache.Consulta(idEmpresa)?.Nome
                };
                // The list is reloaded only when the view reports that the analysis was saved.
                if (view.EditaAnalise(analise, false))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void AlteraAnalise(List<int> indices)
        {
            try
            {
                // Only the first selected index counts; the totals row or an out-of-range index
                // gives null, and the method then does nothing.
                var item = selecionado(indices);
                if (item == null || !IsAlteracaoPermitida)
                    return;
                // A fresh copy of the analysis is fetched from the server instead of editing the
                // row's own DTO; a missing analysis throws, and the message is shown.
                if (view.EditaAnalise(consulta(item), false))
                    Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void ConsultaAnalise(List<int> indices)
        {
            try
            {
                var item = selecionado(indices);
                if (item != null)
                    view.EditaAnalise(consulta(item), true);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void ExcluiAnalises(List<int> indices)
        {
            try
            {
                if (!IsExclusaoPermitida)
                    return;
                // Indices outside the list and the totals row are dropped before counting, so the
                // confirmation shows only real analyses.
                var itens = indices.Where(i => i >= 0 && i < Itens.Count).Select(i => Itens[i]).Where(i => !(i is SumarioVM)).ToList();
                if (itens.Count == 0 || !view.Confirma($"Confirma a exclusão de {itens.Count} análise(s)?"))
                    return;
                view.showWaitCursor();
                foreach (var item in itens)
                    RestClient.Post("RacoesAPI/AnalisesDeMilho/Exclui", item.Analise.Id);
                Atualiza();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Sorts by the property, the totals row staying last; the same property again reverses it.
        /// </summary>
        public void Ordena(string nomeDaPropriedade)
        {
            Itens.Sort(nomeDaPropriedade, System.ComponentModel.ListSortDirection.Ascending, 1);
        }

        private void alteraFiltro(Action altera)
        {
            // The change comes first, so the captions notified afterwards already show the new
            // values.
            altera();
            IsBotoesDoFiltroVisiveis = true;
            notifyFiltro();
        }

        /// <summary>
        /// All six filter properties are notified together, whichever one changed.
        /// </summary>
        private void notifyFiltro() =>
            notify(nameof(Periodo), nameof(NomesDosFornecedores), nameof(NomesDosTipos), nameof(IsFiltrarPeriodo), nameof(IsFiltrarFornecedores), nameof(IsFiltrarTipos));

        // The rows the applied supplier and grade filters and the search text leave, then the totals.
        private void carregaItens()
        {
            // Reads the applied filter, not the one being edited, so pending edits do not change
            // the rows.
            var fornecedores = filtroAplicado.Fornecedores.Where(f => f.IsSelected).Select(f => (int?)f.Id).ToList();
            var tiposEscolhidos = filtroAplicado.Tipos.Where(t => t.IsSelected).Select(t => t.Id).ToList();
            // The query is deferred and only runs at the ToList in Replace.
            var linhas = analises
                .Where(a => !filtroAplicado.IsFiltrarFornecedores || fornecedores.Contains(a.IdFornecedor))
                .Where(a => !filtroAplicado.IsFiltrarTipos || tiposEscolhidos.Contains(a.Tipo))
                .OrderBy(a => a.DataEHora)
                .Select(a => new ItemVM(a));
            // List events are off while the list is rebuilt, so the grid gets a single reset at
            // the end instead of one per change.
            Itens.RaiseListChangedEvents = false;
            Itens.Replace(linhas.ToList());
            if (!string.IsNullOrEmpty(textoParaBusca))
                Itens.Search(textoParaBusca);
            // The totals row gets its own list of the rows at this moment, and the totals row
            // itself is not part of that list.
            Itens.AddItem(new SumarioVM(Itens.ToList()));
            Itens.RaiseListChangedEvents = true;
            Itens.ResetBindings();
        }

        private ItemVM selecionado(List<int> indices)
        {
            // ElementAtOrDefault gives null for an index past the end instead of throwing.
            var item = indices.Count == 0 ? null : Itens.ElementAtOrDefault(indices[0]);
            // The totals row is never returned, so it cannot be changed or viewed as an analysis.
            return item is SumarioVM ? null : item;
        }

        private static AnaliseDeMilhoDTO consulta(ItemVM item) =>
            RestClient.Get<AnaliseDeMilhoDTO>("RacoesAPI/AnalisesDeMilho/Analise", item.Analise.Id) ?? throw new Exception("Análise não encontrada!");

        // The edited or the applied state of the three filters.
        private class Filtro
        {
            public BasicPeriodoDTO Periodo { get; set; }
            public bool IsFiltrarPeriodo { get; set; }
            public SelectableList Fornecedores { get; set; } = new SelectableList();
            public bool IsFiltrarFornecedores { get; set; }
            public SelectableList Tipos { get; set; } = new SelectableList();
            public bool IsFiltrarTipos { get; set; }

            /// <summary>
            /// The period and both lists are cloned, so changing one filter never reaches the
            /// other; Periodo must already be set, which the constructor ensures.
            /// </summary>
            public Filtro Copia() => new Filtro
            {
                Periodo = new BasicPeriodoDTO { DataInicial = Periodo.DataInicial, DataFinal = Periodo.DataFinal },
                IsFiltrarPeriodo = IsFiltrarPeriodo,
                Fornecedores = Domain.service.CloneObject<SelectableList>.Clone(Fornecedores),
                IsFiltrarFornecedores = IsFiltrarFornecedores,
                Tipos = Domain.service.CloneObject<SelectableList>.Clone(Tipos),
                IsFiltrarTipos = IsFiltrarTipos
            };
        }

        public class ItemVM : VmBase
        {
            public AnaliseDeMilhoDTO Analise { get; }

            public ItemVM(AnaliseDeMilhoDTO analise)
            {
                Analise = analise;
            }

            public virtual DateTime? DataEHora => Analise.DataEHora;
            public virtual string NumeroDaAmostra => Analise.NumeroDaAmostra;
            public virtual string NumeroNotaFiscal => Analise.NumeroNotaFiscal;
            public virtual string NomeDaEmpresa => Analise.NomeDaEmpresa;
            public virtual string NomeDoFornecedor => Analise.NomeDoFornecedor;
            /// <summary>
            /// Shown only when both parts exist: prefix "B1" and ticket "1234" give "B1/1234", and
            /// either one missing gives null.
            /// </summary>
            public virtual string NumeroDoTicket => Analise.PrefixoDaBalanca != null && Analise.NumeroDoTicket != null ? $"{Analise.PrefixoDaBalanca}/{Analise.NumeroDoTicket}" : null;
            public virtual string PlacaDoVeiculo => Analise.PlacaDoVeiculo;
            public virtual decimal? PercentualUmidade => Analise.PercentualUmidade;
            public virtual decimal? PesoAmostraSuja => Analise.PesoAmostraSuja;
            public virtual decimal? PercentualAmostraSuja => Analise.PercentualAmostraSuja;
            public virtual decimal? PesoAmostraLimpa => Analise.PesoAmostraLimpa;
            public virtual decimal? PercentualAmostraLimpa => Analise.PercentualAmostraLimpa;
            public virtual decimal? PesoImpurezas => Analise.PesoImpurezas;
            public virtual decimal? PercentualImpurezas => Analise.PercentualImpurezas;
            public virtual decimal? PesoQuebrados => Analise.PesoQuebrados;
            public virtual decimal? PercentualQuebrados => Analise.PercentualQuebrados;
            public virtual decimal? PesoCarunchados => Analise.PesoCarunchados;
            public virtual decimal? PercentualCarunchados => Analise.PercentualCarunchados;
            public virtual decimal? PesoArdidos => Analise.PesoArdidos;
            public virtual decimal? PercentualArdidos => Analise.PercentualArdidos;
            public virtual decimal? PesoAvariados => Analise.PesoAvariados;
            public virtual decimal? PercentualAvariados => Analise.PercentualAvariados;
            public virtual decimal? PesoArdidosEAvariados => Analise.PesoArdidosEAvariados;
            public virtual decimal? PercentualArdidosEAvariados => Analise.PercentualArdidosEAvariados;
            public virtual decimal? PesoSadiosQuebrados => Analise.PesoSadiosQuebrados;
            public virtual decimal? PercentualSadiosQuebrados => Analise.PercentualSadiosQuebrados;
            public virtual decimal? PesoGraosBons => Analise.PesoGraosBons;
            public virtual decimal? PercentualGraosBons => Analise.PercentualGraosBons;
            /// <summary>
            /// 0 gives an empty text, 1 to 3 their own grade, and 4 or more "Fora de tipo", because
            /// Math.Min caps the index at the last caption.
            /// </summary>
            public virtual string Tipo => Analise.Tipo == 0 ? string.Empty : tipos[Math.Min(Analise.Tipo, 4) - 1];
            public virtual string Observacoes => Analise.Observacoes;
        }

        /// <summary>
        /// Totals row: the weights summed and the percentages averaged over the rows above it.
        /// </summary>
        public class SumarioVM : ItemVM
        {
            /// <summary>
            /// The rows this row summarizes, fixed when the row is built; a rebuild creates a new
            /// totals row.
            /// </summary>
            private readonly List<ItemVM> itens;

            /// <summary>
            /// The base gets an empty analysis, so the columns not overridden below, such as the
            /// invoice or the supplier, read blank values from it.
            /// </summary>
            public SumarioVM(List<ItemVM> itens) : base(new AnaliseDeMilhoDTO())
            {
                this.itens = itens;
            }

            /// <summary>
            /// Missing values count as zero: 12, empty and 14 average to (12 + 0 + 14) / 3 = 8.67
            /// after rounding to two places. With no rows the result is null.
            /// </summary>
            private decimal? media(Func<ItemVM, decimal?> valor) => itens.Count == 0 ? (decimal?)null : Math.Round(itens.Average(i => valor(i) ?? 0), 2);

            public override DateTime? DataEHora => null;
            public override string NumeroDaAmostra => $"{itens.Count} análise(s)";
            public override decimal? PercentualUmidade => media(i => i.PercentualUmidade);
            /// <summary>
            /// Enumerable.Sum skips null weights, so a column with no values at all totals 0 rather
            /// than null.
            /// </summary>
            public override decimal? PesoAmostraSuja => itens.Sum(i => i.PesoAmostraSuja);
            public override decimal? PercentualAmostraSuja => media(i => i.PercentualAmostraSuja);
            public override decimal? PesoAmostraLimpa => itens.Sum(i => i.PesoAmostraLimpa);
            public override decimal? PercentualAmostraLimpa => media(i => i.PercentualAmostraLimpa);
            public override decimal? PesoImpurezas => itens.Sum(i => i.PesoImpurezas);
            public override decimal? PercentualImpurezas => media(i => i.PercentualImpurezas);
            public override decimal? PesoQuebrados => itens.Sum(i => i.PesoQuebrados);
            public override decimal? PercentualQuebrados => media(i => i.PercentualQuebrados);
            public override decimal? PesoCarunchados => itens.Sum(i => i.PesoCarunchados);
            public override decimal? PercentualCarunchados => media(i => i.PercentualCarunchados);
            public override decimal? PesoArdidos => itens.Sum(i => i.PesoArdidos);
            public override decimal? PercentualArdidos => media(i => i.PercentualArdidos);
            public override decimal? PesoAvariados => itens.Sum(i => i.PesoAvariados);
            public override decimal? PercentualAvariados => media(i => i.PercentualAvariados);
            public override decimal? PesoArdidosEAvariados => itens.Sum(i => i.PesoArdidosEAvariados);
            public override decimal? PercentualArdidosEAvariados => media(i => i.PercentualArdidosEAvariados);
            public override decimal? PesoSadiosQuebrados => itens.Sum(i => i.PesoSadiosQuebrados);
            public override decimal? PercentualSadiosQuebrados => media(i => i.PercentualSadiosQuebrados);
            public override decimal? PesoGraosBons => itens.Sum(i => i.PesoGraosBons);
            public override decimal? PercentualGraosBons => media(i => i.PercentualGraosBons);
            public override string Tipo => null;
        }
    }
}
