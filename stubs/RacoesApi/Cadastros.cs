// Stand-in for the company server: the master data the client caches, and the stock average costs.
using System.Globalization;
using System.Linq;

namespace RacoesApi
{
    public static class Cadastros
    {
        public static void Registra(Servidor s)
        {
            s.Get("RacoesAPI/UnidadesDeMedida", p => s.Dados.UnidadesDeMedida);
            s.Get("RacoesAPI/GruposDeEstoque", p => s.Dados.GruposDeEstoque);
            s.Get("RacoesAPI/ItensDeEstoque", p => s.Dados.ItensDeEstoque);
            s.Get("RacoesAPI/ParametrosDeSistema", p => s.Dados.ParametrosDeSistema);
            s.Get("RacoesAPI/LocaisDeArmazenagem", p => s.Dados.LocaisDeArmazenagem);
            s.Get("RacoesAPI/AnosAgricolas", p => s.Dados.AnosAgricolas);
            s.Get("RacoesAPI/Granjas", p => s.Dados.Granjas);
            s.Get("RacoesAPI/Granjas/AutorizadasAoUsuario", p => s.Dados.Granjas.Where(g => s.Usuario?.Granjas.Contains(g.Id) == true).ToList());
            // Local, item: the average cost there, or null when the item has none.
            s.Get("EstoquesAPI/CustosMediosDosEstoques/CustoMedio", p => s.Dados.CustosMedios.FirstOrDefault(c =>
                c.IdLocalDeArmazenagem == int.Parse(p[0], CultureInfo.InvariantCulture) && c.IdItemDeEstoque == int.Parse(p[1], CultureInfo.InvariantCulture)));
        }
    }
}
