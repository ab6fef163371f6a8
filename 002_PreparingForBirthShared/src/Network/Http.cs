/*
 * Posts a string body to a URI synchronously, blocking on the async call and returning the raw
 * response without checking its status.
 */
using System.Net.Http;

namespace PreparingForBirth.Shared.Network
{
    public class Http
    {
        public static HttpResponseMessage HttpPost(System.Uri serverUri, string data)
        {
            var client = new HttpClient();

            var httpResponse = client.PostAsync(serverUri, new StringContent(data)).Result;

            return httpResponse;
        }
    }
}
