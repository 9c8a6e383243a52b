/*
 * Declares matching contracts for playlist formats: a reader that loads entries from a path and a
 * writer that gathers entries and saves them to a path.
 */
namespace alrador.veeXChange
{
    public interface PlaylistReader
    {
        bool consider(string path);
        PlaylistEntries loadEntries();
        PlaylistEntries loadEntriesFrom(string path);
        PlaylistEntry getNextEntry();
        string ToString();
        string getType();
        /// <summary>
        /// A format exposes one extension here and a full list below, so it may be known by several
        /// extensions.
        /// </summary>
        string getExtension();
        string[] getExtensions();
    }

    public interface PlaylistWriter
    {
        bool consider(string path);
        bool saveEntriesTo(string path, bool overwrite);
        bool saveEntriesTo(string path);
        void setEntries(PlaylistEntries entries);
        void appendEntry(PlaylistEntry pe);
        string ToString();
        string getType();
        string getExtension();
        string[] getExtensions();
    }
}
