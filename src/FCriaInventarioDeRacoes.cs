using DataTransfer.DTO;
using Domain.entity;
using GRBase.generico;
using Facilities.Caches;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WebserviceClients.Factories;

namespace ValdaRio {
    /// <summary>
    ///Representa uma janela modal para a criação de inventário de rações em granjas.
    /// </summary>
    public partial class FCriaInventarioDeRacoes : GenericFormModal {

        private readonly InventarioDeRacoesEmGranjaDTO inventario;

        private Granja granja;
        private LocalDeArmazenagemDTO localDeArmazenagem;

        #region Properties

        /// <summary>
        /// Número do mês do inventario.
        /// </summary>
        public int Mes {
            get { return inventario.Mes; }
            set {
                if (Mes != value) {
                    inventario.Mes = value;
                    NotifyPropertyChanged("Mes");
                }
            }
        }

        /// <summary>
        /// Número do ano do inventario.
        /// </summary>
        public int Ano {
            get { return inventario.Ano; }
            set {
                if (Ano != value) {
                    inventario.Ano = value;
                    NotifyPropertyChanged("Ano");
                }
            }
        }

        /// <summary>
        /// Identificador da granja.
        /// </summary>
        public int IdGranja {
            get { return inventario.IdGranja; }
            set {
                if (IdGranja != value) {
                    inventario.IdGranja = value;
                    // Clearing both cached objects makes the Granja and LocalDeArmazenagem getters
                    // reload them for the new id. Without this, the name and storage location of
                    // the previously selected farm would be copied into the inventory.
                    granja = null;
                    localDeArmazenagem = null;
                    
                    // The order matters: IdLocalDeArmazenagem must be set from the farm before
                    // LocalDeArmazenagem is read, because that getter looks up
                    // inventario.IdLocalDeArmazenagem. If no cached farm has this id, the name
                    // becomes null and the location id becomes 0.
                    inventario.NomeDaGranja = Granja?.Nome;
                    inventario.IdLocalDeArmazenagem = Granja?.IdLocalDeArmazenagem ?? 0;
                    inventario.NomeDoLocalDeArmazenagem = LocalDeArmazenagem?.Nome;
                    NotifyPropertyChanged("IdGranja");
                }
            }
        }

        /// <summary>
        /// Identificador do ano agrícola.
        /// </summary>
        public int IdAnoAgricola {
            get { return inventario.IdAnoAgricola; }
            set {
                if (IdAnoAgricola != value) {
                    inventario.IdAnoAgricola = value;
                    NotifyPropertyChanged("IdAnoAgricola");
                }
            }
        }

        /// <summary>
        /// Granja do inventário.
        /// </summary>
        public Granja Granja {
            get {
                if (granja == null) {
                    // The farm is looked up lazily in the local cache and kept until IdGranja
                    // changes. It stays null when the id is 0 or unknown, so the lookup is
                    // repeated on each read.
                    granja = CacheLocal.Granjas.FirstOrDefault(g => g.Id == inventario.IdGranja);
                }

                return granja;
            }
        }

        /// <summary>
        /// Local de armazenagem do inventario.
        /// </summary>
        public LocalDeArmazenagemDTO LocalDeArmazenagem {
            get {
                if (localDeArmazenagem == null) {
                    localDeArmazenagem = Cache.LocalDeArmazenagemCache.Consulta(inventario.IdLocalDeArmazenagem);
                }

                return localDeArmazenagem;
            }
        }
        #endregion

        /// <summary>
        /// Constrói uma instância da janela modal de criação de inventário de rações em granja.
        /// </summary>
        /// <param name="inventario">Inventário de rações em granja a ser criado.</param>
        public FCriaInventarioDeRacoes(InventarioDeRacoesEmGranjaDTO inventario) {
            InitializeComponent();
            this.inventario = inventario;
        }

        /// <summary>
        /// Atribui as fontes de dados dos controles.
        /// </summary>
        public override void AtribuiDataSources() {
            //granjas ativas
            cbGranja.DataSource = CacheLocal.Granjas
                .Where(granja => granja.SituacaoAsBoolean).OrderBy(granja => granja.Nome).ToList();
            //anos agricolas
            cbAnoAgricola.DataSource = Cache.AnoAgricolaCache.AnosAgricolas;
        }

        /// <summary>
        /// Atribui os bindings personalizados dos controles.
        /// </summary>
        public override void AtribuiDataBindings() {
            // OnPropertyChanged writes each edit straight into the DTO. valida therefore checks
            // the inventory itself rather than the controls.
            tbMes.DataBindings.Add("Text", this, "Mes", true, DataSourceUpdateMode.OnPropertyChanged);
            tbAno.DataBindings.Add("Text", this, "Ano", true, DataSourceUpdateMode.OnPropertyChanged);
            cbGranja.DataBindings.Add("SelectedValue", this, "IdGranja", true, DataSourceUpdateMode.OnPropertyChanged);
            cbAnoAgricola.DataBindings.Add("SelectedValue", this, "IdAnoAgricola", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        #region Validações

        private void valida() {
            var sb = new StringBuilder();

            // Only 1 to 12 passes. Zero is rejected explicitly, and negative values cannot be
            // typed because AllowNegative is false on the text box.
            if (inventario.Mes == 0 || inventario.Mes > 12) {
                sb.AppendLine("Mês incorreto!");
            }

            // The year must fall within the last ten calendar years, inclusive. For example, if
            // today is in 2024, only 2014 through 2024 pass.
            if (inventario.Ano < DateTime.Today.Year - 10 
                || inventario.Ano > DateTime.Today.Year) {
                sb.AppendLine("Ano incorreto!");
            }

            if (inventario.IdGranja == 0) {
                sb.AppendLine("Granja não informada!");
            }

            if (inventario.IdAnoAgricola == 0) {
                sb.AppendLine("Ano agrícola não informado!");
            }

            // All messages are collected first so the user sees every problem at once. The
            // exception is caught in btSalvar_Click and shown there, so nothing is sent to the
            // service.
            if (sb.Length > 0) {
                throw new Exception(sb.ToString());
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Evento disparado quando a janela é carregada.
        /// </summary>
        /// <param name="sender">Janela que disparou o evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        void view_Load(object sender, EventArgs e) {
            // The data sources must be assigned before the bindings. Otherwise the SelectedValue
            // binding would have no items to match the ids against.
            AtribuiDataSources();
            AtribuiDataBindings();
        }

        private void btSalvar_Click(object sender, EventArgs e) {
            try {
                valida();
                showWaitCursor();

                // Id and TimeStamp are only written after the service answers. If the post throws,
                // the DTO keeps its previous values and the dialog stays open.
                var identificadorDTO = WebserviceClients.Rest.RestClient.Post<IdentificadorDTO>("RacoesAPI/CriaInventarioEmGranja", inventario);
                inventario.Id = identificadorDTO.Id;
                inventario.TimeStamp = identificadorDTO.TimeStamp;

                // Setting DialogResult closes the modal dialog, and the caller sees OK only after
                // a successful save.
                DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                showMessage(ex);
            } finally {
                // The default cursor is restored on every path, including validation failures that
                // occur before the wait cursor is shown.
                showDefaultCursor();
            }
        }
        #endregion
    }
}
