/*
 * Shows a special reward in a dialog and credits it to the user when claimed. Awake registers
 * SetupScene as the dialog scene's setup override and DialogShowComplete as its show-complete
 * handler. SetRewardInfo must be called before setup, or UpdateUI fills nothing. SetupScene resets
 * the icon, spark and text elements, fills them from the reward's first item and installs a
 * character show animator. The claim button credits each item of a known type, starts a collect
 * animation from the button, records the reward id and closes the dialog. Once the dialog is
 * shown, a spark animation keeps moving to a randomly chosen spark element.
 */
using UnityEngine;

using System.Collections.Generic;

using Neuron;

namespace StarChef
{
	/// <summary>
	/// The required SCDialogScene is what Awake fetches and hooks into, so the class can't work
	/// without it.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCSpecialRewardClaimDialog : MonoBehaviour

	{

	/// <summary>
	/// Reward being displayed and claimed. While it is null, ClaimRewards and UpdateUI do nothing.
	/// </summary>
	private SCRewardInfo mRewardInfo = null;

		internal CRenderElement renderElement;

		internal SCDialogScene dialogScene;

		

		private void Awake()

		{

			renderElement = GetComponent<CRenderElement>();

			dialogScene = GetComponent<SCDialogScene>();

			// The override replaces the scene's own setup, which is why SetupScene calls
			// dialogScene.SetupScene itself before anything else.
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);

			dialogScene.m_DialogShowComplete += new AniamtionHandler(DialogShowComplete);

			mRewardInfo = null;

		}

		public void SetRewardInfo(SCRewardInfo inRewardInfo)

		{

			mRewardInfo = inRewardInfo;

		}

		public SCRewardInfo GetRewardInfo()

		{

			return mRewardInfo;

		}

		

		/// <summary>
		/// Credits each reward item by its type; items of any other type are skipped. After the
		/// loop the reward id is recorded as claimed once, even when the item list is empty or
		/// holds no known types.
		/// </summary>
		public void ClaimRewards()

		{

			if(GetRewardInfo() != null)

			{

				List<SCRewardItemInfo> lRewardItemInfos = GetRewardInfo().GetRewardItemInfos();

				for(int i=0; i<lRewardItemInfos.Count; i++)

				{

					SCRewardItemInfo lInfo = lRewardItemInfos[i];

					switch(lInfo.GetRewardType())

					{

					case (int)SCConstants.RewardType.CASH:

					{

					CRect lSourceRect;

					// Starting rect of the collect animation: the claim button's touch rect
					// converted to UI coordinates.
					lSourceRect=SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCConstants.UITag.TAG_SPECIAL_REWARD_CLAIM_BUTTON, false).GetTouchRect());

					SCUserInterfaceScene lUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

					if(lUIScene!=null)

					{

					SCTopMenu lTopMenu = lUIScene.renderElement.ChildWithTag<SCTopMenu>((int)SCConstants.UITag.TAG_TOP_MENU_TABS, false);

					if(lTopMenu!=null)

					{

						CSize lCashIconSize = lTopMenu.GetCashIconSize();

						// Shrinks the rect to the top-menu icon's size, centred on the button. A
						// button at (100,200) sized 80x40 with a 20x20 icon gives origin
						// (100+40-10, 200+20-10) = (130,210) and size 20x20. A zero icon size
						// leaves the full button rect.
						if(!CGeometry.CSizeEqualToSize(lCashIconSize,CGeometry.CSizeZero))

							{

							lSourceRect.origin.x = lSourceRect.origin.x+lSourceRect.size.width/2 -lCashIconSize.width/2;

							lSourceRect.origin.y = lSourceRect.origin.y+lSourceRect.size.height/2 -lCashIconSize.height/2;

							lSourceRect.size = lCashIconSize;

							}

					}

					}

						{

						// The amount is credited even when no UI scene is found. In that case only
						// the animation is skipped.
						SCUserDetailsManager.Instance.AddToCashCount(lInfo.GetAmount());

						}

					if(lUIScene!=null)

						{

							lUIScene.ShowCashCollectingAnimation(lSourceRect,lInfo.GetAmount());

						}

					break;

					}

					case (int)SCConstants.RewardType.COINS:

					{

					CRect lSourceRect;

					lSourceRect=SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCConstants.UITag.TAG_SPECIAL_REWARD_CLAIM_BUTTON, false).GetTouchRect());

					SCUserInterfaceScene lUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

					if(lUIScene!=null)

					{

					SCTopMenu lTopMenu = lUIScene.renderElement.ChildWithTag<SCTopMenu>((int)SCConstants.UITag.TAG_TOP_MENU_TABS, false);

					if(lTopMenu!=null)

					{

						CSize lCoinssIconSize = lTopMenu.GetCoinsIconSize();

						if(!CGeometry.CSizeEqualToSize(lCoinssIconSize,CGeometry.CSizeZero))

								{

							lSourceRect.origin.x = lSourceRect.origin.x+lSourceRect.size.width/2 -lCoinssIconSize.width/2;

							lSourceRect.origin.y = lSourceRect.origin.y+lSourceRect.size.height/2 -lCoinssIconSize.height/2;

							lSourceRect.size = lCoinssIconSize;

								}

					}

					}

						{

							SCUserDetailsManager.Instance.AddToCoinsCount(lInfo.GetAmount());

						}

					if(lUIScene!=null)

						{

							lUIScene.ShowCoinsCollectingAnimation(lSourceRect,lInfo.GetAmount());

						}

					break;

					}

					case (int)SCConstants.RewardType.XP:

					{

					CRect lSourceRect;

					lSourceRect=SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCConstants.UITag.TAG_SPECIAL_REWARD_CLAIM_BUTTON, false).GetTouchRect());

					SCUserInterfaceScene lUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

					if(lUIScene!=null)

					{

					SCTopMenu lTopMenu = lUIScene.renderElement.ChildWithTag<SCTopMenu>((int)SCConstants.UITag.TAG_TOP_MENU_TABS, false);

					if(lTopMenu!=null)

					{

							CSize lXPIconSize = lTopMenu.GetXPIconSize();

							if(!CGeometry.CSizeEqualToSize(lXPIconSize,CGeometry.CSizeZero))

								{

							lSourceRect.origin.x = lSourceRect.origin.x+lSourceRect.size.width/2 -lXPIconSize.width/2;

							lSourceRect.origin.y = lSourceRect.origin.y+lSourceRect.size.height/2 -lXPIconSize.height/2;

							lSourceRect.size = lXPIconSize;

								}

					}

					}

							{

							// XP uses the same centring as cash and coins, here based on the XP
							// icon size.
							SCUserDetailsManager.Instance.AddXP(lInfo.GetAmount());

							}

					if(lUIScene!=null)

						{

							lUIScene.ShowXpCollectingAnimation(lSourceRect,lInfo.GetAmount(),false,0);

						}

					break;

					}

					case (int)SCConstants.RewardType.GOODIES:

					{

						CRect lSourceRect;

						lSourceRect=SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCConstants.UITag.TAG_SPECIAL_REWARD_CLAIM_BUTTON, false).GetTouchRect());

						SCUserInterfaceScene lUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

						if(lUIScene!=null)

						{

						SCTopMenu lTopMenu = lUIScene.renderElement.ChildWithTag<SCTopMenu>((int)SCConstants.UITag.TAG_TOP_MENU_TABS, false);

						if(lTopMenu!=null)

						{

							CSize lGoodiesIconSize= lTopMenu.GetGoodiesIconSize();

							if(!CGeometry.CSizeEqualToSize(lGoodiesIconSize,CGeometry.CSizeZero))

								{

							lSourceRect.origin.x = lSourceRect.origin.x+lSourceRect.size.width/2 -lGoodiesIconSize.width/2;

							lSourceRect.origin.y = lSourceRect.origin.y+lSourceRect.size.height/2 -lGoodiesIconSize.height/2;

							lSourceRect.size = lGoodiesIconSize;

								}

						}

						}

						{

						// Goodies are credited the same way as the other types. The animation call
						// below takes only the amount.
						SCUserDetailsManager.Instance.AddToPurchasedGoodies(lInfo.GetAmount());

						}

						if(lUIScene!=null)

						{

							lUIScene.ShowGoodiesCollectionAnimation(lInfo.GetAmount());

						}

						break;

					}

						default:

						break;

				}

				}

                // Runs after every item is handled, so one claim records the id once.
                SCUserDetailsManager.Instance.AddClaimedSpecialRewardId(GetRewardInfo().GetId());

			}

		}

		/// <summary>
		/// Fills the dialog from the reward. Nothing happens unless a reward is set and it has at
		/// least one item. Graphics infos map element tags to graphic lists: an empty list clears
		/// and hides that element, and any other list replaces its graphics. Only the first item
		/// drives the icon, spark and amount text.
		/// </summary>
		public void UpdateUI()

		{

			if(GetRewardInfo() != null)

			{

				if(GetRewardInfo().GetRewardItemInfos().Count > 0)

				{

					Dictionary<int,List<string> > lGraphicsInfos = GetRewardInfo().GetGraphicsInfos();

					foreach(KeyValuePair<int,List<string> > lInfo in lGraphicsInfos)

					{

						CRenderElement lElement = renderElement.ChildWithTag(lInfo.Key);

						if(lElement)

						{

							if(lInfo.Value.Count == 0)

							{

								lElement.ClearGraphics();

								lElement.SetIsVisible(false);

							}else

							{

								lElement.ClearGraphics();

								lElement.SetGraphics(lInfo.Value);

							}

						}

					}

					// Only the first item is shown even when the reward has several.
					SCRewardItemInfo lFirstInfo = GetRewardInfo().GetRewardItemInfos()[0];

					CRenderElement lIconImageElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_ICON_IMAGE);

					CRenderElement lSparkElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_SPARK);

                    CTextImageElement reward_amt_text = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_REWARD_AMOUNT_TEXT);

                    CTextImageElement reward_hdr_text = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_REWARD_HEADER_TEXT);

                    CTextImageElement reward_desc_text = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_REWARD_DESCRIPTION_TEXT);

                    

                    List<string> lGraphicsList = SCFacebookHandler.Instance.GetIcons(lFirstInfo);

					if(lGraphicsList.Count > 0)

					{

						lIconImageElement.SetGraphics(lGraphicsList);

                        // Colour set to all ones, replacing SC_CLEAR_COLOR from SetupScene. With
                        // no icons found, the element keeps that colour.
                        lIconImageElement.SetColor(CGeometry.CRectMake(1,1,1,1));

					}

					

					// Cash shows the spark instead of an icon. Every other type shows the icon and
					// hides the spark.
					if(lFirstInfo.GetRewardType() == (int)SCConstants.RewardType.CASH)

					{

						lIconImageElement.SetIsVisible(false);

						lSparkElement.SetIsVisible(true);

					}else

					{

						lIconImageElement.SetIsVisible(true);

						lSparkElement.SetIsVisible(false);

					}



                    // An amount of 50 shows as "+50".
                    reward_amt_text.SetText(string.Format("+{0}",lFirstInfo.GetAmount()));

                    reward_desc_text.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(GetRewardInfo().GetDescriptionKey()));

                    reward_hdr_text.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(GetRewardInfo().GetHeaderKey()));

				}

			}

		}

		/// <summary>
		/// Order matters. Base setup runs first, then the elements are reset, then UpdateUI fills
		/// them from the reward. The show animator is set last, on the chef camera and background
		/// glow tags.
		/// </summary>
		public void SetupScene()

		{

			dialogScene.SetupScene();

			

			CRenderElement lElement = null;

			CTextImageElement lText = null;



			lElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_ICON_IMAGE);

			lElement.ClearGraphics();

			lElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

					

			// All three random-spark elements start hidden. UpdateSparkAnimation later reveals
			// them one at a time.
			lElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_SPARK_1);

			lElement.ClearGraphics();

			lElement.SetIsVisible(false);



            lElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_SPARK_2);

            lElement.ClearGraphics();

            lElement.SetIsVisible(false);



            lElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_SPARK_3);

            lElement.ClearGraphics();

            lElement.SetIsVisible(false);



			lElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_CHEF_CAMERA);

			if(lElement != null)

			{

				lElement.SetRotationAngle(0);

				CPoint lScaleValue = lElement.GetScaleValue();

                // Negates the x scale, so each call to SetupScene mirrors the chef horizontally
                // relative to its previous state.
                lElement.SetScaleValue(CGeometry.CPointMake(-lScaleValue.x,lScaleValue.y));

			}

			

			lElement = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_SPARK);

			lElement.SetIsVisible(false);



            lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_REWARD_AMOUNT_TEXT);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "spl_rwd_amt");

            lText.SetText(string.Empty);



            lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_REWARD_HEADER_TEXT);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "spl_rwd_head");

            lText.SetText(string.Empty);



            lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_REWARD_DESCRIPTION_TEXT);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "spl_rwd_desc");

            lText.SetText(string.Empty);



            // The claim text only gets its style; its text is left as it is.
            lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_REWARD_CLAIM_TEXT);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "spl_rwd_clct");



            lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_GIFT_FOR_YOU_TEXT);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "gift_for_you_hdr");

            lText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GIFT_FOR_YOU"));

            // Runs after the text configs are applied, so UpdateUI writes text into already-styled
            // elements.
            UpdateUI();

			SCCharacterDialogAnimator lShowAnimator = new SCCharacterDialogAnimator();

			lShowAnimator.SetCharacterTag((int)SCConstants.UITag.TAG_REWARD_CHEF_CAMERA);

			lShowAnimator.SetDialogBGTag((int)SCConstants.UITag.TAG_REWARD_BG_GLOW);

			dialogScene.SetShowAnimator(lShowAnimator);

		}

		/// <summary>
		/// Starts the spark chain with null, so no previous spark is hidden.
		/// </summary>
		public void DialogShowComplete(object inObject)

		{

			UpdateSparkAnimation(null);

		}

		

		/// <summary>
		/// Claim credits the reward before closing. OK closes without claiming. Any other tag is
		/// passed to the dialog scene.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)

		{

            switch (inButtonTag)

			{

			case (int)SCConstants.UITag.TAG_SPECIAL_REWARD_CLAIM_BUTTON :

                ClaimRewards();



                dialogScene.CloseDialog();

				break;

			case (int)SCConstants.UITag.TAG_SPECIAL_REWARD_OK_BUTTON :

                dialogScene.CloseDialog();

                break;

			default:

			dialogScene.HandleButtonAction(inButtonTag);

			break;

			}

		}

		

        /// <summary>
        /// Hides the element passed in, if any, then starts the sparkle animation on a random spark
        /// element. Passing itself as the animation callback keeps the chain going, with the
        /// finished element as the argument.
        /// </summary>
        public void UpdateSparkAnimation(object inObject)

        {

            if (inObject != null)

            {

                CRenderElement lOldSpark = (CRenderElement)inObject;

                lOldSpark.SetIsVisible(false);

            }



            // Offsets TAG_REWARD_SPARK_1 by a random whole number; for example, Random.value 0.5
            // gives offset 1. If no element has that tag, the chain stops.
            CRenderElement lCurrentSpark = renderElement.ChildWithTag((int)SCConstants.UITag.TAG_REWARD_SPARK_1 + (int)(Random.value * 3));

            if (lCurrentSpark != null)

            {

                lCurrentSpark.ClearGraphics();

                // The animation's render scene comes from the parent element's CRenderScene
                // component.
                CAnimatorHelper sparkleAnimatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(lCurrentSpark, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, new AniamtionSelector(UpdateSparkAnimation));

                // Keeps the sparkle playing whatever AlwaysPlay controls would otherwise stop.
                sparkleAnimatorHelper.AlwaysPlay = true;

            }

        }

	}

}
