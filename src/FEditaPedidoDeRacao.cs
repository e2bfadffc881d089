/*
 * Edits a ration order entity for one farm. IdGranja and DataDeEmissao are notifying wrappers over
 * the entity, so the farm combo and the date box bind to the form itself, while the grid shows the
 * items through a BindingList. The toolbar adds or removes items in that list. Save validates,
 * sends the order to the service with the session id, copies back the id and timestamp, fills
 * Proxy with the farm name and totals, and closes with OK. Any failure shows a message and keeps
 * the form open.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.entity;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using GRBase.generico.Views;
using MyDate = Infra.TypeExtension.MyDate;
using WebserviceClients.Services;
using Pedido = DataTransfer.DTO.PedidosDeRacaoDTO.Pedido;

namespace ValdaRio
{
    /// <summary>
    /// Inclui ou altera um pedido de rações de uma granja; depois de gravar, preenche a linha da lista.
    /// </summary>
    public partial class FEditaPedidoDeRacao : GenericFormModal
    {
        private readonly PedidoDeRacao pedido;
        /// <summary>
        /// Wraps pedido.Itens without copying it, so adds and removals in the grid change the
        /// entity's own list, which is then saved and summed.
        /// </summary>
        private readonly BindingList<ItemDePedidoDeRacao> itens;

        /// <summary>
        /// A linha da lista de pedidos, preenchida depois da gravação.
        /// </summary>
        public Pedido Proxy { get; }

        public int IdGranja
        {
            get => pedido.IdGranja;
            set
            {
                if (IdGranja == value)
                    return;
                pedido.IdGranja = value;
                NotifyPropertyChanged("IdGranja");
            }
        }

        public string DataDeEmissao
        {
            // An unset date (DateTime.MinValue) shows as empty text.
            get => pedido.DataDeEmissao == DateTime.MinValue ? string.Empty : pedido.DataDeEmissao.ToString("dd/MM/yyyy");
            set
            {
                // Compares the displayed text, so retyping the same date leaves the entity alone
                // and raises no notification.
                if (string.Equals(DataDeEmissao, value, StringComparison.Ordinal))
                    return;
                pedido.DataDeEmissao = MyDate.FormatAndParse(value);
                NotifyPropertyChanged("DataDeEmissao");
            }
        }

        public FEditaPedidoDeRacao(PedidoDeRacao pedido, Pedido proxy)
        {
            InitializeComponent();
            this.pedido = pedido;
            Proxy = proxy;
            itens = new BindingList<ItemDePedidoDeRacao>(pedido.Itens);
        }

        public override void AtribuiDataSources()
        {
            cbGranja.DataSource = CacheLocal.GranjasAutorizadasAoUsuario.OrderBy(g => g.Nome).ToList();
            gridItens.DataSource = itens;
        }

        public override void AtribuiDataBindings()
        {
            cbGranja.DataBindings.Add("SelectedValue", this, "IdGranja", true, DataSourceUpdateMode.OnPropertyChanged);
            // This binding writes only on validation, which is why Save calls ValidateChildren
            // first; the combo above writes as soon as a farm is chosen.
            tbDataDeEmissao.TextBox.DataBindings.Add("Text", this, "DataDeEmissao", true, DataSourceUpdateMode.OnValidation);
        }

        private void view_Load(object sender, EventArgs e)
        {
            // Sources go first so the SelectedValue binding has the farm list to select from.
            AtribuiDataSources();
            AtribuiDataBindings();
            // A new order starts on no farm, so the user has to choose one.
            if (pedido.IdGranja == 0)
                cbGranja.SelectedIndex = -1;
        }

        private void btIncluirItem_Click(object sender, EventArgs e)
        {
            try
            {
                var racoes = new ExtendedSelectableListFactory().Create(Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.IsRacao).OrderBy(i => i.Nome));
                using (var tela = new SelecionaItemView("Selecione a ração", racoes))
                {
                    if (tela.ShowDialog(this) != DialogResult.OK)
                        return;
                    // Each stock item may appear only once per order.
                    if (itens.Any(i => i.IdItemDeEstoque == tela.ItemSelecionado.Id))
                    {
                        showInfo("A ração já consta no pedido!");
                        return;
                    }
                    // Quantities start at their defaults and are typed in the grid.
                    itens.Add(new ItemDePedidoDeRacao { IdItemDeEstoque = tela.ItemSelecionado.Id, NomeDoItemDeEstoque = tela.ItemSelecionado.Caption });
                }
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }

        private void btExcluirItem_Click(object sender, EventArgs e)
        {
            var indice = gridItens.SelectedIndex();
            if (indice >= 0)
                itens.RemoveAt(indice);
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateChildren pushes the typed date into the entity and EndEdit commits a
                // cell still being edited, so the save sends what is on screen.
                ValidateChildren();
                gridItens.EndEdit();
                showWaitCursor();

                var identificador = Racao.SalvaPedido(Login.SessionId, pedido);
                pedido.Id = identificador.Id;
                pedido.TimeStamp = identificador.TimeStamp;

                Proxy.IdPedidoDeRacao = pedido.Id;
                Proxy.DataDeEmissao = pedido.DataDeEmissao;
                // Null when the farm is not among the user's authorized farms.
                Proxy.NomeDaGranja = CacheLocal.GranjasAutorizadasAoUsuario.FirstOrDefault(g => g.Id == pedido.IdGranja)?.Nome;
                // Totals cover every item; for example, items of 1000 and 500 kg ordered give
                // 1500.
                Proxy.QuantidadePedida = pedido.Itens.Sum(i => i.QuantidadePedida);
                Proxy.QuantidadeAjustada = pedido.Itens.Sum(i => i.QuantidadeAjustada);

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }
    }
}
