/*
 * Declares three overloads that upload a file given as a browser file, a byte array or a stream,
 * each returning a FileUploadResult; invoiceNumber is optional in every overload.
 */
using ValriRex.Shared;
using Microsoft.AspNetCore.Components.Forms;
using System.IO;
using System.Threading.Tasks;

namespace ValriRex.Services.Upload
{
    public interface IUploadService
    {
        Task<FileUploadResult> UploadFile(IBrowserFile file, string invoiceNumber = "");
        Task<FileUploadResult> UploadFile(byte[] fileAsByteArray, string fileName, string invoiceNumber = "");
        /// <summary>
        /// Only the stream overload also accepts an optional media type header.
        /// </summary>
        Task<FileUploadResult> UploadFile(Stream sourceStream, string fileName, string invoiceNumber = "", string mediaTypeHeader = "");
    }
}
