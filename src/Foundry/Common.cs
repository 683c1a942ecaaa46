using System;
using Delicious.Exceptions;

namespace Velnovik.Netlicious.Foundry {
	public static class Common {
		public static readonly Uri DeliciousUrl = new Uri("http://del.icio.us");

		public static void LoadUserNamePasswordAndApiUri() {
			// Settings are reloaded only if any of the three values is missing; values already set
			// in memory are kept.
			if ((UserName == null || UserName.Length == 0) ||
				(Password == null || Password.Length == 0) ||
				(ApiUri == null || ApiUri.Length == 0)) {
				string encUser = Properties.Settings.Default.DeliciousSettings;

				UserName = Utilities.DecodeUsername(encUser);
				Password = Utilities.DecodePassword(encUser);
				ApiUri	 = Properties.Settings.Default.DeliciousApi;
			}
		}

		public static bool VerifyConnectionDetails() {
			LoadUserNamePasswordAndApiUri();
			return VerifyConnectionDetails(UserName, Password, ApiUri);
		}

		public static bool VerifyConnectionDetails(string userName, string password) {
			return VerifyConnectionDetails(userName, password, ApiUri);
		}

		public static bool VerifyConnectionDetails(string userName, string password,
														string apiUri) {
			// An empty user name or password fails at once, without contacting the service.
			if (userName.Length == 0 || password.Length == 0) return false;
			// When offline, the result is false and the stored credentials are never touched.
			if (Utilities.ConnectedToInternet == true) {
				// The check works by swapping the shared Delicious.Connection credentials. The
				// finally block puts the caller's values back whether the call returns, fails or
				// throws, so the swap and the restore must stay together.
				string actUsername = UserName;
				string actPassword = Password;
				string actApiUri   = ApiUri;

				UserName = userName;
				Password = password;
				ApiUri	 = apiUri;

				try {
					// DateTime's default value has Year 1, so a LastUpdated result of
					// DateTime.MinValue counts as a failed check, the same as a thrown service
					// error.
					if (Delicious.Connection.LastUpdated().Year != 1) return true;
				} catch(Delicious.Exceptions.DeliciousNotAuthorizedException) {
				} catch(Delicious.Exceptions.DeliciousTimeoutException) {
				} catch(Delicious.Exceptions.DeliciousException) {
				} finally {
					UserName = actUsername;
					Password = actPassword;
					ApiUri   = actApiUri;
				}
			}

			return false;
		}

		public static int AllTagId {
			internal set { DeliciousBridge.AllTagId = value;  }
			get { return DeliciousBridge.AllTagId; }
		}

		public static int IdNull {
			get { return Int32.MaxValue; }
		}

		public static string ApiUri {
			get { return Delicious.Connection.ApiBaseUrl; }
			set { 
				if (value == null) return;

				try {
					Uri uri = new Uri(value);
					Delicious.Connection.ApiBaseUrl = uri.ToString();
				} catch(UriFormatException e) {
					Program.Logger.Error("There was a problem parsing the url: '"
											+ value + "'." , e);
					// No address is kept, so nothing is verified or sent against the previous one.
					Delicious.Connection.ApiBaseUrl = null;
				}
			}
		}

		public static string UserName {
			get { return Delicious.Connection.Username; }
			set { Delicious.Connection.Username = value; }
		}

		public static string Password {
			get { return Delicious.Connection.Password; }
			set { Delicious.Connection.Password = value; }
		}

		public static string GetPostTags(int postId) {
			// We want to return a string of all the tags for a given post, seperated by 
			// spaces.

			if (Program.DataSource == null) return string.Empty;

			// Step 1...find all the TagId's, in our DataSource.TagPost table, for a 
			// specific PostId...
			string findString = "PostId = " + postId;
			System.Data.DataRow[] foundRowsTagPost =
				Program.DataSource.TagPost.Select(findString);

			if (foundRowsTagPost.Length == 0) return string.Empty;

			// Step 2...build a filter to find all the Tags in DataSource.Tag...
			findString = string.Empty;
			// Example: links to tags 2 and 7 give the filter "TagId = 2 OR TagId = 7".
			foreach (System.Data.DataRow rowTagPost in foundRowsTagPost) {
				if (findString.Length > 0) findString += " OR ";
				int tagId = (int)rowTagPost["TagId"];
				findString += "TagId = " + tagId;
			}

			// Step 3...find the tags...
			System.Data.DataRow[] foundRowsTag =
				Program.DataSource.Tag.Select(findString);

			if (foundRowsTag.Length == 0) return string.Empty;

			// Step 4...build a string (seperated by spaces) of all the matching tags...
			string result = string.Empty;
			foreach (System.Data.DataRow rowTag in foundRowsTag) {
				if (result.Length > 0) result += " ";
				result += rowTag["Name"].ToString();
			}

			return result;
		}

		public static void UpdatePostTags(int postId, string tags) {
			// In our tags, we will find each tag, and add it as a new tag in our 
			// database if it does not exist yet. We will then add each TagId to the
			// TagPost table for our PostId.
			
			// Finally, we will remove any tags from the TagPost table that do not adhere
			// to the original tags - as defined by <tags>.

			if (Program.DataSource == null || tags == null) return;

			string[] tagList = tags.Split(' ');

			// ...find a specific PostId in the DataSource.Post table...
			string findString = "PostId = " + postId;
			System.Data.DataRow[] foundRowsPost =
				Program.DataSource.Post.Select(findString);

			// The post row must already exist; an unknown postId makes foundRowsPost empty and
			// throws here.
			foundRowsPost[0]["Extended"] = foundRowsPost[0]["Extended"];
				// To mark it as dirty, so our DatabaseBridge knows that the notes have
				// changed. This is an optimization that fails to work, unless the
				// Extended value is explicitly set (i think).

			// ...step through each tag...
			foreach (string t in tagList) {
				// Splitting on single spaces turns runs of spaces into empty tokens, which are
				// skipped.
				if (t.Trim().Length == 0) continue;
				// ...step 1; add the tag (to our database) if it does not exist...
				int tagId;
				// The name is escaped because it is embedded inside a quoted filter literal.
				findString = "Name = '" + Utilities.EscapeSelectString(t) + "'";
				System.Data.DataRow[] foundRowsTag =
					Program.DataSource.Tag.Select(findString);

				if (foundRowsTag.Length == 0) {
					// ...add the new tag row. Get the (new) autogen primary key (tagId)
					// and use it as a foreign key in our TagPost table...
					DeliciousDataSet.TagRow newTagRow =
						Program.DataSource.Tag.NewTagRow();
					newTagRow["Name"] = t.Trim();

					newTagRow.EndEdit();
					Program.DataSource.Tag.AddTagRow(newTagRow);
					// A token repeated in the same string finds this new row at 159 on its second
					// pass, and the check at 184 stops a second link.
					tagId = (int)newTagRow["TagId"];
				} else {
					tagId = (int)foundRowsTag[0]["TagId"];
				}

				// ...step 2; add the tagId, postId pair to the TagPost database. Check
				// to ensure that the tagId and postId pair don't already exist...
				findString = "TagId = " + tagId + " AND PostId = " + postId;
				System.Data.DataRow[] foundRowsTagPost =
					Program.DataSource.TagPost.Select(findString);

				// ...step 3; if they don't already exist...
				if (foundRowsTagPost.Length == 0) {
					// ...add a new row to DataSource.TagPost using DataSource.TagPost
					// as a DataView...
					System.Data.DataRowView newRowTagPost =
						Program.DataSource.TagPost.DefaultView.AddNew();
					newRowTagPost["TagId"] = tagId;
					newRowTagPost["PostId"] = postId;
					newRowTagPost.EndEdit();
				}
			}

			// ...find a specific PostId in the DataSource.TagPost table...
			findString = "PostId = " + postId;
			System.Data.DataRow[] foundRowsTagPostExisting =
				Program.DataSource.TagPost.Select(findString);

			// ...step 1; build a collection of all the TagPostId's (for removal)...
			System.Collections.Generic.List<int> tagPostIdList =
				new System.Collections.Generic.List<int>();

			// ...and another, for checking for existing tags referenced in TagPost...
			System.Collections.Generic.List<int> tagIdList =
				new System.Collections.Generic.List<int>();

			// ...loop through our TagPost database entries...
			foreach (System.Data.DataRow existingRowTagPost in foundRowsTagPostExisting) {
				// ...find our tag name from the tagId...
				findString = "TagId = " + existingRowTagPost["TagId"];
				System.Data.DataRow[] foundRowsTag =
					Program.DataSource.Tag.Select(findString);
				// Every linked TagId is expected to have a Tag row; a missing one throws here.
				string tagName = foundRowsTag[0]["Name"].ToString();

				bool tagMatchFound = false;
				foreach (string thisTag in tagList) {
					if (thisTag == tagName) {
						tagMatchFound = true;
						break;
					}
				}

				// ...if we don't find a match, it means that the tag has been removed,
				// so make note that we need to update our DataSource...
				if (!tagMatchFound) {
					tagPostIdList.Add((int)existingRowTagPost["TagPostId"]);
					tagIdList.Add((int)existingRowTagPost["TagId"]);
				}
			}

			// ...step 2; actually remove the TagPost's...
			int idToRemove;
			while (tagPostIdList.Count > 0) {
				idToRemove = tagPostIdList[0];
				tagPostIdList.RemoveAt(0);

				System.Data.DataView foundRow =
					new System.Data.DataView(Program.DataSource.TagPost);
				foundRow.RowFilter = "TagPostId = " + idToRemove;

				// Delete only marks the row Deleted. A new DataView shows current rows by default,
				// so the orphan check at 256 already ignores these links; that is why unlinking
				// must come before it.
				foundRow[0].Delete();  // Actually, this marks it as deleted...
			}
			
			// ...step 3; for each tag that we removed (i.e. was part of a TagPost pair)
			// , check to see whether that tag is still part of any OTHER TagPost
			// relationship...if it isn't, remove it from the Tag collection...
			while (tagIdList.Count > 0) {
				idToRemove = tagIdList[0];
				tagIdList.RemoveAt(0);

				// ...if our view has no records, we know that the Tag is not in ANY
				// remaining TagPost relationship...
				System.Data.DataView foundRow =
					new System.Data.DataView(Program.DataSource.TagPost);
				foundRow.RowFilter = "TagId = " + idToRemove;

				if (foundRow.Count == 0) {
					// ...find our tag...
					findString = "TagId = " + idToRemove;
					System.Data.DataRow[] foundRowsTag =
						Program.DataSource.Tag.Select(findString);

					// ...and remove it (unconditionally)...
					Program.DataSource.Tag.Rows.Remove(foundRowsTag[0]);
				}
			}
		}
	}
}
