/*
 * Declares one callback that takes the index of a tapped list item.
 */
namespace StarChef
{
    public interface ListItemDelegate
    {
        void ListItemTappedAtIndex(int inIndex);	
    }
}
