// Stand-in for the ObjectListView list-control library: only the members that this code's
// comparers read. The real class is a list-view row of a WinForms control.
namespace BrightIdeasSoftware
{
    /// <summary>
    /// A row of the list, holding the object that it shows.
    /// </summary>
    public class OLVListItem
    {
        /// <summary>
        /// Creates a row for the given object.
        /// </summary>
        /// <param name="rowObject">The object that the row shows.</param>
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        /// <summary>
        /// Gets or sets the object that the row shows.
        /// </summary>
        public object RowObject { get; set; }
    }
}
