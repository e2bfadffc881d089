/*
 * Edits the monthly cost per kilo of one farm and year. The constructor picks the farm among the
 * active farms and loads its costs. Atualiza fetches the saved DTO, and Desfaz turns its parcels
 * into one ParcelaVM per month, ordered by month, for the view to edit. Salva builds a new DTO
 * from those rows with the loaded TimeStamp and, once the server accepts it, keeps it as the new
 * baseline for Desfaz. Changing Granja or Ano does not reload anything; Atualiza has to be called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;
using Domain.entity;
using Facilities.Caches;
using GRBase.Interfaces;
using GRBase.viewModel;
using Presentation.Infra.Collections;
using WebserviceClients.Rest;

namespace ValdaRio.ViewModels
{
    /// <summary>
    /// View model of a farm's factory costs of a year: the cost per kilo of feed of each month.
    /// </summary>
    public class CustosFabrisViewModel : VmBase
    {
        private readonly IViewServices viewServices;
        private readonly bool isModoConsulta;
        /// <summary>
        /// The last loaded or saved state; Desfaz rebuilds the rows from it and Salva sends its
        /// TimeStamp.
        /// </summary>
        private CustosFabrisDTO custos;
        private GranjaItem granja;
        private int ano;

        public List<GranjaItem> Granjas { get; }
        public ExtendedObservableCollection<ParcelaVM> Parcelas { get; } = new ExtendedObservableCollection<ParcelaVM>();

        public CustosFabrisViewModel(IViewServices viewServices, int idGranja, int ano, bool isModoConsulta)
        {
            this.viewServices = viewServices;
            this.isModoConsulta = isModoConsulta;
            // Only farms whose SituacaoAsBoolean is true are offered; a farm id not in that list
            // leaves granja null.
            Granjas = CacheLocal.Granjas.Where(g => g.SituacaoAsBoolean).OrderBy(g => g.Nome).Select(g => new GranjaItem(g)).ToList();
            granja = Granjas.FirstOrDefault(g => g.Granja.Id == idGranja);
            this.ano = ano;
            Atualiza();
        }

        public GranjaItem Granja
        {
            get => granja;
            set
            {
                // Setting the farm only notifies; the rows keep the previous farm's costs until
                // Atualiza runs.
                granja = value;
                notify(nameof(Granja));
            }
        }

        public int Ano
        {
            get => ano;
            set
            {
                ano = value;
                notify(nameof(Ano));
            }
        }

        /// <summary>
        /// Loads the costs of the chosen farm and year.
        /// </summary>
        public void Atualiza()
        {
            try
            {
                viewServices.ShowWaitCursor();
                // With no farm chosen, a new empty DTO is used instead of calling the server.
                custos = granja == null ? new CustosFabrisDTO() : RestClient.Get<CustosFabrisDTO>("RacoesAPI/CustosFabris", granja.Granja.Id, ano);
                Desfaz();
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        /// <summary>
        /// Goes back to the costs last loaded.
        /// </summary>
        public void Desfaz()
        {
            // The rows are new objects each time, so edits made to the old rows are dropped, and
            // only the months present in the DTO get a row.
            Parcelas.Replace(custos.Parcelas.OrderBy(p => p.Mes).Select(p => new ParcelaVM(p.Mes, p.CustoPorKg, isModoConsulta)));
        }

        /// <summary>
        /// Saves the costs; false keeps the dialog open.
        /// </summary>
        public bool Salva()
        {
            try
            {
                // Consult mode returns false without a message, which keeps the dialog open.
                if (isModoConsulta)
                    return false;
                if (granja == null)
                    throw new Exception("Granja não informada!");
                viewServices.ShowWaitCursor();
                var novos = new CustosFabrisDTO
                {
                    IdGranja = granja.Granja.Id, Ano = ano, TimeStamp = custos.TimeStamp,
                    Parcelas = Parcelas.Select(p => new CustosFabrisDTO.Parcela { Mes = p.Numero, CustoPorKg = p.CustoPorKg }).ToList()
                };
                // Only the TimeStamp is taken from the server's reply.
                novos.TimeStamp = RestClient.Post<IdentificadorDTO>("RacoesAPI/CustosFabris/Salva", novos).TimeStamp;
                // This becomes the baseline, so Desfaz after a save restores the saved values.
                custos = novos;
                return true;
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
                return false;
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        /// <summary>
        /// A farm of the combo, shown by its name.
        /// </summary>
        public class GranjaItem
        {
            public GranjaItem(Granja granja)
            {
                Granja = granja;
            }

            public Granja Granja { get; }

            /// <summary>
            /// The combo shows this text, the farm's name.
            /// </summary>
            public override string ToString() => Granja.Nome;
        }

        /// <summary>
        /// The cost of a month; read-only when consulting.
        /// </summary>
        public class ParcelaVM : VmBase
        {
            private readonly bool isModoConsulta;
            private decimal custoPorKg;

            public ParcelaVM(int mes, decimal custoPorKg, bool isModoConsulta)
            {
                Numero = mes;
                this.custoPorKg = custoPorKg;
                this.isModoConsulta = isModoConsulta;
            }

            internal int Numero { get; }

            /// <summary>
            /// A new pt-BR culture is built on each read; Numero 1 gives January's name in
            /// Portuguese.
            /// </summary>
            public string Mes => new CultureInfo("pt-BR").DateTimeFormat.GetMonthName(Numero);

            public decimal CustoPorKg
            {
                get => custoPorKg;
                set
                {
                    // In consult mode the value is ignored and no notification is raised.
                    if (isModoConsulta)
                        return;
                    custoPorKg = value;
                    notify(nameof(CustoPorKg));
                }
            }
        }
    }
}
