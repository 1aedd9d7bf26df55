/*
 * Generic HTTP client over an injected HttpClient that reads and writes JSON values of type T for
 * the data services. The GET methods go through ServerCallGetApi, which adds the api/ prefix when
 * missing and packs the response into an ApiReturnResult. Callers then deserialize on success,
 * turn a 404 into a state-management change notification plus an empty value, and throw on other
 * failures. POST and DELETE send the route unchanged, require a 2xx status and rethrow failures
 * with the response body as message. UploadFiles sends several browser files in one multipart
 * request.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http.Json;
using ValriRex.Shared.Extensions;
namespace ValriRex.Client.ServiceAuth
{

    public class bsHttpClient<T> : TellerioHttpClient<T>
    {
        private ValriRex.Services.ClientDataService.IStateManagment stateManagment;
        private Microsoft.AspNetCore.Components.NavigationManager navigator;

        /// <summary>
        /// The wrapped client is public and settable, and PostAsync changes its default Accept
        /// header, which then applies to every later request through it.
        /// </summary>
        public HttpClient API { get; set; }


        public bsHttpClient(HttpClient httpClient, ValriRex.Services.ClientDataService.IStateManagment _stateManagment)
        {

            API = httpClient;
            stateManagment = _stateManagment;

        }


        /// <summary>
        /// Only raises the state-management change notification; nothing else happens here.
        /// </summary>
        private async Task NavigateToLogin()
        {
            stateManagment.NotifyStateChanged();
            await Task.CompletedTask;
        }



        private string PrefixUrl = "api/";
        /// <summary>
        /// Each GET writes the final route here before sending; as an instance field it holds the
        /// route of the most recent call.
        /// </summary>
        private string CompleteUrl = "";

        private async Task<ApiReturnResult> ServerCallGetApi(string apiRoute)
        {
            ApiReturnResult apiReturnResult = new();
            try
            {
                // The check ignores case: "Api/x" is kept as is, while "chickbrands/Count" becomes
                // "api/chickbrands/Count".
                if (!apiRoute.ToLower().StartsWith("api/"))
                {
                    CompleteUrl = PrefixUrl + apiRoute;
                }
                else
                {
                    CompleteUrl= apiRoute;
                }
                apiReturnResult.ResponseMessage = await API.GetAsync(CompleteUrl);
                apiReturnResult.ResponseStatusCode = apiReturnResult.ResponseMessage.StatusCode;
                apiReturnResult.IsSuccessStatusCode = apiReturnResult.ResponseMessage.IsSuccessStatusCode;

                if (apiReturnResult.IsSuccessStatusCode)
                {
                    // The body is not read here; callers read it from ResponseMessage.Content.
                    apiReturnResult.JsonString = "";
                }

                else
                {
                    // Only 400 and 404 fill extra fields; for other codes such as 500, both error
                    // strings stay null and IsFailed stays false, so callers throw with empty
                    // error text.
                    if (apiReturnResult.ResponseMessage.StatusCode == HttpStatusCode.BadRequest)
                    {
                        apiReturnResult.ErrorString = apiReturnResult.ResponseMessage.ReasonPhrase;
                        apiReturnResult.ErrorDetailString = await apiReturnResult.ResponseMessage.Content.ReadAsStringAsync();
                    }
                    else if (apiReturnResult.ResponseStatusCode == HttpStatusCode.NotFound)
                    {
                        // IsFailed is the flag callers turn into a state-change notification and
                        // an empty return instead of an exception.
                        apiReturnResult.IsFailed = true;

                    }
                }
                return await Task.FromResult(apiReturnResult);
            }
            catch (Exception exp)
            {
                // A failure to send is reported as a 400 carrying the exception text;
                // IsSuccessStatusCode and IsFailed stay false, so callers throw.
                apiReturnResult.ResponseMessage = null;
                apiReturnResult.ResponseStatusCode = HttpStatusCode.BadRequest;
                apiReturnResult.ErrorString = exp.Message;
                apiReturnResult.ErrorDetailString = exp.AllMessagesSingle();
                return await Task.FromResult(apiReturnResult);
            }
        }

        public async Task<long> GetCountAsync(string apiRoute)
        {
            try
            {
                ApiReturnResult responseResult = await ServerCallGetApi(apiRoute);
                if (responseResult.IsSuccessStatusCode)
                {
                    return await responseResult.ResponseMessage.Content.ReadFromJsonAsync<long>();


                }
                else
                {
                    if (responseResult.IsFailed)
                    {
                        await NavigateToLogin();
                        // A 404 returns 0, which callers cannot tell apart from a real count of
                        // zero.
                        return 0;

                    }
                    else
                    {
                        throw new Exception("Server Call Failed, " + responseResult.ErrorString + ", " + responseResult.ErrorDetailString);
                    }
                }

            }
            catch (Exception ex)
            {
                // Every exception, including the one thrown just above, is wrapped again, giving
                // messages like "Api Call Failed to <route>, Server Call Failed, <reason>,
                // <body>".
                throw new Exception("Api Call Failed to " + apiRoute + ", " + ex.Message);
            }
        }
        public async Task<T> GetAsync(string apiRoute)
        {
            try
            {
                ApiReturnResult responseResult = await ServerCallGetApi(apiRoute);
                if (responseResult.IsSuccessStatusCode)
                {

                    

                    return await responseResult.ResponseMessage.Content.ReadFromJsonAsync<T>();


                }
                else
                {
                    if (responseResult.IsFailed)
                    {
                        await NavigateToLogin();
                        // For reference types such as ChickBrandDTO this returns null.
                        return default(T);

                    }
                    else
                    {
                        throw new Exception("Server Call Failed, " + responseResult.ErrorString + ", " + responseResult.ErrorDetailString);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Api Call Failed to " + apiRoute + ", " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other GET helpers, this has no try/catch, so errors reach the caller without
        /// the route added; a 404 yields null, not an empty list.
        /// </summary>
        public async Task<List<T>> GetListAsync(string apiRoute)
        {
            ApiReturnResult responseResult = await ServerCallGetApi(apiRoute);
            if (responseResult.IsSuccessStatusCode)
            {
                return await responseResult.ResponseMessage.Content.ReadFromJsonAsync<List<T>>();
            }
            else
            {
                if (responseResult.IsFailed)
                {
                    await NavigateToLogin();
                    return null;

                }
                else
                {
                    throw new Exception("Server Call Failed, " + responseResult.ErrorString + ", " + responseResult.ErrorDetailString);
                }
            }
        }

        public async Task<HttpResponseMessage> PostAsync(string apiRoute, long id)
        {
            HttpResponseMessage httpResponseMessage = null;
            try
            {
                // Clearing and re-adding leaves exactly one application/json Accept entry, but on
                // the shared client's defaults rather than on this request alone.
                API.DefaultRequestHeaders.Accept.Clear();
                API.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                httpResponseMessage = await API.PostAsJsonAsync(apiRoute, id);
                // A non-2xx status throws here, so the catch can use the server's response body as
                // the message and keep the original as the inner exception.
                httpResponseMessage.EnsureSuccessStatusCode();

                return httpResponseMessage;
            }
            catch (Exception ex)
            {
                if (httpResponseMessage != null)
                {
                    throw new Exception(await httpResponseMessage.Content.ReadAsStringAsync(), ex);
                }
                else
                {
                    // Reached when sending itself failed and no response exists.
                    throw new Exception("Api Call Failed " + apiRoute, ex);
                }

            }
        }
        public async Task<HttpResponseMessage> PostAsync(string apiRoute, T thisObject)
        {
            HttpResponseMessage httpResponseMessage = null;
            try
            {
                API.DefaultRequestHeaders.Accept.Clear();
                API.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                httpResponseMessage = await API.PostAsJsonAsync(apiRoute, thisObject);
                httpResponseMessage.EnsureSuccessStatusCode();

                return httpResponseMessage;
            }
            catch (Exception ex)
            {
                if (httpResponseMessage != null)
                {
                    throw new Exception(await httpResponseMessage.Content.ReadAsStringAsync(), ex);
                }
                else
                {
                    throw new Exception("Api Call Failed " + apiRoute, ex);
                }

            }
        }

        /// <summary>
        /// Unlike PostAsync, this does not touch the Accept header.
        /// </summary>
        public async Task<HttpResponseMessage> PostListAsync(string apiRoute, List<T> businessObjects)
        {
            HttpResponseMessage httpResponseMessage = null;
            try
            {

                httpResponseMessage = await API.PostAsJsonAsync(apiRoute, businessObjects);
                httpResponseMessage.EnsureSuccessStatusCode();

                return httpResponseMessage;
            }
            catch (Exception ex)
            {
                if (httpResponseMessage != null)
                {
                    throw new Exception(await httpResponseMessage.Content.ReadAsStringAsync(), ex);
                }
                else
                {
                    throw new Exception("Api Call Failed " + apiRoute, ex);
                }

            }
        }

        public async Task<HttpResponseMessage> DeleteAsync(string apiRoute)
        {
            HttpResponseMessage httpResponseMessage = null;
            try
            {
                // The route is used as given, with no api/ prefix added.
                httpResponseMessage = await API.DeleteAsync(apiRoute);
                httpResponseMessage.EnsureSuccessStatusCode();

                return httpResponseMessage;
            }
            catch (Exception ex)
            {
                if (httpResponseMessage != null)
                {
                    throw new Exception(await httpResponseMessage.Content.ReadAsStringAsync(), ex);
                }
                else
                {
                    throw new Exception("Api Call Failed " + apiRoute, ex);
                }

            }
        }


        public async Task<IList<ValriRex.Shared.FileUploadResult>> UploadFiles(string apiRoute, List<Microsoft.AspNetCore.Components.Forms.IBrowserFile> files)
        {
            // 26,214,400 bytes per file, applied to each file separately, not to the total.
            long maxFileSize = 1024 * 1024 * 25;
            try
            {
                using var content = new MultipartFormDataContent();
                // Every file is added under the same quoted part name "files", in list order.
                for (int i = 0; i < files.Count; i++)
                {
                    var fileContent = new StreamContent(files[i].OpenReadStream(maxFileSize));
                    fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(files[i].ContentType);
                    content.Add(
                        content: fileContent,
                        name: "\"files\"",
                        fileName: files[i].Name);
                }

                var response = await API.PostAsync(apiRoute, content);

                // Error statuses are not checked; the body is parsed as a JSON list either way,
                // and a null list becomes an empty one.
                IList<ValriRex.Shared.FileUploadResult> uploadResults = await response.Content.ReadFromJsonAsync<IList<ValriRex.Shared.FileUploadResult>>();
                if (uploadResults == null)
                {
                    uploadResults = new List<ValriRex.Shared.FileUploadResult>();
                }


                return uploadResults;
            }
            catch (Exception exp)
            {
                // Any failure, including an oversized file, an empty reply or an unreadable body,
                // returns an empty list.
                return new List<ValriRex.Shared.FileUploadResult>();
            }
        }
    }
}
