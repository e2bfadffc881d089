namespace Domain.CustomExceptions
{
    // Imported by the sensitivity grid view models; it holds no member the module calls.
    public static class CustomExceptions
    {
    }
}
