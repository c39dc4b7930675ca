// Stand-in for UWebBrowser.ChromiumBrowser (an embedded-Chromium WPF control) that no registry serves: only the
// members this program calls. There is no browser engine: Init reports failure, the control stays blank, scripts
// are not run and give no result.
using System.Windows.Controls;

namespace UWebBrowser
{
    public class ChromiumBrowser : UserControl
    {
        /// <summary>Starts the browser engine: there is none, so false.</summary>
        public bool Init(string renderDir, string cacheDir)
        {
            return false;
        }

        public bool bolOpenURL(string url)
        {
            return false;
        }

        public void ExecuteJavaScriptAsync(string functionName, string[] args) { }

        /// <summary>No page answers, so the result is empty.</summary>
        public string GetExecuteJavaScriptResult(string functionName, string[] args, int timeoutMs)
        {
            return "";
        }
    }
}
