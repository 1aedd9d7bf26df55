/*
 * Contract for reading the company record, which may be null, and saving it with one
 * insert-or-update call.
 */
using ValriRex.Shared.Models.Company;

namespace ValriRex.Services.ClientDataService;

public interface ICompanyInfoService {
    Task<CompanyInfoDTO?> GetCompanyAsync();
    Task<CompanyInfoDTO> InsertUpdateCompanyInfo(CompanyInfoDTO companyInfoDTO);
}
