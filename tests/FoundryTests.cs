/*
 * Tests the data layer behind the post list and the post dialog against the fixture service's
 * data. The constructor restarts the service and loads a fresh data set into Program.DataSource,
 * so every test starts from the same posts and tags. The Common helpers, the Post dialog and
 * DeliciousData.SaveData used here all work on that data set. PostId maps a fixture URL to the row
 * id those helpers take.
 */
using System;
using System.Data;
using System.Linq;
using Delicious.Exceptions;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Misc;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class FoundryTests
	{
		private const string Rfc = "http://tools.ietf.org/html/rfc2616";
		private readonly Service service;

		public FoundryTests(Service service)
		{
			this.service = service;
			service.Restart();
			Program.DataSource = DeliciousData.GetData();
		}

		[Fact]
		public void UpdatePostTagsAddsAndLinksNewTagsAndDropsTagsThatNoPostCarries()
		{
			int rfc = PostId(Rfc);
			// The double space checks that empty words are dropped. After the change, http is no
			// longer on any post and its tag row goes, while standards is still on another post
			// and stays.
			Common.UpdatePostTags(rfc, "programming  web");
			Assert.Equal("programming web", Common.GetPostTags(rfc));
			Assert.Single(Program.DataSource.Tag.Select("Name = 'web'"));
			Assert.Empty(Program.DataSource.Tag.Select("Name = 'http'"));
			Assert.Single(Program.DataSource.Tag.Select("Name = 'standards'"));

			Common.UpdatePostTags(rfc, "programming web rock'n'roll");
			// Applying the same tags twice must not add a second tag row, and a quote inside a
			// name must not break the lookup. In the filter string the quote is doubled, as
			// DataTable expressions require.
			Common.UpdatePostTags(rfc, "programming web rock'n'roll");
			Assert.Single(Program.DataSource.Tag.Select("Name = 'rock''n''roll'"));
		}

		[Fact]
		public void ThePostDialogShowsPopularTagsFromTheFeedAndRecommendsTagsOfRelatedPosts()
		{
			Post post = new Post(PostId(Rfc));
			post.Show();
			try {
				string[] popular = UI.Get<TagSelector>(post, "tagSelectorPopular").TagCollection;
				string[] recommended = UI.Get<TagSelector>(post, "tagSelectorRecommended").TagCollection;
				Assert.Equal(new[] { "http", "programming", "standards" }, popular.OrderBy(t => t));
				// Five recommendations: the first two are programming and standards in either
				// order, and the third is http.
				Assert.Equal(5, recommended.Length);
				Assert.Equal(new[] { "programming", "standards" }, recommended.Take(2).OrderBy(t => t));
				Assert.Equal("http", recommended[2]);
			} finally {
				post.Close();
			}
		}

		[Fact]
		public void VerifyingAnAccountKeepsTheOneInUseAndFailsWhileTheServiceIsDown()
		{
			// A failed check of other credentials must leave the demo account in use unchanged.
			Assert.False(Common.VerifyConnectionDetails("someone", "else"));
			Assert.Equal("demo", Common.UserName);
			Assert.Equal("demo", Common.Password);
			UI.Call(service, "Stop");
			Assert.False(Common.VerifyConnectionDetails("demo", "demo"));
		}

		[Fact]
		public void AChangeTheServiceRefusesFailsTheSaveAndStaysPending()
		{
			DeliciousDataSet.PostRow row = Program.DataSource.Post.NewPostRow();
			row["Url"] = string.Empty;
			row["Description"] = "No address";
			row["Extended"] = string.Empty;
			row["Shared"] = true;
			row["Time"] = string.Format("{0:o}", DateTime.Now.ToUniversalTime());
			Program.DataSource.Post.AddPostRow(row);
			// The service refuses a post with an empty URL. The row must stay Added, so a later
			// save sends it again.
			Assert.Throws<DeliciousException>(() => DeliciousData.SaveData(Program.DataSource));
			Assert.Equal(DataRowState.Added, row.RowState);
		}

		private static int PostId(string url)
		{
			// The URL is placed between single quotes in a DataTable filter. Indexing [0] throws
			// if no post has that URL.
			return (int)Program.DataSource.Post.Select("Url = '" + url + "'")[0]["PostId"];
		}
	}
}
