using System.Net.Http;

namespace PreparingForBirth.Shared.Network
{
    public class Http
    {
        private static readonly HttpClient Client = new HttpClient();

        public static HttpResponseMessage HttpPost(System.Uri serverUri, string data)
        {
            var httpResponse = Client.PostAsync(serverUri, new StringContent(data)).Result;

            return httpResponse;
        }
    }
}
