/*
 * Backs a corn quality analysis form by wrapping an AnaliseDeMilhoDTO and reading and writing
 * every field directly on it, so the caller's object holds the edits. Setting a weight starts a
 * chain of recalculations: derived weights are rebuilt first, then the percentages, then the grade
 * (Tipo). Each change raises property-change notifications for the view. Company, supplier and
 * weighing selections come from lookup lists that load on first read, from the local caches or
 * from the stock web service. Salva validates the analysis, sends it to the service, stores the
 * returned Id and closes the view.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.Caches;
using Facilities.classes;
using Presentation.Infra.Lookup;
using GRBase.viewModel;
using ValdaRio.Interfaces;
using Infra.Type;
using Infra.TypeExtension;
using System;
using System.Linq;
using System.Text;
using WebserviceClients;
using Services = WebserviceClients.Services;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// Every setter returns early when the value is unchanged. This stops the recalculation chain
    /// once a derived value comes out the same, and it avoids sending notifications when nothing
    /// changed.
    /// </summary>
    public class AnaliseDeMilhoViewModel : VmBase
    {
        /// <summary>
        /// Used for cursors, error messages, the plate confirmation prompt and closing the form.
        /// </summary>
        readonly IAnaliseDeMilhoView view;
        /// <summary>
        /// The single source of truth for all properties. Only the constructor assigns it, and its
        /// contents change in place.
        /// </summary>
        readonly AnaliseDeMilhoDTO analise;

        /// <summary>
        /// The three lookup lists start null and are built on first read of Empresas, Fornecedores
        /// and Pesagens. Each is then kept for the life of this view model.
        /// </summary>
        ExtendedBindingList<LookupItem> empresas;
        ExtendedBindingList<LookupItem> fornecedores;
        ExtendedBindingList<LookupItem> pesagens;

        /// <summary>
        /// These hold the looked-up entities for the current Ids. The matching Id setter clears
        /// each one so the next read resolves it again.
        /// </summary>
        EmpresaDTO empresa;
        ClienteFornecedorDTO fornecedor;
        PesagemProxy pesagem;

        /// <summary>
        /// Fixed at construction.
        /// </summary>
        public bool IsModoConsulta { get; }

        /// <summary>
        /// True when the local cache holds at least one balança.
        /// </summary>
        public bool IsPesagemVisivel => Facilities.Caches.CacheLocal.Balancas.Any();

        #region Propriedades da classe
        public string NumeroDaAmostra
        {
            get { return analise.NumeroDaAmostra; }
            set
            {
                if (string.Equals(NumeroDaAmostra, value, StringComparison.Ordinal))
                    return;

                analise.NumeroDaAmostra = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// An unset date is stored as DateTime.MinValue and shown as an empty string.
        /// </summary>
        public string Data
        {
            get
            {
                if (analise.DataEHora != DateTime.MinValue)
                    return analise.DataEHora.ToString("dd/MM/yyyy");

                return string.Empty;
            }

            set
            {
                // The comparison is against the formatted date, so entering the same day again
                // does nothing.
                if (string.Equals(Data, value, StringComparison.Ordinal))
                    return;

                if (string.IsNullOrEmpty(value))
                {
                    // Clearing the date also clears the time, so Hora is notified and falls back
                    // to showing "00:00".
                    analise.DataEHora = DateTime.MinValue;
                    notify("Hora");
                }
                else
                {
                    // Keeps the hour and minute already entered. For example, 14:30 stays 14:30
                    // when the day changes; with no prior date the time becomes 00:00.
                    TimeSpan hora = analise.DataEHora == DateTime.MinValue ? new TimeSpan() : new TimeSpan(analise.DataEHora.Hour, analise.DataEHora.Minute, 0);
                    DateTime data = value.FormatAndParse();
                    analise.DataEHora = new DateTime(data.Year, data.Month, data.Day, hora.Hours, hora.Minutes, hora.Seconds);
                }

                NotifyPropertyChanged();
            }
        }

        public string Hora
        {
            get
            {
                if (analise.DataEHora != DateTime.MinValue)
                    return analise.DataEHora.ToString("HH:mm");

                return "00:00";
            }

            set
            {
                if (string.Equals(Hora, value, StringComparison.Ordinal))
                    return;

                // A time entered before any date is not stored, because there is no date to attach
                // it to. The notification still fires, so the view reads back "00:00".
                if (analise.DataEHora != DateTime.MinValue)
                {
                    TimeSpan hora = value.ToTimeSpan();
                    analise.DataEHora = new DateTime(analise.DataEHora.Year, analise.DataEHora.Month, analise.DataEHora.Day, hora.Hours, hora.Minutes, 0);
                }

                NotifyPropertyChanged();
            }
        }

        public string PlacaDoVeiculo
        {
            get { return analise.PlacaDoVeiculo; }
            set
            {
                if (string.Equals(PlacaDoVeiculo, value, StringComparison.Ordinal))
                    return;

                analise.PlacaDoVeiculo = value;
                NotifyPropertyChanged();
            }
        }

        public int IdEmpresa
        {
            get { return analise.IdEmpresa; }
            set
            {
                if (IdEmpresa == value)
                    return;

                // The cached empresa must be cleared before Empresa is read. Otherwise the name of
                // the previous company would be copied.
                analise.IdEmpresa = value;
                empresa = null;

                analise.NomeDaEmpresa = Empresa?.Nome;
                notify("NomeDaEmpresa");
                NotifyPropertyChanged();
            }
        }

        public string NomeDaEmpresa => analise.NomeDaEmpresa;

        public int? IdFornecedor
        {
            get { return analise.IdFornecedor; }
            set
            {
                if (IdFornecedor == value)
                    return;

                // Same order as IdEmpresa: clear the cached entity, then copy the new name. A null
                // Id leaves the name null.
                analise.IdFornecedor = value;
                fornecedor = null;

                analise.NomeDoFornecedor = Fornecedor?.Nome;
                notify("NomeDoFornecedor");
                NotifyPropertyChanged();
            }
        }

        public string NomeDoFornecedor => analise.NomeDoFornecedor;

        public int? IdPesagem
        {
            get { return analise.IdPesagem; }
            set
            {
                if (IdPesagem == value)
                    return;

                analise.IdPesagem = value;
                // Clearing the field makes Pesagem resolve the new Id from the Pesagens list. A
                // null Id leaves ticket and prefix null, so NumeroDoTicket becomes null.
                pesagem = null;

                analise.NumeroDoTicket = Pesagem?.NumeroDoTicket;
                analise.PrefixoDaBalanca = Pesagem?.PrefixoDaBalanca;
                notify("NumeroDoTicket");

                // Reconciles the plate with the weighing's first plate. An empty plate is filled
                // silently. A different typed plate is replaced only if the user confirms, and
                // declining keeps the typed plate. An empty string counts as a typed plate and
                // triggers the prompt.
                if (Pesagem != null && analise.PlacaDoVeiculo != Pesagem.PrimeiraPlaca)
                {
                    if (analise.PlacaDoVeiculo == null)
                    {
                        analise.PlacaDoVeiculo = Pesagem.PrimeiraPlaca;
                        notify("PlacaDoVeiculo");
                    }
                    else if (view.Confirma("A placa do veículo não confere. Corrigir?"))
                    {
                        analise.PlacaDoVeiculo = Pesagem.PrimeiraPlaca;
                        notify("PlacaDoVeiculo");
                    }
                }
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Shown as "prefix/ticket", and only when both parts are present; otherwise null.
        /// </summary>
        public string NumeroDoTicket => analise.PrefixoDaBalanca != null && analise.NumeroDoTicket != null ? $"{analise.PrefixoDaBalanca}/{analise.NumeroDoTicket}" : null;

        public decimal PesoAmostraSuja
        {
            get { return analise.PesoAmostraSuja; }
            set
            {
                if (PesoAmostraSuja == value)
                    return;

                // The order matters. PesoAmostraLimpa is rebuilt here and its own setter
                // recomputes the percentages based on the clean sample. For example, dirty 250,
                // impurities 5, broken 10 gives clean 235, impurities 2.00% and broken 4.00%.
                analise.PesoAmostraSuja = value;
                PercentualAmostraSuja = calculaPercentualAmostraSuja();
                PesoAmostraLimpa = calculaPesoAmostraLimpa();
                PesoGraosBons = calculaPesoGraosBons();
                PercentualImpurezas = calculaPercentualImpurezas();
                PercentualQuebrados = calculaPercentualQuebrados();
                PercentualGraosBons = calculaPercentualGraosBons();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoImpurezas
        {
            get { return analise.PesoImpurezas; }
            set
            {
                if (PesoImpurezas == value)
                    return;

                // Impurities reduce the clean weight, and that change flows on to the grains and
                // percentages based on the clean sample.
                analise.PesoImpurezas = value;
                PesoAmostraLimpa = calculaPesoAmostraLimpa();
                PercentualImpurezas = calculaPercentualImpurezas();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoQuebrados
        {
            get { return analise.PesoQuebrados; }
            set
            {
                if (PesoQuebrados == value)
                    return;

                analise.PesoQuebrados = value;
                PesoAmostraLimpa = calculaPesoAmostraLimpa();
                PercentualQuebrados = calculaPercentualQuebrados();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoAmostraLimpa
        {
            get { return analise.PesoAmostraLimpa; }
            set
            {
                if (PesoAmostraLimpa == value)
                    return;

                // Every percentage of defects (insect-damaged, fermented, damaged, combined, sound
                // broken) uses the clean weight as its divisor, so all of them are refreshed here.
                // PesoGraosBons is rebuilt from the new clean weight as well.
                analise.PesoAmostraLimpa = value;
                PercentualAmostraLimpa = calculaPercentualAmostraLimpa();
                PesoGraosBons = calculaPesoGraosBons();

                PercentualCarunchados = calculaPercentualCarunchados();
                PercentualArdidos = calculaPercentualArdidos();
                PercentualAvariados = calculaPercentualAvariados();
                PercentualArdidosEAvariados = calculaPercentualArdidosEAvariados();
                PercentualSadiosQuebrados = calculaPercentualSadiosQuebrados();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoCarunchados
        {
            get { return analise.PesoCarunchados; }
            set
            {
                if (PesoCarunchados == value)
                    return;

                // Only its own percentage changes; this weight is not subtracted from any other
                // weight.
                analise.PesoCarunchados = value;
                PercentualCarunchados = calculaPercentualCarunchados();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoArdidos
        {
            get { return analise.PesoArdidos; }
            set
            {
                if (PesoArdidos == value)
                    return;

                analise.PesoArdidos = value;
                // Fermented and damaged are summed into PesoArdidosEAvariados, whose setter then
                // lowers PesoGraosBons. For example, 2 plus 3 gives 5, and with clean 235 that is
                // 2.13%.
                PesoArdidosEAvariados = calculaPesoArdidosEAvariados();
                PercentualArdidos = calculaPercentualArdidos();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoAvariados
        {
            get { return analise.PesoAvariados; }
            set
            {
                if (PesoAvariados == value)
                    return;

                analise.PesoAvariados = value;
                PesoArdidosEAvariados = calculaPesoArdidosEAvariados();
                PercentualAvariados = calculaPercentualAvariados();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoArdidosEAvariados
        {
            get { return analise.PesoArdidosEAvariados; }
            set
            {
                if (PesoArdidosEAvariados == value)
                    return;

                // The combined weight is subtracted from the clean weight to give the good grains.
                analise.PesoArdidosEAvariados = value;
                PesoGraosBons = calculaPesoGraosBons();
                PercentualArdidosEAvariados = calculaPercentualArdidosEAvariados();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoSadiosQuebrados
        {
            get { return analise.PesoSadiosQuebrados; }
            set
            {
                if (PesoSadiosQuebrados == value)
                    return;

                analise.PesoSadiosQuebrados = value;
                // For example, clean 235 minus combined 5 minus sound broken 4 gives good grains
                // 226, which is 90.40% of the dirty 250.
                PesoGraosBons = calculaPesoGraosBons();
                PercentualSadiosQuebrados = calculaPercentualSadiosQuebrados();
                NotifyPropertyChanged();
            }
        }

        public decimal PesoGraosBons
        {
            get { return analise.PesoGraosBons; }
            set
            {
                if (PesoGraosBons == value)
                    return;

                analise.PesoGraosBons = value;
                PercentualGraosBons = calculaPercentualGraosBons();
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualAmostraSuja
        {
            get { return analise.PercentualAmostraSuja; }
            set
            {
                if (PercentualAmostraSuja == value)
                    return;

                analise.PercentualAmostraSuja = value;
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualAmostraLimpa
        {
            get { return analise.PercentualAmostraLimpa; }
            set
            {
                if (PercentualAmostraLimpa == value)
                    return;

                analise.PercentualAmostraLimpa = value;
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualUmidade
        {
            get { return analise.PercentualUmidade; }
            set
            {
                if (PercentualUmidade == value)
                    return;

                // Entered directly; no other value depends on it and it does not affect the grade.
                analise.PercentualUmidade = value;
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualImpurezas
        {
            get { return analise.PercentualImpurezas; }
            set
            {
                if (PercentualImpurezas == value)
                    return;

                // The percentage setters that feed calculaTipo regrade the sample.
                // PercentualAvariados and PercentualSadiosQuebrados do not, since the grade does
                // not read them.
                analise.PercentualImpurezas = value;
                Tipo = calculaTipo();
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualQuebrados
        {
            get { return analise.PercentualQuebrados; }
            set
            {
                if (PercentualQuebrados == value)
                    return;

                analise.PercentualQuebrados = value;
                Tipo = calculaTipo();
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualCarunchados
        {
            get { return analise.PercentualCarunchados; }
            set
            {
                if (PercentualCarunchados == value)
                    return;

                analise.PercentualCarunchados = value;
                Tipo = calculaTipo();
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualArdidos
        {
            get { return analise.PercentualArdidos; }
            set
            {
                if (PercentualArdidos == value)
                    return;

                analise.PercentualArdidos = value;
                Tipo = calculaTipo();
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualAvariados
        {
            get { return analise.PercentualAvariados; }
            set
            {
                if (PercentualAvariados == value)
                    return;

                analise.PercentualAvariados = value;
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualArdidosEAvariados
        {
            get { return analise.PercentualArdidosEAvariados; }
            set
            {
                if (PercentualArdidosEAvariados == value)
                    return;

                analise.PercentualArdidosEAvariados = value;
                Tipo = calculaTipo();
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualSadiosQuebrados
        {
            get { return analise.PercentualSadiosQuebrados; }
            set
            {
                if (PercentualSadiosQuebrados == value)
                    return;

                analise.PercentualSadiosQuebrados = value;
                NotifyPropertyChanged();
            }
        }

        public decimal PercentualGraosBons
        {
            get { return analise.PercentualGraosBons; }
            set
            {
                if (PercentualGraosBons == value)
                    return;

                analise.PercentualGraosBons = value;
                NotifyPropertyChanged();
            }
        }

        public int Tipo
        {
            get { return analise.Tipo; }
            set
            {
                if (Tipo == value)
                    return;

                // Raises a change for DescricaoDoTipo as well, since that text is derived from
                // Tipo.
                analise.Tipo = value;
                notify("DescricaoDoTipo");
                NotifyPropertyChanged("DescricaoDoTipo");
                NotifyPropertyChanged();
            }
        }

        public string NumeroNotaFiscal
        {
            get { return analise.NumeroNotaFiscal; }
            set
            {
                if (string.Equals(NumeroNotaFiscal, value, StringComparison.Ordinal))
                    return;

                analise.NumeroNotaFiscal = value;
                NotifyPropertyChanged();
            }
        }

        public string Observacoes
        {
            get { return analise.Observacoes; }
            set
            {
                if (string.Equals(Observacoes, value, StringComparison.Ordinal))
                    return;

                analise.Observacoes = value;
                NotifyPropertyChanged();
            }
        }

        public string DescricaoDoTipo
        {
            get
            {
                // calculaTipo only returns 1 to 4. A value of 0 therefore means no grade has been
                // computed yet, and 4 shows as "Fora de tipo".
                switch (Tipo)
                {
                    case 0: return string.Empty;
                    case 1: return "Tipo 1";
                    case 2: return "Tipo 2";
                    case 3: return "Tipo 3";
                    default: return "Fora de tipo";
                }
            }
        }

        public PesagemProxy Pesagem
        {
            get
            {
                // When the field is empty, the weighing is looked up by IdPesagem in the Pesagens
                // list. Reading this property loads that list if it has not been loaded yet.
                if (pesagem != null)
                    return pesagem;

                LookupItem li = !analise.IdPesagem.HasValue ? null : Pesagens.FirstOrDefault(p => p.Id == analise.IdPesagem.Value);
                return li != null ? (PesagemProxy)li.Data : null;
            }
        }

        public EmpresaDTO Empresa
        {
            get
            {
                if (empresa != null)
                    return empresa;

                // Loaded from the company cache for the current IdEmpresa and kept until IdEmpresa
                // changes.
                empresa = Cache.EmpresaCache.Consulta(analise.IdEmpresa);
                return empresa;
            }
        }

        public ClienteFornecedorDTO Fornecedor
        {
            get
            {
                if (fornecedor != null)
                    return fornecedor;

                // The nullable IdFornecedor is passed to the cache lookup as is.
                fornecedor = Cache.ClienteFornecedorCache.Consulta(analise.IdFornecedor);
                return fornecedor;
            }
        }

        public ExtendedBindingList<LookupItem> Empresas
        {
            get
            {
                if (empresas != null)
                    return empresas;

                try
                {
                    view.showWaitCursor();
                    // Active companies sorted by name. The OrderBy is deferred, so the cache is
                    // only read inside the foreach below.
                    var empresasCache = Cache.EmpresaCache.EmpresasAtivas.OrderBy(e => e.Nome);
                    empresas = new ExtendedBindingList<LookupItem>();
                    // List-change events are turned off while items are added, then one
                    // ResetBindings refreshes bound controls. This avoids one event per company.
                    empresas.RaiseListChangedEvents = false;

                    foreach (EmpresaDTO e in empresasCache)
                        empresas.AddItem(new LookupItem(e.Id, e.Nome, e));

                    empresas.RaiseListChangedEvents = true;
                    empresas.ResetBindings();
                }
                catch (Exception exc)
                {
                    view.showMessage(exc);
                }

                // Runs on both success and failure so the cursor is always restored. After an
                // error, empresas may still hold the items added before it.
                view.showDefaultCursor();
                return empresas;
            }
        }

        public ExtendedBindingList<LookupItem> Fornecedores
        {
            get
            {
                if (fornecedores != null)
                    return fornecedores;

                try
                {
                    view.showWaitCursor();
                    // ToList reads and sorts the suppliers in one step, before the binding list is
                    // created.
                    var fornecedoresCache = Cache.ClienteFornecedorCache.FornecedoresAtivos.OrderBy(f => f.Nome).ToList();
                    fornecedores = new ExtendedBindingList<LookupItem>();
                    fornecedores.RaiseListChangedEvents = false;

                    foreach (ClienteFornecedorDTO f in fornecedoresCache)
                        fornecedores.AddItem(new LookupItem(f.Id, f.Nome, f));

                    fornecedores.RaiseListChangedEvents = true;
                    fornecedores.ResetBindings();
                }
                catch (Exception exc)
                {
                    view.showMessage(exc);
                }

                view.showDefaultCursor();
                return fornecedores;
            }
        }

        public ExtendedBindingList<LookupItem> Pesagens
        {
            get
            {
                if (pesagens != null)
                    return pesagens;

                try
                {
                    view.showWaitCursor();
                    // Asks the stock service for corn weighings that have no quality analysis yet.
                    PesagemProxy[] pesagensLista = Services.Estoques2.ListaPesagensDeMilhoSemAnaliseDeQualidade(Login.SessionId);
                    var itens = new System.Collections.Generic.List<LookupItem>();

                    foreach (PesagemProxy p in pesagensLista)
                    {
                        // Builds the display text. The ticket is padded to three digits (7 becomes
                        // "007"). The weight uses the net weight, or the entry weight when net is
                        // missing, with group separators.
                        string texto = $"{p.PrefixoDaBalanca}/{p.NumeroDoTicket:000} - {p.DataEHoraDaEntrada.Value:dd/MM/yyyy HH:mm} - {p.PrimeiraPlaca} - {p.PesoLiquido ?? p.PesoNaEntrada:#,##0} Kg";
                        var li = new LookupItem(p.Id, texto, p);
                        itens.Add(li);
                    }

                    // The list is built in full first, so the binding list is created once with
                    // all items. If the service call throws, pesagens stays null and the next read
                    // retries.
                    pesagens = new ExtendedBindingList<LookupItem>(itens);
                }
                catch (Exception exc)
                {
                    view.showMessage(exc);
                }

                view.showDefaultCursor();
                return pesagens;
            }
        }
        #endregion

        /// <summary>
        /// Does no loading; the lookup lists load when they are first bound.
        /// </summary>
        public AnaliseDeMilhoViewModel(IAnaliseDeMilhoView view, AnaliseDeMilhoDTO analise, bool isModoConsulta)
        {
            this.view = view;
            this.analise = analise;
            IsModoConsulta = isModoConsulta;
        }

        public void Salva()
        {
            try
            {
                // Runs before the wait cursor is shown. A validation failure is shown through the
                // same catch, and nothing is sent to the service.
                valida();
                view.showWaitCursor();
                IdentificadorDTO retorno = Services.Racao.SalvaAnaliseDeQualidadeDeMilho(Login.SessionId, analise);
                // The Id and the company preference are only updated after the service call
                // succeeds. On failure the form stays open and the DTO keeps its old Id.
                analise.Id = retorno.Id;
                // Remembers the chosen company under this preference key.
                Login.SetPreferencia("AnalisesDeMilhoIdEmpresa", analise.IdEmpresa);
                view.Fecha(true);
            }
            catch (Exception exc)
            {
                view.showMessage(exc);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Derived weights, recomputed by the setters in the chain. For example, clean = dirty −
        /// impurities − broken.
        /// </summary>
        decimal calculaPesoAmostraLimpa() => PesoAmostraSuja - PesoImpurezas - PesoQuebrados;
        decimal calculaPesoGraosBons() => PesoAmostraLimpa - PesoArdidosEAvariados - PesoSadiosQuebrados;
        decimal calculaPesoArdidosEAvariados() => PesoArdidos + PesoAvariados;

        /// <summary>
        /// Every percentage returns 0 when its divisor is 0 and is rounded to 2 places. This one
        /// divides the dirty weight by itself, so it is 100 for any nonzero weight.
        /// </summary>
        decimal calculaPercentualAmostraSuja() => PesoAmostraSuja == 0m ? 0 : Math.Round((PesoAmostraSuja / PesoAmostraSuja) * 100, 2);
        decimal calculaPercentualAmostraLimpa() => PesoAmostraSuja == 0m ? 0 : Math.Round((PesoAmostraLimpa / PesoAmostraSuja) * 100, 2);
        decimal calculaPercentualImpurezas() => PesoAmostraSuja == 0m ? 0 : Math.Round((PesoImpurezas / PesoAmostraSuja) * 100, 2);
        decimal calculaPercentualQuebrados() => PesoAmostraSuja == 0m ? 0 : Math.Round((PesoQuebrados / PesoAmostraSuja) * 100, 2);
        /// <summary>
        /// These percentages are taken over the clean weight; the good-grains percentage below uses
        /// the dirty weight.
        /// </summary>
        decimal calculaPercentualCarunchados() => PesoAmostraLimpa == 0m ? 0 : Math.Round((PesoCarunchados / PesoAmostraLimpa) * 100, 2);
        decimal calculaPercentualArdidos() => PesoAmostraLimpa == 0m ? 0 : Math.Round((PesoArdidos / PesoAmostraLimpa) * 100, 2);
        decimal calculaPercentualAvariados() => PesoAmostraLimpa == 0m ? 0 : Math.Round((PesoAvariados / PesoAmostraLimpa) * 100, 2);
        decimal calculaPercentualArdidosEAvariados() => PesoAmostraLimpa == 0m ? 0 : Math.Round((PesoArdidosEAvariados / PesoAmostraLimpa) * 100, 2);
        decimal calculaPercentualSadiosQuebrados() => PesoAmostraLimpa == 0m ? 0 : Math.Round((PesoSadiosQuebrados / PesoAmostraLimpa) * 100, 2);
        decimal calculaPercentualGraosBons() => PesoAmostraSuja == 0m ? 0 : Math.Round((PesoGraosBons / PesoAmostraSuja) * 100, 2);

        /// <summary>
        /// Checks grades 1, 2 and 3 in order and returns the first whose five limits all hold,
        /// otherwise 4. For example, fermented 1.5% with everything else within grade 1 fails grade
        /// 1 and gives 2. All zeros gives 1.
        /// </summary>
        int calculaTipo()
        {
            if (PercentualArdidos <= 1m && PercentualArdidosEAvariados <= 6m && PercentualQuebrados <= 3m && PercentualImpurezas <= 1m && PercentualCarunchados <= 2m)
                return 1;

            if (PercentualArdidos <= 2m && PercentualArdidosEAvariados <= 10m && PercentualQuebrados <= 4m && PercentualImpurezas <= 1.5m && PercentualCarunchados <= 3m)
                return 2;

            if (PercentualArdidos <= 3m && PercentualArdidosEAvariados <= 15m && PercentualQuebrados <= 5m && PercentualImpurezas <= 2m && PercentualCarunchados <= 4m)
                return 3;

            return 4;
        }

        void valida()
        {
            // Collects every problem before throwing, so one message lists both a missing date and
            // a missing company.
            var sb = new StringBuilder();

            if (analise.DataEHora == DateTime.MinValue)
                sb.AppendLine("Data não informada!");

            if (analise.IdEmpresa == 0)
                sb.AppendLine("Empresa não informada!");

            if (sb.Length > 0)
                throw new Exception(sb.ToString());
        }
    }
}
