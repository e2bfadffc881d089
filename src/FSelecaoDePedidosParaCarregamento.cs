/*
 * Lets the user pick, from the order items that still have a balance, which ones to load and how
 * much of each. The constructor wraps every incoming item in a Linha, the Load handler binds those
 * rows to the grid, and the OK button validates them. If the choice is valid, OK fills
 * PedidosACarregar and closes the dialog. PedidosACarregar stays null unless OK passes validation,
 * so a caller can test it or the dialog result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;

namespace ValdaRio
{
    /// <summary>
    /// Chooses the order items to load and how much of each; one loading order is issued per farm.
    /// </summary>
    public partial class FSelecaoDePedidosParaCarregamento : GenericFormModal
    {
        /// <summary>
        /// A BindingList, so ticks and quantities typed in the grid are written straight back to
        /// the Linha objects read by btOK_Click.
        /// </summary>
        private readonly BindingList<Linha> linhas;

        /// <summary>
        /// The chosen items and quantities, once confirmed.
        /// </summary>
        public PedidosDeRacaoACarregarDTO PedidosACarregar { get; private set; }

        public FSelecaoDePedidosParaCarregamento(PedidosComSaldoAEmbarcarDTO pedidos)
        {
            InitializeComponent();
            // One row per incoming item, in the same order; each row keeps a reference to its item
            // rather than a copy.
            linhas = new BindingList<Linha>(pedidos.Itens.Select(i => new Linha(i)).ToList());
        }

        public override void AtribuiDataSources()
        {
            gridItens.DataSource = linhas;
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so a quantity or tick typed just before
            // pressing OK is already in its Linha when the rows are read.
            gridItens.EndEdit();
            var escolhidas = linhas.Where(l => l.Carregar).ToList();
            if (escolhidas.Count == 0)
            {
                showMessage("Nenhum pedido escolhido!");
                return;
            }
            // Each chosen quantity must be above zero and at most the balance: with a balance of
            // 500, 500 passes but 0 or 501 fails, and one failing row blocks the whole
            // confirmation.
            if (escolhidas.Any(l => l.QuantidadeACarregar <= 0 || l.QuantidadeACarregar > l.Saldo))
            {
                showMessage("A quantidade a carregar deve ser maior que zero e até o saldo do pedido!");
                return;
            }
            PedidosACarregar = new PedidosDeRacaoACarregarDTO
            {
                Itens = escolhidas.Select(l => new PedidosDeRacaoACarregarDTO.Item { IdItemDoPedido = l.Item.IdItemDoPedido, Quantidade = l.QuantidadeACarregar }).ToList()
            };
            // Setting the result closes the modal form; it is reached only after both checks pass,
            // so an OK result always comes with PedidosACarregar filled.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// An order item with balance, whether to load it and how much.
        /// </summary>
        public class Linha
        {
            public PedidosComSaldoAEmbarcarDTO.Item Item { get; }

            public Linha(PedidosComSaldoAEmbarcarDTO.Item item)
            {
                Item = item;
                // The quantity starts at the whole balance, so ticking a row without editing it
                // loads everything left on that item.
                QuantidadeACarregar = item.Saldo;
            }

            /// <summary>
            /// Starts false, so no row is chosen until the user ticks it.
            /// </summary>
            public bool Carregar { get; set; }
            public int IdPedido => Item.IdPedido;
            public DateTime DataDeEmissao => Item.DataDeEmissao;
            public string NomeDaGranja => Item.NomeDaGranja;
            public string NomeDoItem => Item.NomeDoItem;
            public decimal Saldo => Item.Saldo;
            public decimal QuantidadeACarregar { get; set; }
        }
    }
}
