/*
 * Tells the daily calendar child scene about a chef-hat key purchase when it exists and is
 * visible, and opens the achievements UI only after a successful result.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    public partial class SCUserInterfaceScene : MonoBehaviour
    {
        public delegate void UICallBackHandler(CRenderElement inElement);

        public void PurchasedDailyCalendarKey()
        {
            // A missing child scene ends the method with no effect.
            SCDailyCalendarScene areaScene = renderElement.ChildWithTag<SCDailyCalendarScene>((int)UserInterfaceSceneTags.eDailyCalendarScene, false);
            if (areaScene != null)
            {
                // A hidden calendar scene is not notified.
                if (areaScene.renderElement.IsVisible())
                {
                    areaScene.PurchasedKeyWithChefHat();
                }
            }
        }

        private static void ShowAchievementsOnSuccess(bool success)
        {
            if (success == true)
            {
                SCGameCenterManager.Instance.ShowAchievementsUI();
            }
        }
    }
}
