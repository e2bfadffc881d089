namespace Domain.ValueObjects
{
    // Imported by the report view models; their period is DataTransfer.DTO.PeriodoDTO.
    public static class ObjetosDeValor
    {
    }
}
