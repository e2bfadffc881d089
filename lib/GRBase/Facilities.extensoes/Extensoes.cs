namespace Facilities.extensoes
{
    // Imported by the formula list view model; it holds no member the module calls.
    public static class Extensoes
    {
    }
}
