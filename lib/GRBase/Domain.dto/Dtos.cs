namespace Domain.dto
{
    // Imported by the loading-order screen; its DTOs live in DataTransfer.DTO.
    public static class Dtos
    {
    }
}
