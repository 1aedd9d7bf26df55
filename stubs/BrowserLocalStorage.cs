// Stand-in for the browser's local storage, which Blazored.LocalStorage reaches through
// IJSRuntime. No browser runs here: this keeps the localStorage.* items in a dictionary, and
// nothing else of the browser is stood in.
using Microsoft.JSInterop;

namespace ValriRex.Stubs;

public class BrowserLocalStorage : IJSRuntime
{
    private readonly Dictionary<string, string> items = new();

    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args)
    {
        object? result = null;
        switch (identifier)
        {
            case "localStorage.getItem":
                result = items.GetValueOrDefault((string)args![0]!);
                break;
            case "localStorage.setItem":
                items[(string)args![0]!] = (string)args[1]!;
                break;
            case "localStorage.removeItem":
                items.Remove((string)args![0]!);
                break;
            case "localStorage.clear":
                items.Clear();
                break;
            case "localStorage.key":
                result = items.Keys.ElementAtOrDefault(Convert.ToInt32(args![0]));
                break;
            case "localStorage.hasOwnProperty":
                result = items.ContainsKey((string)args![0]!);
                break;
            default:
                throw new NotSupportedException(identifier + " is not part of the local storage stand-in");
        }
        return ValueTask.FromResult((TValue)result!);
    }

    public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args) =>
        InvokeAsync<TValue>(identifier, args);
}
