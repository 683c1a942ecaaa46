// Stand-in for the bookmark service client's connection: HTTP calls to the v1 API with Basic authentication.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Delicious.Exceptions;

namespace Delicious
{
    public static class Connection
    {
        public static string ApiBaseUrl { get; set; }
        public static string Username { get; set; }
        public static string Password { get; set; }

        public static DateTime LastUpdated()
        {
            XElement update = Load("posts/update").Root;
            XAttribute time = update.Attribute("time");
            DateTime result;
            if (update.Name.LocalName != "update" || time == null ||
                !DateTime.TryParseExact(time.Value, "yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out result))
                throw new DeliciousException("Unexpected reply to posts/update: " + update);
            return result;
        }

        // The query is given as name/value pairs; values are escaped here.
        internal static string Request(string path, params string[] query)
        {
            StringBuilder url = new StringBuilder(ApiBaseUrl).Append(path);
            for (int i = 0; i + 1 < query.Length; i += 2)
                url.Append(i == 0 ? '?' : '&').Append(query[i]).Append('=')
                   .Append(Uri.EscapeDataString(query[i + 1] ?? string.Empty));
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.ToString());
                request.Timeout = 30000;
                request.UserAgent = "Netlicious";
                string auth = (Username ?? string.Empty) + ":" + (Password ?? string.Empty);
                request.Headers[HttpRequestHeader.Authorization] =
                    "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(auth));
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.Timeout)
                    throw new DeliciousTimeoutException("The service did not answer in time.", e);
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                    throw new DeliciousNotAuthorizedException("The service refused the user name or password.", e);
                throw new DeliciousException("The service request failed: " + e.Message, e);
            }
            catch (Exception e) when (!(e is DeliciousException))
            {
                throw new DeliciousException("The service request failed: " + e.Message, e);
            }
        }

        internal static XDocument Load(string path, params string[] query)
        {
            string xml = Request(path, query);
            try
            {
                return XDocument.Parse(xml);
            }
            catch (Exception e)
            {
                throw new DeliciousException("The service sent bad XML.", e);
            }
        }

        // <result code="done"/> or <result>done</result>
        internal static bool IsDone(XDocument reply)
        {
            XElement root = reply.Root;
            XAttribute code = root.Attribute("code");
            return root.Name.LocalName == "result" && (code != null ? code.Value : root.Value.Trim()) == "done";
        }
    }
}
