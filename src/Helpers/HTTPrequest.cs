using System.Text;

namespace rentedor.Helpers
{
    /// <summary>
    /// Posts a JSON body to a workflow trigger. The request is started and not awaited: the
    /// browser's single thread cannot block on it, and the callers call SendRequest synchronously.
    /// </summary>
    public static class HTTPrequest
    {
        private static readonly HttpClient Client = new();

        /// <summary>
        /// Returns false when the request cannot be made (a missing or malformed url), true once it
        /// is sent.
        /// </summary>
        public static bool SendRequest(string body, string url)
        {
            try
            {
                _ = Client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json"));
                return true;
            }
            catch (Exception ex) when (ex is InvalidOperationException or UriFormatException)
            {
                return false;
            }
        }
    }
}
