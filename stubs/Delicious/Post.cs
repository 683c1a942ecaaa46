// Stand-in for the bookmark service client's Post: one bookmark, and the posts/* calls.
using System.Collections.Generic;
using System.Xml.Linq;
using Delicious.Exceptions;

namespace Delicious
{
    public class Post
    {
        public string Href { get; set; }
        public string Description { get; set; }
        public string Extended { get; set; }
        public string Hash { get; set; }
        public string Tag { get; set; }
        public string Time { get; set; }
        public bool Shared { get; set; }

        public static List<Post> Get()
        {
            XElement root = Connection.Load("posts/all").Root;
            if (root.Name.LocalName != "posts")
                throw new DeliciousException("Unexpected reply to posts/all: " + root);
            List<Post> posts = new List<Post>();
            foreach (XElement e in root.Elements("post"))
            {
                posts.Add(new Post
                {
                    Href = Text(e, "href"),
                    Description = Text(e, "description"),
                    Extended = Text(e, "extended"),
                    Hash = Text(e, "hash"),
                    Tag = Text(e, "tag"),
                    Time = Text(e, "time"),
                    Shared = Text(e, "shared") != "no"
                });
            }
            return posts;
        }

        public static string GetRawXml()
        {
            return Connection.Request("posts/all");
        }

        public static bool Add(string url, string description, string extended, string tags, string dt,
                               bool replace, bool shared)
        {
            List<string> query = new List<string> {
                "url", url, "description", description, "extended", extended, "tags", tags,
                "replace", replace ? "yes" : "no" };
            if (!string.IsNullOrEmpty(dt)) { query.Add("dt"); query.Add(dt); }
            if (!shared) { query.Add("shared"); query.Add("no"); }
            return Connection.IsDone(Connection.Load("posts/add", query.ToArray()));
        }

        public static bool Delete(string url)
        {
            return Connection.IsDone(Connection.Load("posts/delete", "url", url));
        }

        private static string Text(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? string.Empty : a.Value;
        }
    }
}
