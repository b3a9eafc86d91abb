using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace IO.Swagger.Client
{
    /// <summary>
    /// Turns each call of the API classes into a WWW on m_BasePath and hands it to ServerManager,
    /// which calls back with the ServerResponse once the WWW is done.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// Public and mutable: SetBasePath on any API object that shares this client writes here.
        /// </summary>
        public string m_BasePath;

        public ApiClient(string basePath)
        {
            m_BasePath = basePath;
        }

        /// <summary>
        /// Dates in Configuration.DateTimeFormat, lists joined with commas, anything else in the
        /// invariant culture, so 1.5 is "1.5" on every device.
        /// </summary>
        public string ParameterToString(object obj)
        {
            if (obj is DateTime)
                return ((DateTime)obj).ToString(Configuration.DateTimeFormat, CultureInfo.InvariantCulture);

            if (obj is IList && !(obj is string))
            {
                List<string> l_items = new List<string>();
                foreach (object l_item in (IList)obj)
                    l_items.Add(ParameterToString(l_item));
                return string.Join(",", l_items.ToArray());
            }

            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The URL is the base path, the path and the encoded query. A GET carries no body; any
        /// other method sends the body as UTF-8, an empty one when it is null.
        /// </summary>
        public void CallApi(string path, string method, Dictionary<string, string> queryParams, string postBody,
            Dictionary<string, string> headerParams, Action<ServerResponse> i_Callback)
        {
            string l_url = m_BasePath + path + Singleton<ServerManager>.Instance.UrlEncode(queryParams);
            byte[] l_body = method == "GET" ? null : Encoding.UTF8.GetBytes(postBody ?? string.Empty);

            Singleton<ServerManager>.Instance.SendRequest(new WWW(l_url, l_body, headerParams), i_Callback);
        }
    }
}
