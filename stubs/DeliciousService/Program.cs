// Stand-in for the bookmark web service (v1 API), its tag feed and the program's update site, on one port.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace DeliciousService
{
    class StoredPost
    {
        public string Href, Description, Extended, Tag, Time;
        public bool Shared;
    }

    class Request
    {
        public string Method, Host, Path;
        public Dictionary<string, string> Query;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    class Response
    {
        public readonly int Status;
        public readonly string Type, Body;
        public Response(int status, string type, string body) { Status = status; Type = type; Body = body; }
    }

    static class Program
    {
        const string TimeFormat = "yyyy-MM-dd'T'HH:mm:ss'Z'";
        static readonly Dictionary<string, string> Options = new Dictionary<string, string>();
        static readonly List<StoredPost> Posts = new List<StoredPost>();
        static DateTime updated;

        static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
                Options[args[i].TrimStart('-')] = args[i + 1];
            if (Option("port") == null || Option("user") == null || Option("password") == null)
            {
                Console.Error.WriteLine("usage: mono DeliciousService.exe --port PORT --user NAME --password PASSWORD"
                    + " [--data FILE] [--versions FILE] [--reports FILE]");
                return 2;
            }
            updated = Now();
            string data = Option("data");
            if (data != null && File.Exists(data))
                Load(data);

            // A plain TCP server: Mono's HttpListener answers 411 to the bodyless POST that error reports are.
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(Option("port")));
            listener.Start();
            Console.WriteLine("listening on " + Option("port"));
            Console.Out.Flush();
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    client.ReceiveTimeout = client.SendTimeout = 10000;
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                    }
                }
            }
        }

        // Reads one request; the target is a path, or an absolute URI when the client came through http_proxy.
        static void Serve(NetworkStream stream)
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            StreamReader reader = new StreamReader(stream, latin1);
            string[] line = (reader.ReadLine() ?? "").Split(' ');
            if (line.Length != 3) return;
            Request request = new Request { Method = line[0] };
            string header;
            while (!string.IsNullOrEmpty(header = reader.ReadLine()))
            {
                int colon = header.IndexOf(':');
                if (colon > 0) request.Headers[header.Substring(0, colon).Trim()] = header.Substring(colon + 1).Trim();
            }
            string target = line[1], host;
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                int slash = target.IndexOf('/', 7);
                host = slash < 0 ? target.Substring(7) : target.Substring(7, slash - 7);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            else
                request.Headers.TryGetValue("Host", out host);
            request.Host = (host ?? "").Split(':')[0].ToLowerInvariant();
            int question = target.IndexOf('?');
            request.Path = question < 0 ? target : target.Substring(0, question);
            request.Query = Query(question < 0 ? "" : target.Substring(question + 1));
            string length;
            if (request.Headers.TryGetValue("Content-Length", out length))
                reader.ReadBlock(new char[int.Parse(length)], 0, int.Parse(length));

            Response response;
            try
            {
                response = Handle(request);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                response = new Response(500, "text/plain", e.Message);
            }
            byte[] body = Encoding.UTF8.GetBytes(response.Body);
            string head = "HTTP/1.1 " + response.Status + " " + (HttpStatusCode)response.Status + "\r\n"
                + "Content-Type: " + response.Type + "; charset=utf-8\r\nContent-Length: " + body.Length + "\r\n"
                + (response.Status == 401 ? "WWW-Authenticate: Basic realm=\"del.icio.us API\"\r\n" : "")
                + "Connection: close\r\n\r\n";
            byte[] headBytes = latin1.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }

        static string Option(string name)
        {
            string value;
            return Options.TryGetValue(name, out value) ? value : null;
        }

        static DateTime Now()
        {
            DateTime now = DateTime.UtcNow;
            return new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
        }

        static Response Handle(Request request)
        {
            string host = request.Host, path = request.Path;
            Dictionary<string, string> query = request.Query;
            if (host == "badges.del.icio.us" && path == "/feeds/json/url/data")
                return new Response(200, "application/json", Feed(query.ContainsKey("hash") ? query["hash"] : ""));
            if (host == "updates.example" && path == "/software/versions.xml" && Option("versions") != null)
                return new Response(200, "text/xml", File.ReadAllText(Option("versions")));
            if (host == "updates.example" && path == "/ErrorReport.php" && request.Method == "POST")
                return Report(query);
            if (host != "badges.del.icio.us" && host != "updates.example" && path.StartsWith("/v1/"))
                return Api(request, path.Substring(4), query);
            return new Response(404, "text/plain", "not found");
        }

        // Raw query values, split but not yet decoded.
        static Dictionary<string, string> Query(string raw)
        {
            Dictionary<string, string> query = new Dictionary<string, string>();
            foreach (string pair in raw.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) query[pair.Substring(0, eq)] = pair.Substring(eq + 1);
                else if (pair.Length > 0) query[pair] = "";
            }
            return query;
        }

        static string Arg(Dictionary<string, string> query, string name)
        {
            string value;
            return query.TryGetValue(name, out value) ? Uri.UnescapeDataString(value) : null;
        }

        static Response Api(Request request, string call, Dictionary<string, string> query)
        {
            if (!Authorized(request))
                return new Response(401, "text/plain", "401 Unauthorized");
            XElement reply;
            // Query arguments other than those read below are ignored. In this stub posts/all
            // always returns every stored post, unlike the service's posts/all, which also filters
            // by tag, start, results and date arguments.
            if (call == "posts/update")
                reply = new XElement("update", new XAttribute("time", updated.ToString(TimeFormat, CultureInfo.InvariantCulture)));
            else if (call == "posts/all")
                reply = AllPosts();
            else if (call == "posts/add")
                reply = Result(Add(Arg(query, "url"), Arg(query, "description"), Arg(query, "extended"),
                    Arg(query, "tags"), Arg(query, "dt"), Arg(query, "replace") != "no", Arg(query, "shared") != "no"));
            else if (call == "posts/delete")
                reply = Result(Delete(Arg(query, "url")));
            else if (call == "tags/rename")
                reply = new XElement("result", Rename(Arg(query, "old"), Arg(query, "new")));
            else
                return new Response(404, "text/plain", "not found");
            return new Response(200, "text/xml", new XDeclaration("1.0", "UTF-8", null) + "\n" + reply);
        }

        static bool Authorized(Request request)
        {
            string header;
            if (!request.Headers.TryGetValue("Authorization", out header) || !header.StartsWith("Basic ")) return false;
            try
            {
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                // This stub knows only the single account given by --user and --password, whereas
                // the service checks each request against its own user accounts.
                return pair == Option("user") + ":" + Option("password");
            }
            catch (FormatException)
            {
                return false;
            }
        }

        static XElement Result(string code)
        {
            return new XElement("result", new XAttribute("code", code));
        }

        static XElement AllPosts()
        {
            XElement posts = new XElement("posts", new XAttribute("user", Option("user")),
                new XAttribute("update", updated.ToString(TimeFormat, CultureInfo.InvariantCulture)));
            foreach (StoredPost p in Posts)
            {
                XElement e = new XElement("post", new XAttribute("href", p.Href), new XAttribute("description", p.Description),
                    new XAttribute("extended", p.Extended), new XAttribute("hash", Hash(p.Href)),
                    new XAttribute("tag", p.Tag), new XAttribute("time", p.Time));
                if (!p.Shared) e.Add(new XAttribute("shared", "no"));
                posts.Add(e);
            }
            return posts;
        }

        static void Load(string file)
        {
            XElement root = XDocument.Load(file).Root;
            foreach (XElement e in root.Elements("post"))
            {
                Posts.Add(new StoredPost
                {
                    Href = (string)e.Attribute("href") ?? "",
                    Description = (string)e.Attribute("description") ?? "",
                    Extended = (string)e.Attribute("extended") ?? "",
                    Tag = NormalizeTags((string)e.Attribute("tag")),
                    Time = (string)e.Attribute("time") ?? "",
                    Shared = (string)e.Attribute("shared") != "no"
                });
            }
            DateTime fileUpdate;
            if (DateTime.TryParseExact((string)root.Attribute("update"), TimeFormat, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out fileUpdate) && fileUpdate > updated)
                updated = fileUpdate;
        }

        // Moves the update time forward, never to the same second, and writes the data file.
        static void Changed()
        {
            DateTime now = Now();
            updated = now > updated ? now : updated.AddSeconds(1);
            string data = Option("data");
            if (data != null)
                new XDocument(new XDeclaration("1.0", "UTF-8", null), AllPosts()).Save(data);
        }

        static string Add(string url, string description, string extended, string tags, string dt, bool replace, bool shared)
        {
            if (string.IsNullOrEmpty(url)) return "something went wrong";
            StoredPost post = Posts.FirstOrDefault(p => p.Href == url);
            if (post != null && !replace) return "item already exists";
            if (post == null)
            {
                post = new StoredPost { Href = url };
                Posts.Add(post);
            }
            post.Description = description ?? "";
            post.Extended = extended ?? "";
            post.Tag = NormalizeTags(tags);
            post.Time = string.IsNullOrEmpty(dt) ? Now().ToString(TimeFormat, CultureInfo.InvariantCulture) : dt;
            post.Shared = shared;
            Changed();
            return "done";
        }

        static string Delete(string url)
        {
            if (string.IsNullOrEmpty(url)) return "something went wrong";
            if (Posts.RemoveAll(p => p.Href == url) > 0) Changed();
            return "done";
        }

        static string Rename(string oldTag, string newTags)
        {
            if (string.IsNullOrEmpty(oldTag) || newTags == null) return "something went wrong";
            string[] replacement = Split(newTags);
            bool changed = false;
            foreach (StoredPost p in Posts)
            {
                string[] tags = Split(p.Tag);
                if (!tags.Contains(oldTag)) continue;
                List<string> result = new List<string>();
                foreach (string tag in tags)
                    result.AddRange(tag == oldTag ? replacement : new[] { tag });
                p.Tag = string.Join(" ", result.Distinct());
                changed = true;
            }
            if (changed) Changed();
            return "done";
        }

        static string[] Split(string tags)
        {
            return (tags ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static string NormalizeTags(string tags)
        {
            return string.Join(" ", Split(tags).Distinct());
        }

        static string Hash(string url)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(url)).Select(b => b.ToString("x2")));
        }

        // [{"hash":H,"url":U,"total_posts":N,"top_tags":{tag:count,...}}], or [] when no post has that hash.
        static string Feed(string hash)
        {
            List<StoredPost> posts = Posts.Where(p => Hash(p.Href) == hash).ToList();
            if (posts.Count == 0) return "[]";
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (StoredPost p in posts)
                foreach (string tag in Split(p.Tag))
                    counts[tag] = (counts.ContainsKey(tag) ? counts[tag] : 0) + 1;
            return "[{\"hash\":" + Json(hash) + ",\"url\":" + Json(posts[0].Href) + ",\"total_posts\":" + posts.Count
                + ",\"top_tags\":{" + string.Join(",", counts.OrderByDescending(c => c.Value).Select(c => Json(c.Key) + ":" + c.Value))
                + "}}]";
        }

        static string Json(string text)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char c in text)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }

        static Response Report(Dictionary<string, string> query)
        {
            string text = "--- error report " + DateTime.UtcNow.ToString("u", CultureInfo.InvariantCulture) + "\n"
                + FromHex(query.ContainsKey("error") ? query["error"] : "") + "\n--- environment\n"
                + FromHex(query.ContainsKey("environment") ? query["environment"] : "") + "\n";
            if (Option("reports") != null)
                File.AppendAllText(Option("reports"), text);
            else
            {
                Console.Write(text);
                Console.Out.Flush();
            }
            return new Response(200, "text/plain", "OK");
        }

        static string FromHex(string hex)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hex.Length; )
                sb.Append(Uri.HexUnescape(hex, ref i));
            return sb.ToString();
        }
    }
}
