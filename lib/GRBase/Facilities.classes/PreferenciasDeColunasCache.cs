using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Facilities.classes
{
    /// <summary>
    /// As colunas que o usuário escondeu em cada tela, guardadas nas preferências dele.
    /// </summary>
    public static class PreferenciasDeColunasCache
    {
        /// <summary>
        /// Os nomes das colunas escondidas na tela.
        /// </summary>
        public static List<string> ColunasEscondidas(string chave) =>
            JsonConvert.DeserializeObject<List<string>>(Login.GetPreferencia("Colunas." + chave, "[]"));

        public static void GuardaColunasEscondidas(string chave, IEnumerable<string> nomes) =>
            Login.SetPreferencia("Colunas." + chave, JsonConvert.SerializeObject(nomes.ToList()));

        /// <summary>
        /// Esconde as colunas que o usuário escondeu na tela.
        /// </summary>
        public static void AplicaPreferencias(string chave, DataGridViewColumnCollection colunas)
        {
            var escondidas = ColunasEscondidas(chave);
            foreach (DataGridViewColumn c in colunas)
                c.Visible = !escondidas.Contains(c.Name);
        }

        /// <summary>
        /// Esconde as colunas que o usuário escondeu na grade WPF da tela.
        /// </summary>
        public static void AplicaPreferencias(string chave, System.Windows.Controls.DataGrid grade)
        {
            var escondidas = ColunasEscondidas(chave);
            foreach (var c in grade.Columns)
                c.Visibility = escondidas.Contains(NomeDaColuna(c)) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// O nome de uma coluna WPF nas preferências: a propriedade pela qual ela ordena, ou o seu título.
        /// </summary>
        public static string NomeDaColuna(System.Windows.Controls.DataGridColumn coluna) =>
            string.IsNullOrEmpty(coluna.SortMemberPath) ? coluna.Header?.ToString() : coluna.SortMemberPath;
    }
}
