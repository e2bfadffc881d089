namespace DataTransfer.DTO
{
    // Stand-in for the payroll module's DTO of a payroll tax; the module reads none of its members.
    public class TributoSobreFolhaDTO
    {
    }
}
