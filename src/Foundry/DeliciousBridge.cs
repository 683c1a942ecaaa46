/*
 * Builds an in-memory DeliciousDataSet from a list of posts. Each post becomes a Post row, each
 * distinct space-separated tag becomes one Tag row, and TagPost rows link the two by id. A
 * synthetic "(All)" tag is created first, and its id is published through Common.AllTagId. The
 * finished set is marked unchanged before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Velnovik.Netlicious.Foundry
{
    using Delicious;

    class DeliciousBridge
    {
        private static int _AllTagId;

        public static int AllTagId
        {
            get
            {
                return _AllTagId;
            }
            set
            {
                _AllTagId = value;
            }
        }

        public static DeliciousDataSet GetAllPosts()
        {
            return DeliciousBridge.GetAllPosts(Post.Get());
        }

        public static DeliciousDataSet GetAllPosts(List<Post> posts)
        {
            DeliciousDataSet ds = new DeliciousDataSet();

            //create (All) Tag
            DataRowView nr = ds.Tag.DefaultView.AddNew();
            // The name is padded with leading spaces before "(All)". This tag gets no TagPost
            // rows.
            nr["Name"] = "     (All)";
            nr.EndEdit();
            Common.AllTagId = (int)nr["TagId"];

            foreach (Post item in posts)
            {
                DataRowView postInfo = ds.Post.DefaultView.AddNew();
                postInfo["Url"] = item.Href;
                postInfo["Description"] = item.Description;
                postInfo["Hash"] = item.Hash;
                postInfo["Time"] = item.Time;
                postInfo["Extended"] = item.Extended;
                postInfo["Shared"] = item.Shared;
                postInfo.EndEdit();

                int PostId = (int)postInfo["PostId"];

                // Splitting on single spaces yields empty entries for doubled, leading or trailing
                // spaces; for example "a  b" gives "a", "" and "b". The check below skips the
                // empty ones.
                string[] alltags = item.Tag.Split(' ');
                foreach (string tag in alltags)
                {
                    if (tag.Length == 0)
                    {
                        continue;
                    }

                    // Tags are looked up by name, so a tag shared by several posts maps to a
                    // single Tag row. The name is escaped because it is spliced into a filter
                    // expression.
                    DataRow[] trows = ds.Tag.Select("Name = '" + Utilities.EscapeSelectString(tag) + "'");
                    int TagId = 0;
                    if (trows.Length == 0)
                    {
                        DataRowView drv = ds.Tag.DefaultView.AddNew();
                        drv["Name"] = tag;
                        drv.EndEdit();
                        TagId = (int)drv["TagId"];
                    }
                    else
                    {
                        TagId = (int)trows[0]["TagId"];
                    }

                    DataRowView tpv = ds.TagPost.DefaultView.AddNew();
                    tpv["TagId"] = TagId;
                    tpv["PostId"] = PostId;
                    tpv.EndEdit();
                }
            }
            // AcceptChanges marks every row unchanged. A later DeliciousData.SaveData therefore
            // sees no changes and only writes the file, instead of sending the posts back to the
            // site.
            ds.AcceptChanges();
            return ds;
        }
    }
}
