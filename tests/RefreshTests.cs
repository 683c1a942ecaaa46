/*
 * Shows that DeliciousData.GetData serves its saved cache until the service reports a later
 * update, and downloads again once it does.
 */
using System;
using Velnovik.Netlicious;
using Velnovik.Netlicious.Foundry;
using Velnovik.Netlicious.Properties;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class RefreshTests
	{
		private readonly Service service;

		public RefreshTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void DownloadsOnlyWhenTheServiceReportsANewerUpdate()
		{
			DeliciousDataSet data = DeliciousData.GetData();
			Assert.Equal(7, data.Post.Rows.Count);

			// A cache that differs from the service shows that the cache answered.
			data.Post.Rows[0].Delete();
			data.AcceptChanges();
			DeliciousData.SaveData(data);
			Assert.Equal(6, DeliciousData.GetData().Post.Rows.Count);

			// Adding a post updates the service, so the next read downloads again and returns 8
			// rows, not the cached 6.
			Assert.True(Delicious.Post.Add("http://new.example/", "New", "", "news", "", true, true));
			Assert.Equal(8, DeliciousData.GetData().Post.Rows.Count);
		}
	}
}
