using Microsoft.AspNetCore.Components.Forms;

namespace ValriRex.Client.Tests;

/// <summary>
/// A browser file over a byte array, as a page would hand one to the upload services.
/// </summary>
public class TestFile : IBrowserFile
{
    private readonly byte[] content;

    public TestFile(string name, string contentType, byte[] content)
    {
        Name = name;
        ContentType = contentType;
        this.content = content;
    }

    public string Name { get; }
    public string ContentType { get; }
    public DateTimeOffset LastModified => DateTimeOffset.UnixEpoch;
    public long Size => content.Length;

    public Stream OpenReadStream(long maxAllowedSize = 512000, CancellationToken cancellationToken = default) => new MemoryStream(content);
}
