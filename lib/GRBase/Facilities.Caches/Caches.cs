/*
 * Each CacheBase subclass keeps one list fetched from a RacoesAPI route with RestClient.Get in
 * carrega. Every public reader first calls garanteCarga, so the first read triggers the load, and
 * later reads use the held list until Cache.Atualiza reloads it. Lookups by id scan the list with
 * FirstOrDefault and give null for an unknown id. ItemDeEstoque classifies itself through the
 * shared GrupoDeEstoqueCache, so reading its flags can load that cache as well.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    public class UnidadeDeMedidaCache : CacheBase
    {
        private List<UnidadeDeMedidaDTO> unidades;

        public IEnumerable<UnidadeDeMedidaDTO> Unidades
        {
            get { garanteCarga(); return unidades; }
        }

        /// <summary>
        /// Unidades returns this list object itself; a reload assigns a new list, so a reference a
        /// caller kept still holds the old data.
        /// </summary>
        protected override void carrega() => unidades = RestClient.Get<List<UnidadeDeMedidaDTO>>("RacoesAPI/UnidadesDeMedida");
    }

    public class GrupoDeEstoqueCache : CacheBase
    {
        private List<GrupoDeEstoqueDTO> grupos;

        public GrupoDeEstoqueDTO Consulta(int id)
        {
            garanteCarga();
            // A linear scan on every call; the three ItemDeEstoque flags each repeat it on every
            // read.
            return grupos.FirstOrDefault(g => g.Id == id);
        }

        protected override void carrega() => grupos = RestClient.Get<List<GrupoDeEstoqueDTO>>("RacoesAPI/GruposDeEstoque");
    }

    /// <summary>
    /// Item de estoque do cache; o grupo diz se é ração, ingrediente ou medicamento.
    /// </summary>
    public class ItemDeEstoque : CadastroDeItemDeEstoqueDTO
    {
        /// <summary>
        /// An unknown group makes Consulta return null, and the == true comparison turns that null
        /// into false instead of throwing.
        /// </summary>
        public bool IsRacao => Cache.GrupoDeEstoqueCache.Consulta(IdGrupo)?.IsRacao == true;
        public bool IsIngredienteParaRacao => Cache.GrupoDeEstoqueCache.Consulta(IdGrupo)?.IsIngredienteParaRacao == true;
        public bool IsMedicamentoVeterinario => Cache.GrupoDeEstoqueCache.Consulta(IdGrupo)?.IsMedicamentoVeterinario == true;
    }

    public class ItemDeEstoqueCache : CacheBase
    {
        private List<ItemDeEstoque> itens;

        public IEnumerable<ItemDeEstoque> ItensAtivos
        {
            // The returned sequence is lazy but bound to the list object held at the moment of the
            // read, so a reload afterwards does not change what it yields.
            get { garanteCarga(); return itens.Where(i => i.Ativo); }
        }

        public ItemDeEstoque Consulta(int id)
        {
            garanteCarga();
            return itens.FirstOrDefault(i => i.Id == id);
        }

        protected override void carrega() => itens = RestClient.Get<List<ItemDeEstoque>>("RacoesAPI/ItensDeEstoque");
    }

    public class ParametroDeSistemaCache : CacheBase
    {
        private List<ParametroDeSistemaDTO> parametros;

        /// <summary>
        /// Valor inteiro do parâmetro; 0 quando não está configurado.
        /// </summary>
        public int ValorDeParametroAsInt(string nome) => int.TryParse(valor(nome), out var v) ? v : 0;

        public bool ValorDeParametroAsBool(string nome)
        {
            // Trims and uppercases before comparing, so " s " becomes "S" and gives true. A
            // missing parameter leaves v null, which gives false.
            var v = valor(nome)?.Trim().ToUpperInvariant();
            return v == "TRUE" || v == "S" || v == "1";
        }

        private string valor(string nome)
        {
            garanteCarga();
            // Names are compared with ordinal, case-sensitive string equality; when a name appears
            // more than once, the first in server order wins.
            return parametros.FirstOrDefault(p => p.Nome == nome)?.Valor;
        }

        protected override void carrega() => parametros = RestClient.Get<List<ParametroDeSistemaDTO>>("RacoesAPI/ParametrosDeSistema");
    }

    /// <summary>
    /// Only the full list is cached here; LocaisPermitidos skips garanteCarga and calls the server
    /// again on every read.
    /// </summary>
    public class LocalDeArmazenagemCache : CacheBase
    {
        private List<LocalDeArmazenagemDTO> locais;

        public LocalDeArmazenagemDTO Consulta(int id)
        {
            garanteCarga();
            return locais.FirstOrDefault(l => l.Id == id);
        }

        /// <summary>
        /// Os locais em que o usuário da sessão pode lançar.
        /// </summary>
        public IEnumerable<LocalDeArmazenagemDTO> LocaisPermitidos => RestClient.Get<List<LocalDeArmazenagemDTO>>("RacoesAPI/LocaisDeArmazenagem/PermitidosAoUsuario");

        protected override void carrega() => locais = RestClient.Get<List<LocalDeArmazenagemDTO>>("RacoesAPI/LocaisDeArmazenagem");
    }

    public class AnoAgricolaCache : CacheBase
    {
        private List<AnoAgricolaDTO> anos;

        public List<AnoAgricolaDTO> AnosAgricolas
        {
            get { garanteCarga(); return anos; }
        }

        protected override void carrega() => anos = RestClient.Get<List<AnoAgricolaDTO>>("RacoesAPI/AnosAgricolas");
    }

    public class EmpresaCache : CacheBase
    {
        private List<EmpresaDTO> empresas;

        public EmpresaDTO Consulta(int id)
        {
            garanteCarga();
            return empresas.FirstOrDefault(e => e.Id == id);
        }

        public IEnumerable<EmpresaDTO> EmpresasAtivas
        {
            get { garanteCarga(); return empresas.Where(e => e.Ativa); }
        }

        protected override void carrega() => empresas = RestClient.Get<List<EmpresaDTO>>("RacoesAPI/Empresas");
    }

    public class ClienteFornecedorCache : CacheBase
    {
        private List<ClienteFornecedorDTO> clientesFornecedores;

        /// <summary>
        /// O cliente ou fornecedor, ou nulo quando o identificador é nulo ou desconhecido.
        /// </summary>
        public ClienteFornecedorDTO Consulta(int? id)
        {
            garanteCarga();
            return clientesFornecedores.FirstOrDefault(c => c.Id == id);
        }

        public IEnumerable<ClienteFornecedorDTO> FornecedoresAtivos
        {
            // FornecedoresAtivos and VeterinariosAtivos filter the same list, so an entry flagged
            // as both supplier and veterinarian appears in both.
            get { garanteCarga(); return clientesFornecedores.Where(c => c.Ativo && c.IsFornecedor); }
        }

        public IEnumerable<ClienteFornecedorDTO> VeterinariosAtivos
        {
            get { garanteCarga(); return clientesFornecedores.Where(c => c.Ativo && c.IsVeterinario); }
        }

        protected override void carrega() => clientesFornecedores = RestClient.Get<List<ClienteFornecedorDTO>>("RacoesAPI/ClientesFornecedores");
    }
}
