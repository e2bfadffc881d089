namespace IxsaVan.exceptions
{
    // Imported by the micro and meso weighing view model; it holds no member the module calls.
    public static class Exceptions
    {
    }
}
