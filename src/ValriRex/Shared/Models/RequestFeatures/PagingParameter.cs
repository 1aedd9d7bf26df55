/*
 * Paging input starting at page 1 with 10 per page, plus an optional filter, rendered as a query
 * string.
 */
namespace ValriRex.Shared.Models.RequestFeatures;

public class PagingParameter
{
    public int PageNumber { get; set; } = 1;
    public int PageSize { get; set; } = 10;
    public string? FilterString { get; set; }

    /// <summary>
    /// The query without a leading "?", for example "PageNumber=1&amp;PageSize=10&amp;FilterString=abc".
    /// </summary>
    public string ToQueryString
    {
        get
        {
            var query = $"PageNumber={PageNumber}&PageSize={PageSize}";
            if (!string.IsNullOrEmpty(FilterString))
            {
                // Escaping keeps a filter such as a&b from splitting the query: it is sent as
                // FilterString=a%26b.
                query += "&FilterString=" + Uri.EscapeDataString(FilterString);
            }
            return query;
        }
    }
}
