/*
 * Collects the new recipe scene's references into a serializable struct: congratulation and name
 * labels, the recipe holder, share, close and OK buttons with their labels, icons, a ray glow and
 * a reward amount label, all assigned from the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using NewRecipeCookedLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct NewRecipeCookedSceneTags 
    {
        public UnityEngine.UI.Text m_CongratsText;
        public UnityEngine.UI.Text m_AwsomeText;
        public UnityEngine.UI.Text m_NewText;
        public GameObject m_RecipeHolder;
        public GameObject m_ShareButton;
        public UnityEngine.UI.Text m_ShareText;
        public UnityEngine.UI.Text m_RecipeNameText;
        
        public GameObject m_FBIcon;
        public GameObject m_GoodiesIcon;
        public GameObject m_RayGlow;
        
        public GameObject m_CloseButton;
        public GameObject m_OKButton;
        public Text m_OKText;
        public Text m_RewardAmountText;
    };
}
