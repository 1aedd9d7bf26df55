/*
 * Reads and saves the company-information record through the typed HTTP client at api/CompanyInfo.
 * GetCompanyAsync fetches it with no parameters. InsertUpdateCompanyInfo posts one object and
 * returns the server's copy when the status is 200. Neither method consults the state manager.
 */
using ValriRex.Client.ServiceAuth;
using ValriRex.Shared.Models.Company;
using ValriRex.Shared.Models.RequestFeatures;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Net.Http.Json;

namespace ValriRex.Services.ClientDataService
{
    public class CompanyInfoService : ICompanyInfoService
    {
        private IStateManagment? stateManagment;
        private TellerioHttpClient<CompanyInfoDTO>? httpClient;
        private const string ApiAddress = "api/CompanyInfo";

        public CompanyInfoService(TellerioHttpClient<CompanyInfoDTO>? _httpClient, IStateManagment? _stateManagment)
        {
            httpClient = _httpClient;
            stateManagment = _stateManagment;
        }
        public async Task<CompanyInfoDTO> GetCompanyAsync()
        {
            try
            {
                string param = "";
                // param is always empty here, so the request URL is "api/CompanyInfo/GetCompany?"
                // with a bare question mark.
                param = param ?? "";
                return await httpClient!.GetAsync($"api/CompanyInfo/GetCompany?{param}");
            }
            catch (Exception ex)
            {
                throw;
            }
        }
		public async Task<CompanyInfoDTO> InsertUpdateCompanyInfo(CompanyInfoDTO CompanyInfoDTO)
		{
			try
			{
				var result = await httpClient!.PostAsync("api/CompanyInfo/InsertUpdateCompanyInfo", CompanyInfoDTO);
                if (result.StatusCode == HttpStatusCode.OK)
					return (await result.Content.ReadFromJsonAsync<CompanyInfoDTO>())!;
				// Any status other than 200 returns a marker object with Id -1 instead of
				// throwing.
				return new CompanyInfoDTO { Id = -1 };
			}
			catch (Exception ex)
			{
				throw;
			}
		}

    }
}
