using System.IO;
using System.Net;
using System.Text;

namespace App.Tools
{
    public class NetHelper
    {
        /// <summary>
        /// POSTs the form-encoded postdata in UTF-8 and returns the reply body as text. Failures
        /// are left to the callers, which catch them.
        /// </summary>
        public static string PostWebRequestApi(string url, string postdata)
        {
            byte[] data = Encoding.UTF8.GetBytes(postdata);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
