/*
 * Unit tests for Utilities: encoding of the stored account, and escaping of text placed in
 * DataTable select and filter expressions. They need no service.
 */
using System.Data;
using Velnovik.Netlicious;
using Xunit;

namespace Netlicious.Tests
{
	public class UtilitiesTests
	{
		[Fact]
		public void AnAccountLongerThanTheKeyDecodesBackAndNoAccountDecodesToEmpty()
		{
			// A long name with dots and an at sign, and a password with a non-ASCII letter and
			// spaces, must both round-trip.
			string name = "someone.with.a.long.name@example.org", password = "pässword with spaces";
			string stored = Utilities.EncodeDeliciousSettings(name, password);
			Assert.DoesNotContain("someone", stored);
			Assert.Equal(name, Utilities.DecodeUsername(stored));
			Assert.Equal(password, Utilities.DecodePassword(stored));
			// Empty and null stored settings decode to empty strings.
			Assert.Equal(string.Empty, Utilities.DecodeUsername(string.Empty));
			Assert.Equal(string.Empty, Utilities.DecodePassword(null));
		}

		[Fact]
		public void EscapedQuotesAndWildcardsMatchLiterally()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name");
			table.Rows.Add("rock'n'roll");
			table.Rows.Add("100% [pure] *fun*");
			table.Rows.Add("100 pure fun");
			Assert.Single(table.Select("Name = '" + Utilities.EscapeSelectString("rock'n'roll") + "'"));
			Assert.Single(table.Select("Name LIKE '" + Utilities.EscapeFilterString("rock'n") + "*'"));
			// Single shows that the escaped percent sign, brackets and star match literally, so
			// 100 pure fun is not picked up as well.
			Assert.Single(table.Select("Name LIKE '" + Utilities.EscapeFilterString("100% [pure] *") + "*'"));
		}
	}
}
