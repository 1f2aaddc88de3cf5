using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace 이미지무한생성기
{
    /// <summary>
    /// Form posts to the member server.
    /// </summary>
    public static class WebControllor
    {
        /// <summary>
        /// Posts the pairs as a form and returns the answer's text, or an empty string when no
        /// answer came. The callers have already URL-encoded the values.
        /// </summary>
        public static string POST(Dictionary<string, string> datas, string url)
        {
            try
            {
                return Send(url, string.Join("&", datas.Select(x => x.Key + "=" + x.Value)));
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Posts an already built form body and returns the answer as JSON.
        /// </summary>
        public static JObject ServerSender(string url, string body)
        {
            return JObject.Parse(Send(url, body));
        }

        private static string Send(string url, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = bytes.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(bytes, 0, bytes.Length);
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
