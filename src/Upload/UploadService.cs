/*
 * Sends one file and an invoice number to api/UploadFile/PostUploadFile as multipart form data and
 * returns the server's FileUploadResult. The three overloads take the file as a browser-selected
 * file, a byte array or a stream. They differ only in how the file part is built and which
 * Content-Type it carries. Each posts a part named "file", with the quotes, and a text part named
 * InvoiceNumber. Each turns a null JSON result or any exception into a new default
 * FileUploadResult, so no exception leaves these methods.
 */
namespace ValriRex.Services.Upload
{
    using System.Net.Http.Headers;
    using System.Net.Http.Json;
    using ValriRex.Services.ClientDataService;
    using ValriRex.Shared;
    using Microsoft.AspNetCore.Components.Forms;

    public class UploadService : IUploadService
    {
        private HttpClient httpClient;
        private IStateManagment stateManagment;
        private const string ApiAddress = "api/UploadFile";

        public UploadService(HttpClient _httpClient, IStateManagment _stateManagment)
        {

            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<FileUploadResult> UploadFile(IBrowserFile file ,string  invoiceNumber)
        {
     
            // 1024 * 1024 * 25 = 26,214,400 bytes; opening a larger file through OpenReadStream
            // fails, and the catch below turns that into a default result.
            long maxFileSize = 1024 * 1024 * 25; // 25 MB
            try
            {
                using var fileContent = new StreamContent(file.OpenReadStream(maxFileSize));
                // The part's Content-Type is the type the browser reported for the file.
                fileContent.Headers.ContentType = new MediaTypeHeaderValue(file.ContentType);

                // The file part's filename is the browser-side file name; the invoice number
                // travels as a separate plain-text part.
                using var formData = new MultipartFormDataContent
                {
                    { fileContent, "\"file\"", file.Name},
                    { new StringContent(invoiceNumber), "InvoiceNumber" }
                };

                var response = await httpClient.PostAsync($"{ApiAddress}/PostUploadFile", formData);

                // The status code is not checked, so an error response is parsed as JSON as well;
                // an empty or non-JSON body throws and ends in the catch.
                var fileUploadResult = await response.Content.ReadFromJsonAsync<FileUploadResult>();
                if (fileUploadResult == null)
                {
                    fileUploadResult = new FileUploadResult();
                }


                return fileUploadResult;
            }
            catch (Exception exp)
            {
                // Any failure, from opening the file to parsing the reply, yields a default
                // FileUploadResult instead of an exception.
                return new FileUploadResult();
            }
        }

        public async Task<FileUploadResult> UploadFile(byte[] fileAsByteArray, string fileName, string invoiceNumber)
        {
            try
            {
                var content = new MultipartFormDataContent();
                MemoryStream stream = new MemoryStream();
                stream.Write(fileAsByteArray, 0, fileAsByteArray.Length);
                // Writing leaves the position at the end; resetting it to 0 lets StreamContent
                // send the bytes from the start instead of an empty body.
                stream.Position = 0;

                var fileContent = new StreamContent(stream);
                // The part is labeled image/png whatever the file name or the bytes are.
                fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("image/png");

                content.Add(
                    content: fileContent,
                    name: "\"file\"",
                    fileName: fileName);

                content.Add(
                    content: new StringContent(invoiceNumber),
                    name: "InvoiceNumber"
                    );

                var response = await httpClient.PostAsync($"{ApiAddress}/PostUploadFile", content);

                var fileUploadResult = await response.Content.ReadFromJsonAsync<FileUploadResult>();
                if (fileUploadResult == null)
                {
                    fileUploadResult = new FileUploadResult();
                }


                return fileUploadResult;
            }
            catch (Exception exp)
            {
                return new FileUploadResult();
            }
        }
        /// <summary>
        /// The stream is read from its current position. With the default empty mediaTypeHeader,
        /// no Content-Type is set on the file part.
        /// </summary>
        public async Task<FileUploadResult> UploadFile(Stream sourceStream, string fileName, string invoiceNumber, string mediaTypeHeader = "")
        {
            try
            {
                var content = new MultipartFormDataContent();


                // StreamContent wraps the caller's stream directly, without copying it first.
                var fileContent = new StreamContent(sourceStream);
                if (!string.IsNullOrEmpty(mediaTypeHeader))
                {
                    fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mediaTypeHeader);
                }

                content.Add(
                    content: fileContent,
                    name: "\"file\"",
                    fileName: fileName);

                content.Add(
                    content: new StringContent(invoiceNumber),
                    name: "InvoiceNumber"
                    );

                var response = await httpClient.PostAsync($"{ApiAddress}/PostUploadFile", content);

                // As in the other overloads, a JSON null body becomes a default result rather than
                // null.
                var fileUploadResult = await response.Content.ReadFromJsonAsync<FileUploadResult>();
                if (fileUploadResult == null)
                {
                    fileUploadResult = new FileUploadResult();
                }


                return fileUploadResult;
            }
            catch (Exception exp)
            {
                return new FileUploadResult();
            }
        }
    }
}
