/*
 * Keeps the bookmark data in a per-user XML file and keeps that file in step with the site.
 * GetData downloads again through DeliciousBridge only when the machine is online and credentials
 * are set, and either no file exists or the site reports an update newer than the time stored in
 * settings. Otherwise it reads the file through GetDataFromCache. SaveData walks the Post rows by
 * row state and sends additions, edits and deletions through AddPost, ModifyPost and DeletePost.
 * It then writes the file and accepts the changes. GetTagsForPost reads the shared
 * Program.DataSource set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using System.Windows.Forms;
using Velnovik.Netlicious.Properties;
using Velnovik.Netlicious.Misc;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace Velnovik.Netlicious.Foundry
{
    using Delicious;

    public static class DeliciousData
    {
        /// <summary>
        /// Returns null when nothing fresh was fetched and the cache is missing or unreadable.
        /// </summary>
        public static DeliciousDataSet GetData()
        {
            DeliciousDataSet ms = null;
            if (Utilities.ConnectedToInternet && Common.UserName != null && Common.Password != null)
            {
                DateTime update = Connection.LastUpdated();
                DateTime syncUpdated = Settings.Default.LastUpdatedTime;

                // For example, if the stored time is older than the site's last update, or
                // ClearDataCache removed the file, the posts are downloaded again.
                if (!File.Exists(DataFilePath) || update > syncUpdated)
                {
                    ms = DeliciousBridge.GetAllPosts();
                    // The fetched set has no pending changes, so this call only writes the file.
                    SaveData(ms);
                    Settings.Default.LastUpdatedTime = update;
                }
            }
            //have we already saved data from delicious?
            if (ms == null)
            {
                ms = GetDataFromCache();
            }
            return ms;
        }

        //restore data saved to the user datafile
        public static DeliciousDataSet GetDataFromCache() 
        {
            // Every failure gives null rather than a partial set: a missing file, XML that cannot
            // be read (which is logged), or a missing table.
            DeliciousDataSet cacheData = null;
            if (File.Exists(DataFilePath))
            {
                cacheData = new DeliciousDataSet();
                try
                {
                    cacheData.ReadXml(DataFilePath);
                    // Accepting the loaded rows keeps them from counting as additions on the next
                    // SaveData.
                    cacheData.AcceptChanges();
                }
                catch(Exception ex)
                {
                    Program.Logger.Fatal("Failed to restore data from xml: "+DataFilePath, ex);
                    cacheData = null;
                }

                if (cacheData != null && cacheData.Post!=null && cacheData.Tag != null && cacheData.TagPost!=null)
                {
                    return cacheData;
                }
            }

            return null;
        }

        public static void ClearDataCache()
        {
            if (File.Exists(DataFilePath))
            {
                File.Delete(DataFilePath);
            }
        }

        //saves changes to delicious
        //  get a list of changes
        //  push those changes to the site!
        public static void SaveData(DeliciousDataSet ds)
        {
            // Without a Post table nothing is sent and nothing is written.
            if (ds == null || ds.Post == null)
                return;
            
            //save to delicious
            if (ds.HasChanges())
            {
                // Each row is pushed according to its state; unchanged rows are skipped, and
                // AcceptChanges runs only after the XML is written. A change the site refuses
                // throws before that, so the changes stay pending and are sent again.
                foreach (DeliciousDataSet.PostRow r in ds.Post.Rows)
                {
                    bool sent = true;
                    if (r.RowState == DataRowState.Added)
                    {
                        sent = AddPost(ds, r);
                    }
                    else if (r.RowState == DataRowState.Modified)
                    {
                        sent = ModifyPost(ds, r);
                    }
                    else if (r.RowState == DataRowState.Deleted)
                    {
                        // Deleted rows stay in Rows until AcceptChanges, which is how deletions
                        // reach this loop.
                        sent = DeletePost(r);
                    }
                    if (!sent)
                    {
                        throw new Delicious.Exceptions.DeliciousException("The site refused a change to a post.");
                    }
                }
        
            }

            //local save
            ds.WriteXml(DataFilePath);
            ds.AcceptChanges();

        }

        /// <summary>
        /// Joins the post's tags through TagPost into one space-separated string; for example, tags
        /// "news" and "tech" give "news tech " with a trailing space. A TagId that does not match
        /// exactly one Tag row is skipped. Returns the result of Post.Add. A UriFormatException is
        /// logged and rethrown with the post's fields in its message.
        /// </summary>
        private static bool AddPost(DeliciousDataSet ds, DeliciousDataSet.PostRow row)
        {
            string url = row.Url;
            String description = row.Description;
            String extended = row.Extended;
            string tags = string.Empty;
            string dt = row.Time;
            bool shared = row.Shared;
        
            DataView view = new DataView(ds.TagPost);
            view.RowFilter = "PostId = " + row.PostId;
            foreach (DataRowView r in view)
            {
                int tagid = (int)r["TagId"];
                DataRow[] tagitem = ds.Tag.Select("TagId = " + tagid);
                if (tagitem.Length == 1)
                {
                    tags += tagitem[0]["Name"] + " ";
                }
            }

            try
            {
                return (Post.Add(url, description, extended, tags, dt, true, shared));
            }
            catch (UriFormatException ex)
            {
                string selTagInfo = String.Format("url: {0}\ndescription: {1}\nextended: {2}\ntags: {3}\ndate: {4}",url,description,extended,tags,dt);
                Program.Logger.Fatal("Netlicious was unable to add a post using the following:\n"+selTagInfo, ex);
                throw new UriFormatException("Netlicious was unable to add a post using the following:\n"+selTagInfo+"\n\n"+ex);
            }
           
        }

        //we could be changing the title or the url
        private static bool ModifyPost(DeliciousDataSet ds, DeliciousDataSet.PostRow row)
        {
            // A row with no original version cannot be compared. Returning false here makes
            // SaveData throw.
            if (!row.HasVersion(DataRowVersion.Original))
                return false;

            string oldUrl = row["Url", DataRowVersion.Original].ToString();
            string newUrl = row["Url", DataRowVersion.Current].ToString();

            //need to make sure we remove the old url if there's a change
            if (newUrl != oldUrl && !Post.Delete(oldUrl))
            {
                return false;
            }
            return AddPost(ds, row);
        }

        private static bool DeletePost(DeliciousDataSet.PostRow row)
        {
            DataRowState rs = row.RowState;
            // A deleted row only exposes its original values; reading its current version would
            // throw.
            DataRowVersion rv = (rs == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current);
            string url = row["Url", rv].ToString();
            return Post.Delete(url);
        }

        //the format of the datafile is native Xml (it's not encrypted), and contains Tag, Post, TagPost tables for the apps use
        private static string DataFilePath
        {
            get
            {

                // UserAppDataPath ends in a version folder, so cutting at the last separator
                // places the file in that folder's parent. A user name U then gives
                // ProductName_U.dat there.
                string dataPath = Application.UserAppDataPath.Remove(Application.UserAppDataPath.LastIndexOf(Path.DirectorySeparatorChar)) + Path.DirectorySeparatorChar;

                // Restore user specific data file
                if (Common.UserName != null && Common.UserName.Length > 0)
                    dataPath += Application.ProductName + "_" + Common.UserName + ".dat";
                else
                    dataPath += Application.ProductName + ".dat";
                return dataPath;
            }
        }

        public static string GetTagsForPost(int postId)
        {
            // Reads the application-wide set, not one passed in. Without that set there are no
            // tags to return.
            DeliciousDataSet ds = Program.DataSource;
            if (ds == null)
            {
                return string.Empty;
            }
            
            string filter = "PostId = " + postId;
            DataRow[] row = ds.Post.Select(filter);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Tag names are joined the same way as in AddPost, each followed by a space.
            DataView view = new DataView(ds.TagPost);
            view.RowFilter = "PostId = " + row[0]["PostId"];
            foreach (DataRowView r in view)
            {
                int tagid = (int)r["TagId"];
                DataRow[] tagitem = ds.Tag.Select("TagId = " + tagid);
                if (tagitem.Length == 1)
                {
                    sb.Append(tagitem[0]["Name"] + " ");
                }
            }

            return sb.ToString();
        }

        public static bool RenameTag(string oldTag, string newTags)
        {
            // Returns the result of Tag.Rename unchanged.
            return Tag.Rename(oldTag, newTags);
        }
    }
}
