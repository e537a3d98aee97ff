/*
 * Collects the cuisine intro dialog's background, three labels, chef and food images, three recipe
 * images and close button into one serializable struct that Unity fills from the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using SCCounisneIntroLocalization = SCLocalization.StringIndex;

namespace StarChef
{
    [System.Serializable]
    public struct CuisineIntroDialogTags 
    {
        public GameObject m_Bg;
        public Text m_Desc1Text;
        public Text m_Desc2Text;
        public Text m_CuisineText;
        public GameObject m_ChefImage;
        public GameObject m_FoodImage;
        public GameObject m_RecipeImage1;
        public GameObject m_RecipeImage2;
        public GameObject m_RecipeImage3;
        public GameObject m_CloseButton;
    };
}
