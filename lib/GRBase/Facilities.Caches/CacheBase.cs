namespace Facilities.Caches
{
    /// <summary>
    /// Cache de cadastros do servidor, carregado no primeiro uso e recarregado por Atualiza.
    /// </summary>
    public abstract class CacheBase
    {
        private bool carregado;

        /// <summary>
        /// Recarrega os dados do servidor.
        /// </summary>
        public void Atualiza()
        {
            carrega();
            carregado = true;
        }

        protected abstract void carrega();

        protected void garanteCarga()
        {
            if (!carregado)
                Atualiza();
        }
    }
}
