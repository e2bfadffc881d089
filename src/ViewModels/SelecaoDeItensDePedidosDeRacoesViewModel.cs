/*
 * Wraps a list of DTO items in checkable row view models so a view can show, sort and tick them,
 * then collects the ticked DTOs. The constructor builds one ItemDePedidoVM per DTO inside the
 * bindable Itens list. The toggle methods flip IsChecked for one row or for all rows.
 * AplicaSelecao then reads the checked rows back into ItensSelecionados, which stays null until
 * AplicaSelecao succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GRBase.viewModel;

using GRBase;

using Infra.Type;

namespace ValdaRio.ViewModels
{
  public class SelecaoDeItensDePedidosDeRacoesViewModel : VmBase
  {
    /// <summary>
    /// Source DTOs as given to the constructor; carregaItens reads them only once, at construction.
    /// </summary>
    private readonly List<DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO.Item> itens;

    public ExtendedBindingList<ItemDePedidoVM> Itens { get; } = new ExtendedBindingList<ItemDePedidoVM>();

    private List<DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO.Item> itensSelecionados;

    private readonly ViewServices viewServices = new ViewServices();
    public bool? IsCheckedComutarMarcacao
    {
      get
      {
        return false;
      }
      set
      {
        if (IsCheckedComutarMarcacao == value) { return; }
        NotifyPropertyChanged();
      }
    }
    public List<DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO.Item> ItensSelecionados
    {
      get
      {
        return itensSelecionados;
      }
      private set
      {
        if (Equals(itensSelecionados, value)) { return; }
        itensSelecionados = value;
        NotifyPropertyChanged();
      }
    }

    public SelecaoDeItensDePedidosDeRacoesViewModel(List<DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO.Item> itens)
    {
      this.itens = itens;

      carregaItens();
    }

    public void ComutaMarcacao(int indice)
    {
      try
      {
        Itens[indice].IsChecked = !Itens[indice].IsChecked;
      }
      catch
      { }
    }

    public void ComutaMarcacao(ItemDePedidoVM itemVM)
    {
      try
      {
        itemVM.IsChecked = !itemVM.IsChecked;
      }
      catch
      { }
    }

    public void ComutaMarcacoes()
    {
      try
      {
        // Checks every row if any row is unchecked, otherwise unchecks them all: with 3 of 5
        // checked, 3 < 5 gives true; with 5 of 5, it gives false. With no rows, 0 < 0 gives false
        // and the loop does nothing.
        bool novoEstado = Itens.Count(i => i.IsChecked) < Itens.Count;

        foreach (var vm in Itens)
        {
          vm.IsChecked = novoEstado;
        }

        // Each row already raises its own change notification, and this call also refreshes the
        // whole bound list once.
        Itens.ResetBindings();
      }
      catch
      { }
    }

    public bool AplicaSelecao()
    {
      try
      {
        // The result keeps the current row order, so a prior Ordena call decides the order of the
        // selection. Each call builds a new list, so the setter's reference check passes and
        // listeners are notified.
        ItensSelecionados = Itens.Where(i => i.IsChecked).Select(i => i.Item).ToList();

        return true;
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);

        return false;
      }
      finally
      {
        viewServices.ShowDefaultCursor();
      }
    }

    private void carregaItens()
    {
      try
      {
        // Turns off list-changed events while clearing and refilling, so there is not one
        // notification per row. They are turned back on afterwards and ResetBindings sends a
        // single refresh.
        Itens.RaiseListChangedEvents = false;

        Itens.ClearAll();

        foreach (var item in itens)
        {
          Itens.AddItem(new ItemDePedidoVM(item));
        }

        Itens.RaiseListChangedEvents = true;

        Itens.ResetBindings();
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
      finally
      {
        viewServices.ShowDefaultCursor();
      }
    }

    public void Ordena(string nomeDaPropriedade)
    {
      try
      {
        viewServices.ShowWaitCursor();

        // Sorts the rows by the property named in the argument, such as one of the pass-through
        // properties on ItemDePedidoVM.
        Itens.Sort(nomeDaPropriedade);
      }
      catch (Exception ex)
      {
        viewServices.ShowError(ex);
      }
      finally
      {
        viewServices.ShowDefaultCursor();
      }
    }

    /// <summary>
    /// Row wrapper that holds the DTO, adds a tick state, and exposes read-only pass-through
    /// properties for binding and sorting.
    /// </summary>
    public class ItemDePedidoVM : VmBase
    {
      public DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO.Item Item { get; }

      private bool isChecked;
      public bool IsChecked
      {
        get
        {
          return isChecked;
        }
        set
        {
          if (isChecked == value) { return; }

          isChecked = value;
          NotifyPropertyChanged();
        }
      }

      public string NomeDoItemDeEstoque
      {
        get
        {
          return Item.NomeDoItemDeEstoque;
        }
      }

      public int IdPedido
      {
        get
        {
          return Item.IdPedido;
        }
      }

      public DateTime DataDoPedido
      {
        get
        {
          return Item.DataDoPedido;
        }
      }

      public string NomeDaGranja
      {
        get
        {
          return Item.NomeDaGranja;
        }
      }

      public decimal QuantidadeAjustada
      {
        get
        {
          return Item.QuantidadeAjustada;
        }
      }

      /// <summary>
      /// Exposes the DTO's QuantidadeProgramada under this name.
      /// </summary>
      public decimal QuantidadePlanejada
      {
        get
        {
          return Item.QuantidadeProgramada;
        }
      }

      public decimal SaldoAPlanejar
      {
        get
        {
          // Amount still left, for example an adjusted quantity of 100 minus a programmed quantity
          // of 40 gives 60. The result is negative if more is programmed than adjusted.
          return Item.QuantidadeAjustada - QuantidadePlanejada;
        }
      }

      public ItemDePedidoVM(DataTransfer.DTO.ItensDePedidosDeRacaoAProgramarDTO.Item item)
      {
        Item = item;
      }
    }
  }
}
