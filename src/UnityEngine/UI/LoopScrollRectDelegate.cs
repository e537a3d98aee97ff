/*
 * Callback interface for a scroll list: implementers fill an item object for a given index and
 * reset an item object. Both calls also receive the scroll view object.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    public interface LoopScrollRectDelegate
    {
        void FillScrollListItemAtIndex(GameObject inScrollViewObject, GameObject inGameObject, int inIndex);
        void ResetScrollListItemAtIndex(GameObject inScrollViewObject, GameObject inGameObject);
    }
}
