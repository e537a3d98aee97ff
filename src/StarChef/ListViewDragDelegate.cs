/*
 * Declares begin, during and end drag callbacks that take no arguments.
 */
using UnityEngine;

namespace StarChef
{
    public interface ListViewDragDelegate
    {
        void OnBeginDrag();
        void OnDrag();
        void OnEndDrag();
    }
}
