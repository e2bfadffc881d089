namespace Domain.Models
{
    // Imported by the report view models; it holds no member the module calls.
    public static class Modelos
    {
    }
}
