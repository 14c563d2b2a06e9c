using System.Text;

namespace rentedor.Helpers
{
    /// <summary>
    /// Posts a JSON body to a workflow trigger and waits for its answer.
    /// </summary>
    public static class HTTPrequest
    {
        private static readonly HttpClient Client = new();

        /// <summary>
        /// Returns true when the workflow answers with a success status, false when the request
        /// cannot be made (a missing or malformed url), fails, or is answered with an error.
        /// </summary>
        public static async Task<bool> SendRequest(string body, string url)
        {
            try
            {
                var response = await Client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json"));
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex) when (ex is InvalidOperationException or UriFormatException or HttpRequestException or TaskCanceledException)
            {
                return false;
            }
        }
    }
}
