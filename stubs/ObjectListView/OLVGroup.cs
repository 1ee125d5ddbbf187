// Stand-in for the ObjectListView list-control library: only the members that this code's
// comparers read. The real class is a group of rows in a WinForms list view.
namespace BrightIdeasSoftware
{
    /// <summary>
    /// A group of rows in the list, shown under a header.
    /// </summary>
    public class OLVGroup
    {
        /// <summary>
        /// Creates a group with the given header.
        /// </summary>
        /// <param name="header">The header text.</param>
        public OLVGroup(string header)
        {
            Header = header;
        }

        /// <summary>
        /// Gets or sets the header text of the group.
        /// </summary>
        public string Header { get; set; }
    }
}
