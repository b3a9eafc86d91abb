// Stand-in for the Unity engine's WWW: a real HTTP request through HttpClient, which honours the
// standard proxy setting.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// A GET, or a POST when there is post data. Once isDone: text is the body, error is set for a
    /// non-2xx status or a failed connection, and responseHeaders hold the headers (upper-case
    /// names) with the status line under "STATUS", or nothing when the connection failed.
    /// </summary>
    public class WWW
    {
        static readonly Lazy<HttpClient> s_Client = new Lazy<HttpClient>(() => new HttpClient());

        readonly Task m_Request;

        public string url { get; }
        public string text { get; private set; } = string.Empty;
        public string error { get; private set; }
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

        public bool isDone { get { return m_Request.IsCompleted; } }

        public WWW(string i_Url) : this(i_Url, null, new Dictionary<string, string>())
        {
        }

        public WWW(string i_Url, byte[] i_PostData, Dictionary<string, string> i_Headers)
        {
            url = i_Url;
            HttpRequestMessage l_request = new HttpRequestMessage(i_PostData == null ? HttpMethod.Get : HttpMethod.Post, i_Url);
            if (i_PostData != null)
            {
                l_request.Content = new ByteArrayContent(i_PostData);
            }
            foreach (KeyValuePair<string, string> l_header in i_Headers)
            {
                if (!l_request.Headers.TryAddWithoutValidation(l_header.Key, l_header.Value) && l_request.Content != null)
                {
                    l_request.Content.Headers.TryAddWithoutValidation(l_header.Key, l_header.Value);
                }
            }
            m_Request = Send(l_request);
        }

        async Task Send(HttpRequestMessage i_Request)
        {
            try
            {
                using (HttpResponseMessage l_response = await s_Client.Value.SendAsync(i_Request).ConfigureAwait(false))
                {
                    string l_text = await l_response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    Dictionary<string, string> l_headers = new Dictionary<string, string>();
                    foreach (KeyValuePair<string, IEnumerable<string>> l_header in l_response.Headers)
                    {
                        l_headers[l_header.Key.ToUpperInvariant()] = string.Join(", ", l_header.Value);
                    }
                    foreach (KeyValuePair<string, IEnumerable<string>> l_header in l_response.Content.Headers)
                    {
                        l_headers[l_header.Key.ToUpperInvariant()] = string.Join(", ", l_header.Value);
                    }
                    int l_code = (int)l_response.StatusCode;
                    l_headers["STATUS"] = "HTTP/" + l_response.Version + " " + l_code + " " + l_response.ReasonPhrase;
                    text = l_text;
                    responseHeaders = l_headers;
                    if (!l_response.IsSuccessStatusCode)
                    {
                        error = l_code + " " + l_response.ReasonPhrase;
                    }
                }
            }
            catch (Exception l_exception)
            {
                error = l_exception.Message;
            }
        }

        /// <summary>
        /// Percent-encoding with "+" for a space.
        /// </summary>
        public static string EscapeURL(string i_Text)
        {
            return WebUtility.UrlEncode(i_Text);
        }

        /// <summary>
        /// Decodes percent-encoding and "+" as a space.
        /// </summary>
        public static string UnEscapeURL(string i_Text)
        {
            return WebUtility.UrlDecode(i_Text);
        }
    }
}
