namespace ValriRex.Shared.Extensions;

public static class ExceptionExtensions
{
    /// <summary>
    /// The messages of the exception and of each inner exception, in order, on one line.
    /// </summary>
    public static string AllMessagesSingle(this Exception exception)
    {
        var messages = new List<string>();
        for (Exception? current = exception; current != null; current = current.InnerException)
        {
            messages.Add(current.Message);
        }
        return string.Join(" ", messages);
    }
}
