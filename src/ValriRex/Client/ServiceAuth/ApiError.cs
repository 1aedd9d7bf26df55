/*
 * Shape of an error body from the API: problem-details fields (type, title, status, traceId) plus
 * an errors object whose only property, WeightTarget, holds that field's messages.
 */
namespace ValriRex.Client.ServiceAuth
{
    using System.Collections.Generic;

    public class ApiError
    {
        public Errors errors { get; set; }
        public string type { get; set; }
        public string title { get; set; }
        public int status { get; set; }
        public string traceId { get; set; }

        public ApiError()
        {
        }
    }

    public class Errors
    {
        public List<string> WeightTarget { get; set; }

        public Errors()
        {
        }
    }
}
