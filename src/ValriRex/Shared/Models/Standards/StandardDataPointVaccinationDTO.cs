/*
 * An id, a site id and an optional flock code.
 */
namespace ValriRex.Shared.Models.Standards;

public class StandardDataPointVaccinationDTO
{
    public long Id { get; set; }
    public long SiteId { get; set; }
    public string? FlockCode { get; set; }
}
