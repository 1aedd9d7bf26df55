/*
 * Generic contract for calling API routes for one element type T: it fetches a list, a single item
 * or a count, posts an id, one item or a list and returns the raw response, deletes, and uploads
 * browser files.
 */
using ValriRex.Shared;
using Microsoft.AspNetCore.Components.Forms;

namespace ValriRex.Client.ServiceAuth;

public interface TellerioHttpClient<T>
{
    Task<List<T>?> GetListAsync(string apiRoute);
    Task<T?> GetAsync(string apiRoute);
    Task<long> GetCountAsync(string apiRoute);
    Task<HttpResponseMessage> PostAsync(string apiRoute, long id);
    Task<HttpResponseMessage> PostAsync(string apiRoute, T thisObject);
    Task<HttpResponseMessage> PostListAsync(string apiRoute, List<T> thisObject);
    Task<HttpResponseMessage> DeleteAsync(string apiRoute);
    Task<IList<FileUploadResult>> UploadFiles(string apiRoute, List<IBrowserFile> files);
}
