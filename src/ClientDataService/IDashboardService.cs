/*
 * Contract for fetching a paged home dashboard view, with a total count returned as a long.
 */
using ValriRex.Shared.Models.Dashboard;
using ValriRex.Shared.Models.RequestFeatures;

namespace ValriRex.Services.ClientDataService;

public interface IDashboardService {
    Task<HomeDashboardView> GetAllWithPagesAsync(PagingParameter pagingInvoiceParameter);
    Task<long> GetCount();
}
