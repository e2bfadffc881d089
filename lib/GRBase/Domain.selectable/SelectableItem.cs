namespace Domain.selectable
{
    /// <summary>
    /// Opção de uma lista de seleção.
    /// </summary>
    public class SelectableItem
    {
        public int Id { get; set; }
        public string Caption { get; set; }
        public bool IsSelected { get; set; }
        public object Objeto { get; set; }

        public override string ToString() => Caption;
    }
}
