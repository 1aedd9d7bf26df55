/*
 * An id, an optional name and whether it is active.
 */
namespace ValriRex.Shared.Models.Sites;

public class SetupAdminRouteDTO
{
    public long Id { get; set; }
    public string? Name { get; set; }
    public bool IsActive { get; set; }
}
