/*
 * A close-button tag, plus a serializable struct of references for a star-up goal dialog. The
 * struct covers layout objects, header text, reward objects and labels, and four Transform fields.
 */
using UnityEngine;

namespace StarChef
{
	public enum StarUpGoalDialogTag{
		eSCStarUpGoalDialogCloseButton = 10076,		// close the dialog box,
	}
	
	[System.Serializable]
	public struct StarUpGoalDialogTags
	{
		public GameObject m_Bg;			
		public GameObject m_GoalList;			
		public GameObject m_BottomPanel;				
		public GameObject m_HeaderBg;			
		public GameObject m_CloseButton;		
		
		public UnityEngine.UI.Text m_HeaderText;
		
		public GameObject m_RewardChefDesig;			
		public GameObject m_RewardUtil;			
		public GameObject m_RewardDecor;					
		public GameObject m_PromoteToText;		
		public GameObject m_RewardStarIcon;				
		public UnityEngine.UI.Text m_RewardText;
		public UnityEngine.UI.Text m_RewardRateValueText;
		
		public GameObject m_RewardChefDesigLeft;			
		public UnityEngine.UI.Text m_RewardUtilText;
		public UnityEngine.UI.Text m_RewardDecorText;
		public UnityEngine.UI.Text m_RewardUtilUnlockText;
		public UnityEngine.UI.Text m_RewardDecorUnlockText;
		
		/// <summary>
		/// These fields are Transform references rather than GameObject references, so code can
		/// parent or position objects under them directly without calling GetComponent.
		/// </summary>
		public Transform m_UtilityHolder;
		public Transform m_DecorativeHolder;
		public Transform m_UtilityOffsetHolder;
		public Transform m_DecorativeOffsetHolder;
		
	}
	
}
