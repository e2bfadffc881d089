using System.Drawing;

namespace Facilities.classes
{
    /// <summary>
    /// Fontes comuns das telas.
    /// </summary>
    public static class Fontes
    {
        /// <summary>
        /// A fonte das grades em negrito, para as linhas de totais.
        /// </summary>
        public static readonly Font Bold = new Font("Tahoma", 8.25F, FontStyle.Bold);
    }
}
