/*
 * Holds one shared instance of each registry cache as static properties, so every caller reads the
 * same loaded data. Atualiza lets a caller reload a chosen set of them together.
 */
using System.Collections.Generic;

namespace Facilities.Caches
{
    /// <summary>
    /// Os caches de cadastros do sistema.
    /// </summary>
    public static class Cache
    {
        public static UnidadeDeMedidaCache UnidadeDeMedidaCache { get; } = new UnidadeDeMedidaCache();
        public static GrupoDeEstoqueCache GrupoDeEstoqueCache { get; } = new GrupoDeEstoqueCache();
        public static ItemDeEstoqueCache ItemDeEstoqueCache { get; } = new ItemDeEstoqueCache();
        public static ParametroDeSistemaCache ParametroDeSistemaCache { get; } = new ParametroDeSistemaCache();
        public static LocalDeArmazenagemCache LocalDeArmazenagemCache { get; } = new LocalDeArmazenagemCache();
        public static AnoAgricolaCache AnoAgricolaCache { get; } = new AnoAgricolaCache();
        public static EmpresaCache EmpresaCache { get; } = new EmpresaCache();
        public static ClienteFornecedorCache ClienteFornecedorCache { get; } = new ClienteFornecedorCache();

        /// <summary>
        /// Recarrega os caches da lista.
        /// </summary>
        public static void Atualiza(List<CacheBase> caches)
        {
            // Reloads the caches in list order, each through CacheBase.Atualiza; an exception from
            // one leaves the caches after it unreloaded.
            foreach (var c in caches)
                c.Atualiza();
        }
    }
}
