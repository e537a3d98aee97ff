/*
 * Shows a dialog with coin and XP rewards and, when it is dismissed, flies the two reward icons to
 * the top menu before crediting them. Awake hooks this component's setup and close methods into
 * the required SCDialogScene, and SetCoinAndXpValue must run before SetupScene so that the labels
 * show the amounts. Closing runs CollectXpAndCoin once, gated by CanCloseDialogForOutsideTap,
 * which starts one animation sequence per icon. When each sequence ends,
 * CollectionFadeAnimationEnded reads the tag and value stored on the flying element. A coin flight
 * updates the top-menu coin display; an XP flight checks for a level-up, updates the XP display
 * and closes the dialog.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCatContainerCollectScene : MonoBehaviour
	{
		/// <summary>
		/// Reward amounts shown in the labels and carried by the flying icons; they stay 0 unless
		/// SetCoinAndXpValue is called.
		/// </summary>
		int mCoinVal;
		int mXpVal;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			// Both a close request and a background tap route to CloseDialog, so every dismissal
			// path starts the collection.
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_CloseDialog = CloseDialog;
			
			// This flag also gates CollectXpAndCoin. It starts true so that the first close runs
			// the collection.
			dialogScene.CanCloseDialogForOutsideTap = true;

			dialogScene.SetBGColor(SCDefaults.SC_TRANS_FADED_COLOR);

			mCoinVal = 0;
			mXpVal = 0;
			dialogScene.m_BGTapHandle = CloseDialog;
		}
		
		public void SetCoinAndXpValue(int inCoinVal, int inXpVal)
		{
			mCoinVal = inCoinVal;
			mXpVal = inXpVal;
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			
			// Tag 11928 takes the coin amount and 11927 the XP amount, even though the same local
			// variable holds both.
			CTextImageElement xpPoints = renderElement.ChildWithTag<CTextImageElement>(11928);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(xpPoints, "cat_collec_coin");
			xpPoints.SetText(mCoinVal.ToString());
			
			xpPoints = renderElement.ChildWithTag<CTextImageElement>(11927);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(xpPoints, "cat_collec_xp");
			xpPoints.SetText(mXpVal.ToString());
			
			CRenderElement ele = renderElement.ChildWithTag(9929);
			ele.ClearGraphics();
			// A glow animation is loaded only when the element has none, so a repeated SetupScene
			// does not stack a second one.
			if(ele.Animations().Count <= 0)
			{
				CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(ele, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				animHelper.AlwaysPlay = true;
			}

			ele = renderElement.ChildWithTag(9930);
			ele.ClearGraphics();
			if(ele.Animations().Count <= 0)
			{
				CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(ele, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				animHelper.AlwaysPlay = true;
			}
		}
		
		public void CloseDialog()
		{
			CollectXpAndCoin();
			// Clearing the flag after collecting means a later CloseDialog call skips the
			// collection, so rewards fly only once.
			dialogScene.CanCloseDialogForOutsideTap = false;
		}

		public void CollectXpAndCoin()
		{
			if(dialogScene.CanCloseDialogForOutsideTap)
			{
				CRenderElement xpIcon = renderElement.ChildWithTag(9927);
				CRenderElement coinIcon = renderElement.ChildWithTag(9928);
				if(coinIcon != null)
				{
					CRect frame = SCUserInterfaceManager.Instance().GetUIRect(coinIcon.GetTouchRect());
					// Moves the icon's UI rect into coordinates relative to the dialog, which is
					// the parent of the flying element.
					frame.origin.x -= renderElement.GetFrame().origin.x;
					frame.origin.y -= renderElement.GetFrame().origin.y;
					// Squares the rect on its longer side, so a 40x30 rect becomes 40x40 and the
					// icon is not stretched.
					float size = frame.size.width > frame.size.height ? frame.size.width : frame.size.height;
					frame.size = CGeometry.CSizeMake(size, size);
					ShowCollectionAnimation(coinIcon.GetGraphics(), mCoinVal, frame, coinIcon.GetZorder()+5, coinIcon.GetTag());
				}
				if(xpIcon != null)
				{
					CRect frame = SCUserInterfaceManager.Instance().GetUIRect(xpIcon.GetTouchRect());
					frame.origin.x -= renderElement.GetFrame().origin.x;
					frame.origin.y -= renderElement.GetFrame().origin.y;
					float size = frame.size.width > frame.size.height ? frame.size.width : frame.size.height;
					frame.size = CGeometry.CSizeMake(size, size);
					ShowCollectionAnimation(xpIcon.GetGraphics(), mXpVal, frame, xpIcon.GetZorder()+5, xpIcon.GetTag());
				}

				// Hides the original icons, the glows and the labels, leaving only the flying
				// copies visible.
				xpIcon.SetIsVisible(false);
				coinIcon.SetIsVisible(false);
				renderElement.ChildWithTag(9929).SetIsVisible(false);
				renderElement.ChildWithTag(9930).SetIsVisible(false);
				renderElement.ChildWithTag(11928).SetIsVisible(false);
				renderElement.ChildWithTag(11927).SetIsVisible(false);
				renderElement.ChildWithTag(9890).SetIsVisible(false);
				renderElement.ChildWithTag(9891).SetIsVisible(false);
			}
		}
		
		public void CheckForLevelUp()
		{
			// A level-up is checked only when the current user scene value is 0.
			int currentScene = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			if(currentScene == 0)
			{
				int currentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				SCGameLevel newLevelInfo = SCGameLevelConfigManager.Instance().GetDetailsOfLevel((uint)currentLevel);
				if(newLevelInfo != null)
				{
					// Player XP and the goal are read before the manager's own CheckForLevelUp
					// runs. C# compares int with uint as long, so a negative XP is not wrapped
					// around.
					int playerXP = SCUserDetailsManager.Instance.GetXpCount();
					uint goalXP = newLevelInfo.GetGoalXP();
					SCUserDetailsManager.Instance.CheckForLevelUp();	
					
					//Level Up
					if(playerXP >= goalXP)
					{
						CloseDialog();
					}
				}
			}
		}

		public void ShowCollectionAnimation(List<string> inIconPath, int inCount, CRect inRect, float inZOrder, int inTag)
		{
			CRenderElement ele = new GameObject().AddComponent<CRenderElement>();
			ele.ClearGraphics();
			ele.SetZOrder(120f);
			ele.SetFrame(inRect, false);
			
			renderElement.AddChild(ele);
			// The element is created, added as a child of the dialog, then released, and it is
			// removed again in CollectionFadeAnimationEnded.
			ele.Release();
			
			// The tag and value travel on the element, so the end handler knows which reward
			// arrived and how much to credit.
			SCCateringContCollectionInfo cateringContInfo = new SCCateringContCollectionInfo();
			cateringContInfo.mTag = inTag;
			cateringContInfo.mValue = inCount;
			ele.SetInfo(cateringContInfo);
			
			ele.SetGraphics(inIconPath);
			CScaleAnimation popupAnimation = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(1.33f, 1.33f));
			popupAnimation.SetEase(new CEaseCubicIn());	
			
			// 0.7518797 is the reciprocal of 1.33, which undoes the preceding pop-up scale.
			CScaleAnimation popoutAnimation = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.0f, 1.0f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
			popoutAnimation.SetEase(new CEaseQuadOut());
			
			// Tags other than 9927 and 9928 keep the zero rect, so the icon flies toward (0,0).
			CRect destRect = CGeometry.CRectZero;
			switch(inTag)
			{
				case 9927:
					destRect = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetTopMenuXpIconTouchRect();
					break;
				case 9928:
					destRect = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetTopMenuCoinIconTouchRect();
					break;
			}
			
			// The target point is the top-menu icon's origin, moved down a quarter of its height.
			CPoint destEnd = CGeometry.CPointMake(destRect.origin.x, destRect.origin.y + destRect.size.height/4);

			float distanceToMoveItems = CGeometry.CDistanceBetweenPoints(destEnd, inRect.origin);
			// The divisor works as a speed: a distance of 300 with a value of 600 gives a 0.5
			// second flight.
			float DurationOfItemMovement = (float)distanceToMoveItems/SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetCollectAnimDuration();
			
			CBezierCurveMoveAnimation anim = new CBezierCurveMoveAnimation();
			anim.Init(DurationOfItemMovement, destEnd);
			CEaseBase easingMethod = new CEaseQuadIn();
			
			anim.SetEase(easingMethod);
			
			List<CAnimation> aniList = new List<CAnimation>();
			aniList.Add(popupAnimation);
			aniList.Add(popoutAnimation);
			aniList.Add(anim);
			CAnimationSequence aniSeq = new CAnimationSequence();
			aniSeq.Init(aniList);
			
			aniSeq.SetHandlerTarget(this);
			aniSeq.SetAnimationDidEndSelector(CollectionFadeAnimationEnded);
			
			ele.AddAnimation(aniSeq);
		}

		public void CollectionFadeAnimationEnded(object inEle)
		{
			// The end handler receives the finished animation, and its receiver is the flying
			// element.
			CAnimation ani = (CAnimation)inEle;
			CRenderElement ele = ani.GetAnimationReceiver();
			
			int tag = 0;
			int value = 0;
			if(ele != null)
			{
				SCCateringContCollectionInfo cateringContInfo = (SCCateringContCollectionInfo)ele.GetInfo();
				tag = cateringContInfo.mTag;
				value = cateringContInfo.mValue;
				
				// Info is cleared before removal. If the receiver is null, tag stays 0 and neither
				// case below runs.
				ele.SetInfo(null);				
				
				ele.RemoveFromParent();
			}
							
			switch(tag)
			{
				// The XP flight is the one that closes the dialog, after the level check and the
				// XP display update.
				case 9927:
					CheckForLevelUp();
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenuXPValue();
					dialogScene.CloseDialog();
					break;
				case 9928:
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateTopMenuCoin(1, value);
					break;
			}
		}
	}	
}
