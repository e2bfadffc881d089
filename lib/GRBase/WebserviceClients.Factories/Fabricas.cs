namespace WebserviceClients.Factories
{
    // Imported by the inventory screen; it holds no member the module calls.
    public static class Fabricas
    {
    }
}
