/*
 * Sends HTTP requests and returns each response body as a string. One overload posts form-encoded
 * data through WebRequest and reads the whole reply. Another sends a GET with a new HttpClient on
 * each call.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace DraneVio.Services
{
    public static class NetworkUtility
    {
        private static readonly HttpClient client = new HttpClient();

        public static async Task<string> DownloadString(string requestUrl, string postData)
        {
            var request = WebRequest.CreateHttp(requestUrl);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // GetRequestStream blocks, and disposing the stream finishes the body before the
            // response is awaited.
            using (var stream = request.GetRequestStream())
            {
                // Encoding.Default is the platform's default encoding, so the bytes sent depend on
                // the runtime.
                var bytes = System.Text.Encoding.Default.GetBytes(postData);
                stream.Write(bytes, 0, bytes.Length);
            }
            var response = await request.GetResponseAsync();
            // The reply is read to its end in one step, so large bodies are held fully in memory.
            using (var streamReader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                return streamReader.ReadToEnd();
            }

        }

        public static async Task<string> DownloadStringFromCode(string urlCode)
        {
         
            return await DownloadString("https://", urlCode);
        }

       public static async Task<string> DownloadString(string url)
        {
            // The client and the response are both disposed once the body is read; the status code
            // is not checked, so error responses also return their body.
            using (var httpClient = new HttpClient())
            using (var response = await httpClient.GetAsync(url))
            {
                return await response.Content.ReadAsStringAsync();
            }
        }
	}
}
