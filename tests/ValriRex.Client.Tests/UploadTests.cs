/*
 * Uploads the same four bytes through each upload-service overload, taking a browser file, a byte
 * array or a stream, and through the generic HTTP client's multi-file call. It then checks the
 * names that come back.
 */
using Microsoft.AspNetCore.Components.Forms;
using ValriRex.Client.ServiceAuth;
using ValriRex.Services.Upload;
using ValriRex.Shared;

namespace ValriRex.Client.Tests;

public class UploadTests(StandInFixture fixture) : IClassFixture<StandInFixture>
{
    private static readonly byte[] Bytes = { 37, 80, 68, 70 };
    /// <summary>
    /// xUnit makes a new class instance for each test, so this resolves the service from the shared
    /// fixture once per test.
    /// </summary>
    private readonly IUploadService upload = fixture.Get<IUploadService>();

    [Fact]
    public async Task FilesUploadThroughEachOverload()
    {
        var fromFile = await upload.UploadFile(new TestFile("invoice.pdf", "application/pdf", Bytes), "INV-1");
        var fromBytes = await upload.UploadFile(Bytes, "scan.png", "INV-2");
        var fromStream = await upload.UploadFile(new MemoryStream(Bytes), "note.txt", "INV-3", "text/plain");
        var throughClient = await fixture.Get<TellerioHttpClient<FileUploadResult>>()
            .UploadFiles("api/auth/UpdateProfileImage", new List<IBrowserFile> { new TestFile("x.png", "image/png", Bytes), new TestFile("y.png", "image/png", Bytes) });

        // Each result keeps the file name given and a stored name starting with the prefix passed,
        // such as INV-1.
        Assert.Equal(("invoice.pdf", true), (fromFile.FileName, fromFile.StoredFileName!.StartsWith("INV-1")));
        Assert.Equal(("scan.png", true), (fromBytes.FileName, fromBytes.StoredFileName!.StartsWith("INV-2")));
        Assert.Equal(("note.txt", true), (fromStream.FileName, fromStream.StoredFileName!.StartsWith("INV-3")));
        Assert.Equal(new[] { "x.png", "y.png" }, throughClient.Where(r => r.Uploaded).Select(r => r.FileName));
    }

    [Fact]
    public async Task StreamWithoutAMediaTypeUploads()
    {
        var result = await upload.UploadFile(new MemoryStream(Bytes), "weighbridge-ticket.csv", "INV-4");

        Assert.Equal(("weighbridge-ticket.csv", true), (result.FileName, result.StoredFileName!.StartsWith("INV-4")));
    }
}
