/*
 * Holds an id, a nullable name and an active flag.
 */
namespace ValriRex.Shared.Models.Sites;

public class ChickBreedDTO
{
    public long Id { get; set; }
    public string? Name { get; set; }
    public bool IsActive { get; set; }
}
