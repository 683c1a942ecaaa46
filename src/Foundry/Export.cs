/*
 * Builds one self-contained HTML page from the data set in three passes. The first maps tag ids to
 * names, the second folds the link rows into one space-separated tag string per post, and the
 * third writes a definition-list entry for each post. A null data set still gives a valid page
 * with an empty list, and a null username is treated as empty in the title.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;

namespace Velnovik.Netlicious.Foundry
{
    public static class Export
    {
        /// <summary>
        /// A complete HTML page listing every post (newest first) with its link, notes, tags and
        /// date. All text from the data set is HTML-encoded.
        /// </summary>
        public static string AsHtml(string username, DeliciousDataSet data)
        {
            string title = HttpUtility.HtmlEncode((username ?? string.Empty) + "'s del.icio.us bookmarks");

            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<meta charset=\"utf-8\">");
            html.AppendLine("<title>" + title + "</title>");
            html.AppendLine("</head>");
            html.AppendLine("<body>");
            html.AppendLine("<h1>" + title + "</h1>");
            html.AppendLine("<dl>");

            if (data != null)
            {
                Dictionary<int, string> tagNames = new Dictionary<int, string>();
                foreach (DataRow tag in data.Tag.Select())
                {
                    // If two Tag rows share a TagId, the later one's name replaces the earlier.
                    tagNames[(int)tag["TagId"]] = tag["Name"].ToString();
                }

                Dictionary<int, string> postTags = new Dictionary<int, string>();
                foreach (DataRow link in data.TagPost.Select())
                {
                    string name;
                    // Links whose TagId has no Tag row are skipped, so no empty names reach the
                    // tag strings.
                    if (!tagNames.TryGetValue((int)link["TagId"], out name)) continue;
                    int postId = (int)link["PostId"];
                    string tags;
                    // Names are joined in link-row order. For example, links (post 3, tag a) then
                    // (post 3, tag b) give post 3 the string "a b". A post with no links gets no
                    // entry here.
                    postTags[postId] = postTags.TryGetValue(postId, out tags) ? tags + " " + name : name;
                }

                // Time is a string column, so this sort compares text. It matches time order for
                // fixed-width stamps such as 2007-05-01T10:00:00Z.
                foreach (DeliciousDataSet.PostRow post in data.Post.Select(null, "Time DESC"))
                {
                    string tags;
                    postTags.TryGetValue(post.PostId, out tags);
                    DateTime time;
                    // A time that does not parse is printed as stored. A parsed one is shown as a
                    // long date in the current culture, without the time of day.
                    string date = DateTime.TryParse(post.Time, out time) ? time.ToLongDateString() : post.Time;

                    html.AppendLine("<dt><a href=\"" + HttpUtility.HtmlAttributeEncode(post.Url) + "\">"
                        + HttpUtility.HtmlEncode(post.Description) + "</a></dt>");
                    html.AppendLine("<dd>");
                    if (post.Extended.Length > 0)
                    {
                        html.AppendLine("<p>" + HttpUtility.HtmlEncode(post.Extended) + "</p>");
                    }
                    // Every post gets a Tags line, which is empty when the post has no links.
                    html.AppendLine("<p>Tags: " + HttpUtility.HtmlEncode(tags ?? string.Empty) + "</p>");
                    html.AppendLine("<p>Date: " + HttpUtility.HtmlEncode(date) + "</p>");
                    html.AppendLine("</dd>");
                }
            }

            html.AppendLine("</dl>");
            html.AppendLine("</body>");
            html.AppendLine("</html>");
            return html.ToString();
        }
    }
}
