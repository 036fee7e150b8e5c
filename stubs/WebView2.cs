// Stand-in for the WebView2 runtime, a browser that runs only on Windows: missing only if its variable names a missing folder.
namespace Microsoft.Web.WebView2.Core;

public class WebView2RuntimeNotFoundException : Exception { }

public static class CoreWebView2Environment
{
    public static string GetAvailableBrowserVersionString() =>
        Environment.GetEnvironmentVariable("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER") is string pasta && !Directory.Exists(pasta)
            ? throw new WebView2RuntimeNotFoundException()
            : "stand-in";
}
