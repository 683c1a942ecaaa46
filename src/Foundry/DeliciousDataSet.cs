/*
 * Defines an in-memory store of three tables: tags, posts, and a link table that pairs a TagId
 * with a PostId. Each table builds its columns in its own constructor through two shared helpers.
 * Every table gets an auto-numbered integer key that counts from 0 under a unique constraint named
 * after the table. The tag and post tables create typed rows through NewRowFromBuilder, and a post
 * row reads and writes its cells through the column references its table keeps. No relation joins
 * the link table to the other two, so nothing here stops a link from naming a missing tag or post.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace Velnovik.Netlicious.Foundry {

    /// <summary>
    /// Typed DataSet for DeliciousDataSet.xsd: tags, posts and the links between them.
    /// </summary>
    [Serializable()]
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlRoot("DeliciousDataSet")]
    public partial class DeliciousDataSet : DataSet {

        private TagDataTable tableTag;

        private PostDataTable tablePost;

        private TagPostDataTable tableTagPost;

        public DeliciousDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TagDataTable Tag {
            get { return this.tableTag; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PostDataTable Post {
            get { return this.tablePost; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TagPostDataTable TagPost {
            get { return this.tableTagPost; }
        }

        private void InitClass() {
            this.DataSetName = "DeliciousDataSet";
            this.Namespace = "http://tempuri.org/DeliciousDataSet.xsd";
            // With constraints enforced, key uniqueness is checked each time a row is added rather
            // than deferred.
            this.EnforceConstraints = true;
            this.tableTag = new TagDataTable();
            base.Tables.Add(this.tableTag);
            this.tablePost = new PostDataTable();
            base.Tables.Add(this.tablePost);
            this.tableTagPost = new TagPostDataTable();
            base.Tables.Add(this.tableTagPost);
        }

        /// <summary>
        /// Adds an int column that numbers new rows 0, 1, 2 and so on. The constraint is created as
        /// the primary key (the true argument), so Rows.Find works on it. Adding a row whose key
        /// value is already present throws ConstraintException.
        /// </summary>
        private static DataColumn AddKeyColumn(DataTable table, string name) {
            DataColumn column = new DataColumn(name, typeof(int), null, MappingType.Element);
            table.Columns.Add(column);
            table.Constraints.Add(new UniqueConstraint(table.TableName + "Key", new DataColumn[] { column }, true));
            column.AutoIncrement = true;
            column.AutoIncrementSeed = 0;
            column.AutoIncrementStep = 1;
            column.AllowDBNull = false;
            column.Unique = true;
            return column;
        }

        /// <summary>
        /// The column allows nulls and has no default, so a new row holds DBNull here until a value
        /// is set.
        /// </summary>
        private static DataColumn AddColumn(DataTable table, string name, Type type) {
            DataColumn column = new DataColumn(name, type, null, MappingType.Element);
            table.Columns.Add(column);
            return column;
        }

        [Serializable()]
        public partial class TagDataTable : DataTable {

            public TagDataTable() {
                // TableName must be set before InitClass, because AddKeyColumn names the
                // constraint from it: "Tag" gives "TagKey", "Post" gives "PostKey" and "TagPost"
                // gives "TagPostKey".
                this.TableName = "Tag";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder below, which is why the cast to TagRow holds.
            /// The row stays detached until it is passed to AddTagRow.
            /// </summary>
            public TagRow NewTagRow() {
                return ((TagRow)(this.NewRow()));
            }

            public void AddTagRow(TagRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// This must agree with GetRowType, so that every row this table creates is a TagRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new TagRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(TagRow);
            }

            private void InitClass() {
                AddKeyColumn(this, "TagId");
                AddColumn(this, "Name", typeof(string));
            }
        }

        [Serializable()]
        public partial class PostDataTable : DataTable {

            private DataColumn columnPostId;

            private DataColumn columnUrl;

            private DataColumn columnDescription;

            private DataColumn columnExtended;

            private DataColumn columnTime;

            private DataColumn columnShared;

            public PostDataTable() {
                this.TableName = "Post";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn PostIdColumn {
                get { return this.columnPostId; }
            }

            public DataColumn UrlColumn {
                get { return this.columnUrl; }
            }

            public DataColumn DescriptionColumn {
                get { return this.columnDescription; }
            }

            public DataColumn ExtendedColumn {
                get { return this.columnExtended; }
            }

            public DataColumn TimeColumn {
                get { return this.columnTime; }
            }

            public DataColumn SharedColumn {
                get { return this.columnShared; }
            }

            public PostRow NewPostRow() {
                return ((PostRow)(this.NewRow()));
            }

            public void AddPostRow(PostRow row) {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PostRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(PostRow);
            }

            /// <summary>
            /// The column references are kept in fields so that PostRow can index cells by
            /// DataColumn instead of by name.
            /// </summary>
            private void InitClass() {
                this.columnPostId = AddKeyColumn(this, "PostId");
                this.columnUrl = AddColumn(this, "Url", typeof(string));
                this.columnDescription = AddColumn(this, "Description", typeof(string));
                this.columnExtended = AddColumn(this, "Extended", typeof(string));
                // Hash has no field or typed property, so it can be reached only by the column
                // name "Hash".
                AddColumn(this, "Hash", typeof(string));
                this.columnTime = AddColumn(this, "Time", typeof(string));
                this.columnShared = AddColumn(this, "Shared", typeof(bool));
            }
        }

        [Serializable()]
        public partial class TagPostDataTable : DataTable {

            public TagPostDataTable() {
                this.TableName = "TagPost";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            private void InitClass() {
                AddKeyColumn(this, "TagPostId");
                // Like every AddColumn column, TagId and PostId allow DBNull. Export's (int) casts
                // on a link row that lacks either value would throw InvalidCastException.
                AddColumn(this, "TagId", typeof(int));
                AddColumn(this, "PostId", typeof(int));
            }
        }

        public partial class TagRow : DataRow {

            internal TagRow(DataRowBuilder rb) : base(rb) {
            }
        }

        public partial class PostRow : DataRow {

            private PostDataTable tablePost;

            internal PostRow(DataRowBuilder rb) : base(rb) {
                // Caches the owning table so the properties below can reach its column fields.
                // Rows come only from PostDataTable.NewRowFromBuilder, so the cast holds.
                this.tablePost = ((PostDataTable)(this.Table));
            }

            public int PostId {
                // A direct cast is enough here, because key columns have AllowDBNull set to false.
                get { return ((int)(this[this.tablePost.PostIdColumn])); }
                set { this[this.tablePost.PostIdColumn] = value; }
            }

            public string Url {
                get { return this.GetString(this.tablePost.UrlColumn); }
                set { this[this.tablePost.UrlColumn] = value; }
            }

            public string Description {
                get { return this.GetString(this.tablePost.DescriptionColumn); }
                set { this[this.tablePost.DescriptionColumn] = value; }
            }

            public string Extended {
                get { return this.GetString(this.tablePost.ExtendedColumn); }
                set { this[this.tablePost.ExtendedColumn] = value; }
            }

            public string Time {
                get { return this.GetString(this.tablePost.TimeColumn); }
                set { this[this.tablePost.TimeColumn] = value; }
            }

            public bool Shared {
                // Unlike the string properties, Shared has no null fallback. Reading it while the
                // cell holds DBNull throws InvalidCastException.
                get { return ((bool)(this[this.tablePost.SharedColumn])); }
                set { this[this.tablePost.SharedColumn] = value; }
            }

            // Null strings read as empty (nullValue "_empty" in the schema).
            private string GetString(DataColumn column) {
                // Because of this fallback, callers such as Export can call Length on Extended
                // without a null check.
                return this.IsNull(column) ? string.Empty : ((string)(this[column]));
            }
        }
    }
}
