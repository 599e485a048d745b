using System;
using System.Diagnostics;

namespace Utils.Extensions
{
    public static class UriExtensions
    {
        /// <summary>
        /// Opens the address in the system's web browser.
        /// </summary>
        public static void NavigateTo(this Uri uri)
        {
            Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
        }
    }
}
