namespace GRBase.Interfaces
{
    /// <summary>
    /// View model com busca textual sobre os seus itens.
    /// </summary>
    public interface ISearchable
    {
        /// <summary>
        /// Texto a localizar; cada alteração refaz a busca.
        /// </summary>
        string TextToSearch { get; set; }
    }
}
