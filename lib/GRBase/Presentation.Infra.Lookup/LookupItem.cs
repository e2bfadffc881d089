namespace Presentation.Infra.Lookup
{
    /// <summary>
    /// Item de uma lista de escolha: o identificador, o texto mostrado e o objeto que ele representa.
    /// </summary>
    public class LookupItem
    {
        public int Id { get; }
        public string Caption { get; }
        public object Data { get; }

        public LookupItem(int id, string caption, object data)
        {
            Id = id;
            Caption = caption;
            Data = data;
        }

        public override string ToString() => Caption;
    }
}
