/*
 * Numbers the close, cash panel, chef hats panel and play buttons 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public enum FortuneHutButtons
    {
        eCloseButton    = 0,
        ePanelButtonCash,
        ePanelButtonChefHats,
        ePlayButton,
    }
}
