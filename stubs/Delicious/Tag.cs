// Stand-in for the bookmark service client's Tag: the tags/rename call.
namespace Delicious
{
    public class Tag
    {
        public static bool Rename(string oldTag, string newTags)
        {
            return Connection.IsDone(Connection.Load("tags/rename", "old", oldTag, "new", newTags));
        }
    }
}
