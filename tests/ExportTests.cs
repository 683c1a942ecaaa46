/*
 * Drives the main window's two export commands and checks the files they write. The HTML page
 * lists every fixture post, newest first, with its tags. The XML must equal the service's own post
 * XML apart from whitespace at either end. Both tests go through Export, which steers the save
 * dialog to a fresh temporary file, reads the file back and deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Velnovik.Netlicious;
using Xunit;

namespace Netlicious.Tests
{
	[Collection("service")]
	public class ExportTests
	{
		private readonly Service service;

		public ExportTests(Service service)
		{
			this.service = service;
			service.Restart();
		}

		[Fact]
		public void ExportAsHtmlWritesAPageOfAllPostsNewestFirst()
		{
			string html = Export("barLargeButtonItemExportHtml_ItemClick", "demo.html");
			Assert.Contains("<title>demo&#39;s del.icio.us bookmarks</title>", html);
			// Each post gives one dt link entry, so seven entries means every post of the fixture
			// list is on the page.
			Assert.Equal(7, Regex.Matches(html, "<dt><a href=").Count);
			Assert.Contains("<dt><a href=\"http://www.mono-project.com/\">Mono</a></dt>", html);
			Assert.Contains("<p>Tags: dotnet mono programming</p>", html);
			Assert.True(html.IndexOf("My bank") < html.IndexOf(">Mono<"));
		}

		[Fact]
		public void ExportAsXmlWritesTheServicesXmlOfAllPosts()
		{
			Assert.Equal(service.PostsXml().Trim(), Export("barLargeButtonItemExportXml_ItemClick", "demo.xml").Trim());
		}

		/// <summary>Clicks the export item and saves under a new file name in the save dialog; returns what was written.</summary>
		private static string Export(string handler, string suggestedName)
		{
			// The GUID name keeps the extension of the suggested name, e.g. ".html", so repeated
			// runs never write to the same file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(suggestedName));
			try {
				using (Frame frame = UI.OpenFrame()) {
					Modal.While(() => UI.Call(frame, handler, null, null), delegate {
						Form dialog = Modal.Top();
						// The file-name box is found by the name it already shows, so this also
						// checks that the command suggests that name. Single throws unless exactly
						// one combo box matches.
						dialog.Controls.OfType<ComboBox>().Single(c => c.Text == suggestedName).Text = file;
						dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
					});
				}
				return File.ReadAllText(file);
			} finally {
				// Runs even when the dialog or the read fails. Deleting a file that was never
				// written does not throw.
				File.Delete(file);
			}
		}
	}
}
