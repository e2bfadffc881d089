using System.Collections;
using Newtonsoft.Json;

namespace Domain.service
{
    /// <summary>
    /// Cópias profundas de objetos serializáveis.
    /// </summary>
    public static class CloneObject<T>
    {
        /// <summary>
        /// Cria uma cópia profunda da origem.
        /// </summary>
        public static T Clone(T origem) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(origem));

        /// <summary>
        /// Copia o estado da origem para o próprio objeto de destino, que continua sendo a mesma instância.
        /// </summary>
        public static void Clone(T origem, ref T destino)
        {
            if (destino is IList lista)
                lista.Clear();
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(origem), destino);
        }
    }
}
