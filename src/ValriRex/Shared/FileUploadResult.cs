/*
 * An uploaded flag with two optional file names, original and stored.
 */
namespace ValriRex.Shared;

public class FileUploadResult
{
    public bool Uploaded { get; set; }
    public string? FileName { get; set; }
    public string? StoredFileName { get; set; }
}
