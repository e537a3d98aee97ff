/*
 * Asks an implementer for a list's Vector2 order and for its item at x, y.
 */
using UnityEngine;
using SGKeyStr = SCKeyStrName.eKeyStrName;

namespace StarChef
{
    public interface ListDelegate
    {
     Vector2 ListItemOrder(GameObject list);
	 GameObject ListItemAtIndex(GameObject list, int x,int y);
    }
}
