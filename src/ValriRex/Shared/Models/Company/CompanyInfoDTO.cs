/*
 * A numeric id with an optional name, null by default.
 */
namespace ValriRex.Shared.Models.Company;

public class CompanyInfoDTO
{
    public long Id { get; set; }
    public string? Name { get; set; }
}
