/*
 * Rebuilds a tree view's node collection from a production tree DTO. Every year becomes a level-0
 * node, each of its weeks a level-1 child, and each day of a week a level-2 leaf. Every node keeps
 * its source object in Dados and a link to its parent.
 */
using DataTransfer.DTO;
using Presentation.Infra.Tree;
using System;
using System.Collections.ObjectModel;
using static DataTransfer.DTO.ArvoreDeProducoesDeRacoesDTO;

namespace ValdaRio.ViewModels
{
  /// <summary>
  /// Os nós de ano, semana e dia (quando a árvore traz os dias) de uma árvore de semanas.
  /// </summary>
  internal static class ArvoreDeSemanas
  {
    public static void Carrega(ObservableCollection<TreeItem> nodes, ArvoreDeProducoesDeRacoesDTO arvore)
    {
      // Clearing first makes a second load replace the tree instead of appending to it.
      nodes.Clear();
      foreach (NodeAno ano in arvore.Anos)
      {
        TreeItem noAno = new TreeItem { Nivel = 0, Dados = ano, Texto = ano.Ano.ToString(), FontSize = "12", Nodes = new ObservableCollection<TreeItem>() };
        nodes.Add(noAno);
        foreach (NodeSemana semana in ano.Semanas)
        {
          TreeItem noSemana = new TreeItem { Nivel = 1, Dados = semana, Parent = noAno, FontSize = "12", Nodes = new ObservableCollection<TreeItem>(),
            Texto = string.Format("Semana {0:00} - {1:dd/MM} a {2:dd/MM}", semana.Numero, semana.DataInicial, semana.DataFinal) };
          noAno.Nodes.Add(noSemana);
          foreach (DateTime dia in semana.Dias)
            noSemana.Nodes.Add(new TreeItem { Nivel = 2, Dados = dia, Parent = noSemana, FontSize = "12", Texto = string.Format("{0:dd/MM/yyyy} - {0:dddd}", dia) });
        }
      }
    }
  }
}
