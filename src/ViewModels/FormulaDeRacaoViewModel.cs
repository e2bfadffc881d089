/*
 * Edits one feed formula held in a FormulaDeRacaoDTO. The constructor wraps each ingredient in an
 * ItemVM and appends one SumarioVM as the last row; that row reads its totals live from the same
 * DTO. Every edit writes straight into that shared DTO, so the grid, the totals row and the later
 * save, Excel and PDF outputs all see the same data. Adding an ingredient asks the view for a
 * stock item, fetches its average cost over REST and inserts the row above the totals. Salva
 * validates, posts the DTO, copies back the returned identity and version, then closes the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Cache = Facilities.Caches.Cache;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.viewModel;
using ValdaRio.Builders;
using ValdaRio.Interfaces;
using Infra.Type;
using Newtonsoft.Json;
using NPOI.HPSF;
using NPOI.SS.Formula.Functions;
using NPOI.SS.Formula.PTG;
using WebserviceClients.Rest;
using App = Presentation.Infra.Context.Context;
using FileWriter = Facilities.classes.FileWriter;
using Login = Facilities.classes.Login;
using MyDate = Infra.TypeExtension.MyDate;
using StringExtension = Infra.TypeExtension.StringExtension;

namespace ValdaRio.ViewModels
{
   public class FormulaDeRacaoViewModel : VmBase
   {
      private readonly IFormulaDeRacaoView view;

      /// <summary>
      /// Shared by reference with every ItemVM and the SumarioVM, so a change made through any row
      /// is what Salva posts and what the exporters read.
      /// </summary>
      private readonly FormulaDeRacaoDTO formula;

      public bool IsModoConsulta { get; }

      public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();

      /// <summary>
      /// Read from the parameter cache on each access. When true, valida also rejects any
      /// ingredient tolerance above 100.
      /// </summary>
      public bool IsHabilitarToleranciaFormulas => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("RACOES_HABILITAR_TOLERANCIA_FORMULAS");

      /// <summary>
      /// Storage location passed to the average-cost lookup when an ingredient is added.
      /// </summary>
      public int IdLocalDeArmazenagemFabrica => Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("RACOES_ID_LOCAL_DE_ARMAZENAGEM");

      /// <summary>
      /// Depends on carregaItens adding the SumarioVM last and on IncluiItem inserting above it. It
      /// yields null when Itens is empty, or when the last row is not a SumarioVM.
      /// </summary>
      public SumarioVM Sumario
      {
         get
         {
            if (!Itens.Any())
               return null;

            return Itens.Last() as SumarioVM;
         }
      }

      /// <summary>
      /// Header label/value pairs for the PDF built in GeraPdf. The dictionary is rebuilt on each
      /// read, so it shows current DTO values; with "##0.00" a percentage of 7.5 prints as 7.50.
      /// </summary>
      public Dictionary<string, string> FilterDescriptions =>
         new Dictionary<string, string>()
         {
            {"Produto: ", formula.NomeDoProduto},
            {"Versão: ", formula.Versao.ToString()},
            {"Implantada por: ", formula.NomeDoUsuario},
            {"Data da Implantação:   ", formula.DataDaImplantacao.ToString("dd/MM/yyyy")},
            {"Milho grão seco (%): ", formula.PercentagemMilhoSeco.ToString("##0.00")},
            {"Milho grão úmido (%): ", formula.PercentagemMilhoUmido.ToString("##0.00")}
         };

      public string NomeDoProduto => formula.NomeDoProduto;

      public int Versao => formula.Versao;

      public string NomeDoUsuario => formula.NomeDoUsuario;

      public string DataDaImplantacao
      {
         // DateTime.MinValue marks an unset date and is shown as empty text.
         get => formula.DataDaImplantacao == DateTime.MinValue ? string.Empty : formula.DataDaImplantacao.ToString("dd/MM/yyyy");
 
         set
         {
            // The comparison is against the formatted text, so retyping the same date neither
            // re-parses nor notifies.
            if (string.Equals(DataDaImplantacao, value, StringComparison.Ordinal))
               return;

            formula.DataDaImplantacao = MyDate.FormatAndParse(value);

            notify(nameof(DataDaImplantacao));
         }
      }

      public decimal PercentagemMilhoSeco
      {
         get => formula.PercentagemMilhoSeco;
         set
         {
            // An unchanged value skips both the write and the notification; PercentagemMilhoUmido
            // below follows the same rule.
            if (decimal.Equals(PercentagemMilhoSeco, value))
               return;

            formula.PercentagemMilhoSeco = value;

            notify(nameof(PercentagemMilhoSeco));
         }
      }

      public decimal PercentagemMilhoUmido
      {
         get => formula.PercentagemMilhoUmido;
         set
         {
            if (decimal.Equals(PercentagemMilhoUmido, value))
               return;

            formula.PercentagemMilhoUmido = value;

            notify(nameof(PercentagemMilhoUmido));
         }
      }

      /// <summary>
      /// Rebuilt on every read and used by both pickers. It holds active stock items that are feed
      /// ingredients, feeds or veterinary medicines, measured in a unit abbreviated "KG" in any
      /// letter case, sorted by name.
      /// </summary>
      private ExtendedSelectableList ItensDeEstoque
      {
         get
         {
            // Several units can match the case-insensitive "KG" test, so their ids are collected
            // into a list for the Contains check below.
            var idUnidades = Cache.UnidadeDeMedidaCache.Unidades
               .Where(u => u.Abreviatura.ToUpper() == "KG")
               .Select(u => u.Id)
               .ToList();
               
            var itens = Cache.ItemDeEstoqueCache.ItensAtivos
               .Where(i => (i.IsIngredienteParaRacao || i.IsRacao || i.IsMedicamentoVeterinario) && idUnidades.Contains(i.IdUnidade))
               .OrderBy(i => i.Nome)
               .ToList();

            return new ExtendedSelectableListFactory().Create(itens);
         }
      }

      public FormulaDeRacaoViewModel(IFormulaDeRacaoView view, FormulaDeRacaoDTO formula, bool isModoConsulta)
      {
         this.view = view;
         this.formula = formula;

         IsModoConsulta = isModoConsulta;

         // Must run after formula is assigned, because it reads formula.Itens.
         carregaItens();
      }

      public void IncluiItem()
      {
         try
         {
            var itemDeEstoque = view.SelecionaItem("Selecione o ingrediente", ItensDeEstoque);
            if (itemDeEstoque == null)
               return;

            // A product already in the composition is refused. Through this path, each IdProduto
            // therefore appears at most once.
            if (formula.Itens.Any(i => i.IdProduto == itemDeEstoque.Id))
            {
               view.showInfo("O ingrediente já consta na composição da ração!");
               return;
            }

            view.showWaitCursor();
            
            // When the call returns null, CustoUnitario falls back to 0. The ingredient's cost
            // then stays 0 for any quantity.
            var custo = RestClient.Get<CustoMedioDeEstoqueDTO>(@"EstoquesAPI/CustosMediosDosEstoques/CustoMedio", IdLocalDeArmazenagemFabrica, itemDeEstoque.Id);
            
            view.showDefaultCursor();

            var item = new FormulaDeRacaoDTO.Item()
            {
               IdProduto = itemDeEstoque.Id,
               NomeDoProduto = itemDeEstoque.Caption,
               CustoUnitario = custo?.CustoMedio ?? 0m
            };
            
            // The item is added to the DTO as well as the grid, because the totals row sums the
            // DTO's items.
            formula.Itens.Add(item);

            var itemVM = new ItemVM(item);
            // This subscription is what keeps the totals row in step when this row's quantity is
            // edited.
            itemVM.QuantidadeAlterada += itemVM_QuantidadeChanged;

            // Inserted at Itens.LastIndex, the same index that ExcluiItem treats as the totals row
            // and refuses to delete.
            Itens.InsertNewItem(Itens.LastIndex, itemVM);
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
      /// Removes the row at indice from both the DTO and the grid. A negative index and the totals
      /// row are ignored, and an index past the end is swallowed without a message.
      /// </summary>
      public void ExcluiItem(int indice)
      {
         try
         {
            if (indice < 0 || indice == Itens.LastIndex)
               return;

            var itemVM = Itens[indice];

            // The item leaves the DTO before the refresh, so the totals recomputed below no longer
            // count it.
            formula.Itens.Remove(itemVM.Item);
            
            Itens.RemoveItem(itemVM);

            Sumario?.NotifyAll();
         }
         catch (ArgumentOutOfRangeException)
         {
            /// Não faz nada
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
      /// valida throws a single message listing every problem; it is shown and the view stays open.
      /// On success, the returned id, timestamp and version (parsed from Dados) are written into
      /// the DTO before the view is closed with true.
      /// </summary>
      public void Salva()
      {
         try
         {
            valida();

            view.showWaitCursor();
            var identificador = RestClient.Post<IdentificadorDTO>(@"RacoesAPI/FormulasDeRacoes/SalvaFormula", formula);
            formula.Id = identificador.Id;
            formula.TimeStamp = identificador.TimeStamp;
            formula.Versao = StringExtension.ToInt(identificador.Dados);
               
            view.Fecha(true);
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
      /// Chooses the product the formula yields, from the same list as the ingredients. IdProduto
      /// is not exposed as a property, so only the name is notified.
      /// </summary>
      public void SelecionaItemDeEstoque()
      {
         try
         {
            var itemDeEstoque = view.SelecionaItem("Selecione o produto", ItensDeEstoque);

            if (itemDeEstoque == null)
               return;

            formula.IdProduto = itemDeEstoque.Id;
            formula.NomeDoProduto = itemDeEstoque.Caption;

            notify(nameof(NomeDoProduto));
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

      public void GeraExcel()
      {
         try
         {
            var fileName = new Writers.FormulaDeRacaoExcelWriter().Write(formula);
            view.ApresentaDocumentoExcel(fileName);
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
      /// Returns the path written by FileWriter, or null after the error has been shown.
      /// </summary>
      public string GeraPdf()
      {
         try
         {
            view.showWaitCursor();
            var output = FormulaDeRacaoPdfBuilder.Build(formula, "Fórmula de Ração", FilterDescriptions, App.NomeDoAplicativo, false);

            return FileWriter.Write(output);
         }
         catch (Exception e)
         {
            view.showMessage(e);
            return null;
         }
         finally
         {
            view.showDefaultCursor();
         }
      }

      /// <summary>
      /// Ingredient rows come first and the single SumarioVM last; Sumario and the LastIndex checks
      /// rely on that order. Bindings are reset once, after all rows are added.
      /// </summary>
      private void carregaItens()
      {
         foreach (var item in formula.Itens)
         {
            var itemVM = new ItemVM(item);
            itemVM.QuantidadeAlterada += itemVM_QuantidadeChanged;
            Itens.AddItem(itemVM);
         }

         Itens.AddItem(new SumarioVM(formula));

         Itens.ResetBindings();
      }
      
      /// <summary>
      /// Collects every failure as its own line and throws only if at least one was found. For
      /// example, 60% dry plus 50% wet corn gives 110 and fails, while exactly 100 passes.
      /// </summary>
      private void valida()
      {
         var builder = new StringBuilder();
         
         if (formula.IdProduto == 0)
            builder.AppendLine("Produto não informado!");

         if ((formula.PercentagemMilhoSeco + formula.PercentagemMilhoUmido) > 100)
            builder.AppendLine("A percentagem máxima de milho é 100%!");

         if (formula.Itens.Count == 0)
            builder.AppendLine("Nenhum ingrediente informado!");

         if (IsHabilitarToleranciaFormulas)
         {
            if (formula.Itens.Any(i => i.Tolerancia > 100))
               builder.AppendLine("Tolerância acima do limite de 100%");
         }

         if (builder.Length > 0)
            throw new Exception(builder.ToString());
      }

      private void itemVM_QuantidadeChanged()
      {
         Sumario?.NotifyAll();
      }
      
      /// <summary>
      /// One ingredient row. Its getters read through to the DTO item, and its members are virtual
      /// so SumarioVM can replace them with totals.
      /// </summary>
      public class ItemVM : VmBase
      {
         public FormulaDeRacaoDTO.Item Item { get; }

         /// <summary>
         /// A parameterless handler, so subscribers learn that some quantity changed but not which
         /// row.
         /// </summary>
         public delegate void EventHandler();
         public event EventHandler QuantidadeAlterada;

         public virtual int? Id => Item.Id;
         public virtual int? IdFormulaDeRacao => Item.IdFormulaDeRacao;
         public virtual int? IdProduto => Item.IdProduto;
         public virtual string NomeDoProduto => Item.NomeDoProduto;
         /// <summary>
         /// A typed quantity recomputes the ingredient cost and reports the change to the totals row.
         /// </summary>
         public virtual decimal Quantidade
         {
            get => Item.Quantidade;
            set
            {
               if (decimal.Equals(Item.Quantidade, value))
                  return;

               Item.Quantidade = value;
               // For example, a quantity of 12.5 at a unit cost of 2.40 stores an ingredient cost
               // of 30.00.
               Item.CustoDoIngrediente = value * Item.CustoUnitario;
               notify(nameof(Quantidade), nameof(CustoDoIngrediente));
               QuantidadeAlterada?.Invoke();
            }
         }
         public virtual decimal? Tolerancia
         {
            // A stored tolerance of 0 shows as an empty cell, and clearing the cell stores 0, so
            // zero and "none" are the same value.
            get => Item.Tolerancia == 0 ? (decimal?)null : Item.Tolerancia;
            set
            {
               if (decimal.Equals(Item.Tolerancia, value ?? 0))
                  return;

               Item.Tolerancia = value ?? 0;
               notify(nameof(Tolerancia));
            }
         }
         public virtual decimal? CustoUnitario => Item.CustoUnitario;
         public virtual decimal CustoDoIngrediente => Item.CustoDoIngrediente;

         public ItemVM()
         {
         }

         public ItemVM(FormulaDeRacaoDTO.Item item)
         {
            Item = item;
         }
      }

      /// <summary>
      /// Totals row: identity, tolerance and unit-cost columns return null so they display blank.
      /// Quantity and ingredient cost are summed from the DTO on every read; items of 12.5 and 7.5
      /// give a total of 20.
      /// </summary>
      public class SumarioVM : ItemVM
      {
         private readonly FormulaDeRacaoDTO formula;
         
         public override int? Id => null;
         public override int? IdFormulaDeRacao => null;
         public override int? IdProduto => null;
         public override string NomeDoProduto => null;
         public override decimal Quantidade => formula.Itens.Sum(f => f.Quantidade);
         public override decimal? Tolerancia => null;
         public override decimal? CustoUnitario => null;
         public override decimal CustoDoIngrediente => formula.Itens.Sum(f => f.CustoDoIngrediente);

         public SumarioVM(FormulaDeRacaoDTO formula)
         {
            this.formula = formula;
         }
      }
   }
}
