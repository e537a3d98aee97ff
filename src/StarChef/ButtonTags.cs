/*
 * Names two button ids, CloseBtn as 0 and RemoveBtn as 1.
 */
using UnityEngine;

namespace StarChef
{
    public enum ButtonTags
    {
        CloseBtn = 0,
        RemoveBtn,
    };
}
