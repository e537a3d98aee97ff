/*
 * Loads named UI animation schemas onto render elements, then swaps placeholder graphics for real
 * asset paths, and runs fly-to-target collection and staggered list fade-in animations. Most Load*
 * methods work the same way. They fetch the user-interface scene's CRenderScene, call
 * SCSchemaManager.Instance.LoadAnimationForElement, and set AlwaysPlay. They then scan the
 * element's sub-elements and match each one's first graphic path by substring. The collection
 * methods build a temporary element, attach a CBezierCurveMoveAnimation whose end handler on this
 * class removes it, and change game state by entity type. The only shared state is the static
 * singleton, so the callbacks registered with SetHandlerTarget(this) run on whichever instance
 * started the animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Holds no per-instance fields. Loaders that null-check their element return null when it is
	/// missing; the others need a non-null element.
	/// </summary>
	public class SCAnimationManager
	{
		/// <summary>
		/// Public, so callers may create instances beside Instance. With no fields, every instance
		/// behaves the same, apart from being a different handler target.
		/// </summary>
		public SCAnimationManager ()
		{
		}
		
		~SCAnimationManager ()
		{
		}
		
		/// <summary>
		/// Returns the eagerly created static readonly instance, so it is never null.
		/// </summary>
		public static SCAnimationManager Instance {
            get { return instance; }
        }
	
		/// <summary>
		/// Loads "ui/booster_active_anim". The true argument sits in the position that
		/// LoadCommunityContributionAnimation fills with shouldLoop. inEle and inIconPath must be
		/// non-null, because neither is checked before use.
		/// </summary>
		public CAnimatorHelper LoadBoosterAnimation(CRenderElement inEle, string inIconPath)
		{
			CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
			CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, 
				"ui/booster_active_anim", "", "assets/images/ui_graphics/in_app_scene", true);
			animationHelper.AlwaysPlay = true;
			
			// An empty icon path skips the swap and leaves the schema's own placeholder graphic
			// showing.
			if(inIconPath.Length > 0)
			{
				List<CRenderElement> boosterList = inEle.GetSubElements();
				for(int i=0; i<boosterList.Count; ++i)
				{
					CRenderElement ele = boosterList[i];
					
					if(ele.GetGraphics().Count > 0)
					{
						// Only the first sub-element whose first graphic contains
						// "cook_half_time.png" is swapped. The break leaves any later matches
						// untouched.
						if(ele.GetGraphics()[0].IndexOf("cook_half_time.png") != -1)
						{
							// The trailing null ends the path list, matching the two-path call in
							// LoadDoneBounceAnimation, which also ends with null.
							ele.SetGraphics(SCUtilities.GetStringArray(inIconPath, null));
							break;
						}
					}
				}
			}
				
			return animationHelper;
		}
		
		/// <summary>
		/// Unlike LoadBoosterAnimation, this has no early break, so every sub-element that matches
		/// either placeholder gets the fixed absolute path.
		/// </summary>
		public CAnimatorHelper LoadBoosterMagicAnimation(CRenderElement inEle)
		{
			CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
			CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, 
				"ui/booster_magic_anim", "", "assets/images/ui_graphics/in_app_scene", true);
			animationHelper.AlwaysPlay = true;

			List<CRenderElement> boosterList = inEle.GetSubElements();
			for(int i=0; i<boosterList.Count; ++i)
			{
				CRenderElement ele = boosterList[i];
				
				// The booster_icon test runs first. A graphic that contains both substrings gets
				// only the booster icon path.
				if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("booster_icon.png") != -1)
				{
					ele.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/common/booster_icon.png", null));
				}
				else if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("star_glow.png") != -1)
				{		
					ele.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/level_up/star_glow.png", null));
				}
			}
				
			return animationHelper;
		}
		
		/// <summary>
		/// Builds an icon list from today's mystery reward: one cash icon, the booster pack icons,
		/// and chef hat icons for the user's level. The list is shuffled, then padded with the
		/// icons of booster packs 1 to 6. The icons are dealt out to the "attribute_boost_icon"
		/// placeholders in order. A null inEle returns null and changes nothing.
		/// </summary>
		public CAnimatorHelper LoadMysteryBoxAnimation(CRenderElement inEle)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, 
					"ui/mystery_revolve_anim", "", "assets/images/ui_graphics/social_scene", true);
				animationHelper.AlwaysPlay = true;
				// guitem list
				List<string> guitemList = new List<string>();
				// The consecutive-login count selects which day's mystery reward config applies.
				int loginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
				SCMysteryRewardInfo mysteryRewardInfo = SCDailyLoginConfigManager.Instance.GetMysteryRewardInfoForDay(loginCount);
				
				// get user level here
				uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				
				// get box item icon
				if(mysteryRewardInfo != null)
				{
					// Adds a single cash icon however many cash reward IDs there are.
					if(mysteryRewardInfo.GetCashRewardIDs().Count > 0)
					{
						guitemList.Add("assets/images/ui_graphics/in_app_scene/cash_bonus.png");
					}
					
					for(int i=0; i<mysteryRewardInfo.GetBoosterPackIDs().Count; i++)
					{
						SCBoosterPackInfo boosterPackInfo = SCDailyLoginConfigManager.Instance.GetMysteryBoosterPackInfoWithID(mysteryRewardInfo.GetBoosterPackIDs()[i]);
						// The Contains checks keep the list free of duplicates, so the first
						// placeholders each get a different icon.
						if(boosterPackInfo != null && !guitemList.Contains(boosterPackInfo.GetIconPath()))
						{
							guitemList.Add(boosterPackInfo.GetIconPath());
						}
					}
					
					// chef hats rewards for current user level
					SCRewardProbabilityInfo rewardProbabilityInfo = mysteryRewardInfo.GetChefHatsRewardProbabilityInfoForLevel((int)userLevel);
					// With no probability entry for this level, no chef hat icons are added.
					if(rewardProbabilityInfo != null)
					{
						SCRewardInfo mysterybuyRewardInfo = SCChefHatsConfigManager.Instance.GetChefHatsRewardInfoWithId(rewardProbabilityInfo.GetRewardId());
						if(mysterybuyRewardInfo != null)	
						{			
							List<SCRewardItemInfo> recipeRewardItems = mysterybuyRewardInfo.GetRewardItemInfos();
							for(int i=0; i<recipeRewardItems.Count; i++)
							{
								// Reward items with an amount of zero or less add no icon.
								if(recipeRewardItems[i].GetAmount() > 0)
								{
									SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId (recipeRewardItems[i].GetID());
									if(chefHatsInfo != null
									   && !guitemList.Contains(chefHatsInfo.GetIconPath())) 
									{										
										guitemList.Add(chefHatsInfo.GetIconPath());
									}
								}
							}
						}
					}
					
					// shuffle
					random_shuffle(guitemList);
				}
				
				// booster packs
				for( int i = 1; i < 7;)
				{
					string iconPath = SCBoosterPackInfo.GetIconPath(i);
					if (iconPath.Length > 0 && !guitemList.Contains(iconPath))
					{		
						guitemList.Add(iconPath);
					}
					
					++i;
				}
				
				// assign new item to all guide item item icon
				List<CRenderElement> subElementList = inEle.GetSubElements();
				// Counts icons handed out across all matching placeholders. The first Count
				// placeholders take the list in order; any after that take a random entry, which
				// can repeat.
				int guitemiterator = 0;
				for(int i=0; i<subElementList.Count; ++i)
				{
					
					CRenderElement ele = subElementList[i];
					
					if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("attribute_boost_icon") != -1)
					{			
						{
							// failsafe return if it is empty with empty icon
							if(guitemList.Count == 0)		
							{
								ele.ClearGraphics();
								ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
								ele.SetIsVisible(false);
							}
							else
							{
								// assign graphics
								string prevIcon = ele.GetGraphics()[0];
								string guitem;
								if(guitemiterator < guitemList.Count)
								{
									guitem = guitemList[guitemiterator];
									guitemiterator++;
								}
								else
								{
									// UnityEngine.Random.Range with int arguments excludes the
									// upper bound, so the index is 0 to Count-1.
									guitem = guitemList[UnityEngine.Random.Range(0, guitemList.Count)];
								}
									
								ele.SetGraphics(SCUtilities.GetStringArray(guitem, null));
							
								// replace all prev with the same icon
								for(int j=i+1; j<subElementList.Count; ++j)
								{
									if(subElementList[j].GetGraphics().Count > 0 &&
										prevIcon == subElementList[j].GetGraphics()[0])
									{
										subElementList[j].SetGraphics(SCUtilities.GetStringArray(guitem, null));
									}
								}
							}
						}
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// Plays "ui/mystery_gift_unwrap_anim" with false in the looping position, 1, and the
		/// caller's end selector. Three placeholder kinds are re-rooted into other asset folders,
		/// keeping only their file name.
		/// </summary>
		public CAnimatorHelper LoadMysteryBoxUnwrapAnimation(CRenderElement inEle, AniamtionSelector inDidEndSel)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, 
					"ui/mystery_gift_unwrap_anim", "", "assets/images/particles", false, 1, inDidEndSel);
				animationHelper.AlwaysPlay = true;
				
				List<CRenderElement> subElementList = inEle.GetSubElements();
				for(int i=0; i<subElementList.Count; ++i)
				{
					CRenderElement ele = subElementList[i];
					if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("special_mystery_box") != -1)
					{
						// For example, "x/y/special_mystery_box.png" becomes
						// "assets/images/terrain/special_mystery_box.png". Without a '/',
						// LastIndexOf gives -1 and the whole string is kept.
						string filePath = ele.GetGraphics()[0];
						int index = filePath.LastIndexOf("/");
						filePath = filePath.Substring(index+1, filePath.Length-(index+1));
						filePath = "assets/images/terrain/" + filePath;
						ele.SetGraphics(SCUtilities.GetStringArray(filePath));
					}
					else if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("candle_glow") != -1)
					{
						// Same file-name re-rooting as above, into the decorative tables folder.
						string filePath = ele.GetGraphics()[0];
						int index = filePath.LastIndexOf("/");
						filePath = filePath.Substring(index+1, filePath.Length-(index+1));
						filePath = "assets/images/decorative/tables/" + filePath;
						ele.SetGraphics(SCUtilities.GetStringArray(filePath));
					}
					else if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("star_particle_") != -1)
					{
						// Same re-rooting into the particles folder, the same folder passed as the
						// asset path to the load call.
						string filePath = ele.GetGraphics()[0];
						int index = filePath.LastIndexOf("/");
						filePath = filePath.Substring(index+1, filePath.Length-(index+1));
						filePath = "assets/images/particles/" + filePath;
						ele.SetGraphics(SCUtilities.GetStringArray(filePath));
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// The caller supplies the schema and asset path. Each "attribute_cash_01" placeholder is
		/// emptied and given a cloned child loaded with "main_ui/attribute_fortune_hut_consumed".
		/// The child is centred and fitted into the placeholder, then shows inIconPath and the text
		/// "-inAmount".
		/// </summary>
		public CAnimatorHelper LoadFortuneGuyHatCurrencyCollectionAnimation(CRenderElement inEle, string inSchemaName, string inAssetPath, string inIconPath, int inAmount, AniamtionSelector inDidEndSel)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject,
			                                                                   inSchemaName, "", inAssetPath, false, 1, inDidEndSel);
				// The LoadFortuneGuy* methods call UpdateChildList after loading and before
				// reading sub-elements. The other loaders in this class do not.
				inEle.UpdateChildList();
				animationHelper.AlwaysPlay = true;
				List<CRenderElement> subElementList = inEle.GetSubElements();
				for(int i=0; i<subElementList.Count; ++i)
				{
					CRenderElement ele = subElementList[i];
					if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("attribute_cash_01") != -1)
					{
						ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
						// Clearing the colour and removing children first means the new currency
						// element is the only child under the placeholder.
						ele.RemoveAllChilds(false);
						
						CRenderElement resultCurrencyElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
						ele.AddChild(resultCurrencyElement, false);
						SCSchemaManager.Instance.LoadSceneSchemaForElement(resultCurrencyElement, renderSceneGameObject, 
						                                       			   "main_ui/attribute_fortune_hut_consumed");
						resultCurrencyElement.UpdateChildList();
						resultCurrencyElement.ClearGraphics();
						resultCurrencyElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						resultCurrencyElement.SetZOrder(1.0f);
						resultCurrencyElement.m_Container.SetScaleValue(CGeometry.CPointMake(1.0f, -1.0f));
						resultCurrencyElement.Release();
						
						// adjust pox
						CRect resultCurrencyElementRect = resultCurrencyElement.GetFrame();
						// Centres using unscaled sizes. For example, a parent width of 100 and a
						// child width of 60 give x = 20. The scale is applied afterwards.
						resultCurrencyElementRect.origin.x = (ele.GetFrame().size.width - resultCurrencyElement.GetFrame().size.width) / 2.0f;
						resultCurrencyElementRect.origin.y = (ele.GetFrame().size.height - resultCurrencyElement.GetFrame().size.height) / 2.0f;
						resultCurrencyElement.SetFrame(resultCurrencyElementRect);
						// set sacle to maintain aspect ratio
						CPoint newScaleValue = CGeometry.CPointMake(ele.GetFrame().size.width / resultCurrencyElement.GetFrame().size.width, ele.GetFrame().size.height / resultCurrencyElement.GetFrame().size.height);
						if(newScaleValue.x < newScaleValue.y)
							newScaleValue.y = newScaleValue.x;
						else
							newScaleValue.x = newScaleValue.y;
						resultCurrencyElement.SetScaleValue(newScaleValue);
						
						// graphics
						CRenderElement backgroundRenderElement = resultCurrencyElement.ChildWithTag(6026, false);
						backgroundRenderElement.SetGraphics(SCUtilities.GetStringArray(inIconPath, null));
						// set text
						CTextImageElement textImageElement = resultCurrencyElement.ChildWithTag<CTextImageElement>(8026, false);
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "ftn_deduction_score");
						// For example, inAmount 5 shows "-5". The minus sign is always prepended,
						// so a negative amount shows two signs.
						textImageElement.SetText("-" + inAmount.ToString());
						textImageElement.SetIsNeedToUpdate();
					}
				}
			}
			return animationHelper;
		}

		/// <summary>
		/// Looks for "attribute_cash_01" in the first or second graphic. &amp;&amp; binds tighter
		/// than ||, so each index is checked only when it exists.
		/// </summary>
		public CAnimatorHelper LoadFortuneGuyWearHatAnimation(CRenderElement inEle, string inSchemaName, string inAssetPath, string inIconPath, AniamtionSelector inDidEndSel)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject,
			                                                                   inSchemaName, "", inAssetPath, false, 1, inDidEndSel);
				inEle.UpdateChildList();
				List<CRenderElement> subElementList = inEle.GetSubElements();
				animationHelper.AlwaysPlay = true;
				for(int i=0; i<subElementList.Count; ++i)
				{
					CRenderElement ele = subElementList[i];
					if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("attribute_cash_01") != -1 || ele.GetGraphics().Count > 1 && ele.GetGraphics()[1].IndexOf("attribute_cash_01") != -1)
					{
						// The new list is inIconPath followed by the old second graphic when there
						// are exactly 2, otherwise the old first. For example,
						// ["a.png","attribute_cash_01.png"] becomes [inIconPath,
						// "attribute_cash_01.png"].
						ele.SetGraphics(SCUtilities.GetStringArray(inIconPath, ele.GetGraphics().Count == 2 ? ele.GetGraphics()[1] : ele.GetGraphics()[0]));
						ele.UpdateGameObejctComponentsBegin();
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// Placeholders named gift_01 or gift_11 show the entity for inEntityIds[0], and gift_02 or
		/// gift_12 the one for inEntityIds[1]. When the list is too short, that placeholder is left
		/// as it is. inEntityIds must be non-null.
		/// </summary>
		public CAnimatorHelper LoadFortuneGuyGiftsRevealAnimation(CRenderElement inEle, string inSchemaName, string inAssetPath, List<int> inEntityIds, AniamtionSelector inDidEndSel)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject,
			                                                                   inSchemaName, "", inAssetPath, false, 1, inDidEndSel);
				animationHelper.AlwaysPlay = true;
				inEle.UpdateChildList();
				List<CRenderElement> subElementList = inEle.GetSubElements();
				for(int i=0; i<subElementList.Count; ++i)
				{
					CRenderElement ele = subElementList[i];
					if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("attribute_gift_01") != -1 
					   	|| ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("attribute_gift_11") != -1)
					{
						if(inEntityIds.Count >= 1)
						{
							ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
							ele.RemoveAllChilds(false);
							
							// When the entity lookup returns null, the placeholder stays emptied
							// (clear colour, no children) with nothing filled in.
							SCGameEntity sCGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inEntityIds[0]);
							if(sCGameEntity != null)
							{
								// Each filled sub-element has its z order negated, its origin
								// moved to zero and its y scale flipped. Its anchor x becomes
								// minus half its width times its x scale; for example, width 80 at
								// scale 1 gives -40.
								SCGameObjectManager.Instance.FillItemForElement(ele, sCGameEntity.GetEntityType(), (int)sCGameEntity.GetEntityID(), true, true);
								ele.SetInfo(sCGameEntity);
								List<CRenderElement> itemList = ele.GetSubElements();
								for(int k=0; k<itemList.Count; ++k)
								{
									CRenderElement itemEle = itemList[k];
									itemEle.SetZOrder(-itemEle.GetZorder());
									{
										CRect newFrame = itemEle.GetFrame();
										newFrame.origin = CGeometry.CPointZero;
										itemEle.SetFrame(newFrame);
										
										CPoint scaleValue = itemEle.GetScaleValue();
										scaleValue.y = -scaleValue.y;
										itemEle.SetScaleValue(scaleValue);
										itemEle.SetAnchorPoint(CGeometry.CPointMake(-(itemEle.GetFrame().size.width/2.0f) * scaleValue.x, 0.0f));
									}
								}					
							}
						}
							
					}
					else if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("attribute_gift_02") != -1
						|| ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("attribute_gift_12") != -1)
					{
						// The same steps as the first slot, used only when a second id exists.
						if(inEntityIds.Count >= 2)
						{
							ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
							ele.RemoveAllChilds(false);
							
							SCGameEntity sCGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inEntityIds[1]);
							if(sCGameEntity != null)
							{
								SCGameObjectManager.Instance.FillItemForElement(ele, sCGameEntity.GetEntityType(), (int)sCGameEntity.GetEntityID(), true, true);
								ele.SetInfo(sCGameEntity);
								List<CRenderElement> itemList = ele.GetSubElements();
								for(int k=0; k<itemList.Count; ++k)
								{
									CRenderElement itemEle = itemList[k];
									itemEle.SetZOrder(-itemEle.GetZorder());
									{
										CRect newFrame = itemEle.GetFrame();
										newFrame.origin = CGeometry.CPointZero;
										itemEle.SetFrame(newFrame);
										
										CPoint scaleValue = itemEle.GetScaleValue();
										scaleValue.y = -scaleValue.y;
										itemEle.SetScaleValue(scaleValue);
										itemEle.SetAnchorPoint(CGeometry.CPointMake(-(itemEle.GetFrame().size.width/2.0f) * scaleValue.x, 0.0f));
									}
								}					
							}
						}
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// Plays "terrain/happiness_anim" once with the caller's end selector and points any
		/// glow_02 placeholder at the appliances folder.
		/// </summary>
		public CAnimatorHelper LoadHappinessAnimation(CRenderElement inEle, AniamtionSelector inDidEndSel)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, 
					"terrain/happiness_anim", "", "assets/images/particles", false, 1, inDidEndSel);
				animationHelper.AlwaysPlay = true;
				
				List<CRenderElement> subElementList = inEle.GetSubElements();
				for(int i=0; i<subElementList.Count; ++i)
				{
					CRenderElement ele = subElementList[i];
					if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].IndexOf("glow_02") != -1)
					{
						ele.SetGraphics(SCUtilities.GetStringArray("assets/images/appliances/glow_02.png", null));
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// Loads the pool brooming schema with true in the looping position and re-paths every
		/// dust_smoke placeholder to the particles folder.
		/// </summary>
		public CAnimatorHelper LoadBroomAnimation(CRenderElement inEle)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, 
					"terrain/pool_brooming_anim", "", "assets/images/terrain", true);
				animationHelper.AlwaysPlay = true;
				List<CRenderElement> subElementList = inEle.GetSubElements();
				for(int i=0; i<subElementList.Count; ++i)
				{
					CRenderElement ele = subElementList[i];
					if(ele.GetGraphics().Count > 0 && ele.GetGraphics()[0].Contains("dust_smoke"))
					{
						ele.SetGraphics(SCUtilities.GetStringArray("assets/images/particles/dust_smoke.png", null));
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// Animates a child of the control's render element rather than the element itself. An
		/// existing child tagged 100 is reused, so repeated calls do not add more children.
		/// Otherwise a clone is created at the origin with the parent's size.
		/// </summary>
		public CAnimatorHelper LoadDoneBounceAnimation(CCompositeControlElement inEle)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRect renderFrame = inEle.renderElement.GetFrame();
				renderFrame.origin = CGeometry.CPointZero;
				CRenderElement ele = inEle.renderElement.ChildWithTag(100);
				if(ele == null)
				{
					ele = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// Start is called only when the clone has not started yet, so it is not
					// started twice.
					if(!ele.mIsStarted)
					{
						ele.Start();
					}
					ele.SetFrame(renderFrame);
					ele.SetTag(100);
					inEle.renderElement.AddChild(ele, false);
					ele.Release();
				}
				
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				// The tag is removed and then added on every call, so a repeat call does the same
				// as the first.
				inEle.RemoveSubControlElementTag(1027);
				inEle.AddSubControlElementTag(1027);
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(ele, renderSceneGameObject, 
					"ui/done_bounce_anim", "", "assets/images/ui_graphics/gameplay_scene", true);
				animationHelper.AlwaysPlay = true;
				List<CRenderElement> subElementList = ele.GetSubElements();
				for(int i=0; i<subElementList.Count; ++i)
				{
					CRenderElement ele1 = subElementList[i];
					if(ele1.GetGraphics().Count > 0 && ele1.GetGraphics()[0].IndexOf("reflect.png") != -1)
					{
						ele1.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/social_scene/reflect.png", null));
					}
					else if(ele1.GetGraphics().Count > 0 && ele1.GetGraphics()[0].IndexOf("play_tuto_n.png") != -1)
					{
						// The two paths are the normal and pressed button graphics, followed by
						// the null end marker.
						ele1.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/gameplay_scene/play_tuto_n.png", "assets/images/ui_graphics/gameplay_scene/play_tuto_p.png", null));
					}			
				}
			}
			return animationHelper;
		}
				
		/// <summary>
		/// The caller chooses the schema, asset path, looping and end selector. If the entity
		/// lookup returns null, the animation still loads but no placeholder is filled.
		/// </summary>
		public CAnimatorHelper LoadCommunityContributionAnimation(CRenderElement inEle, int inEntityId, string inSchemaName, string inAssetPath, bool shouldLoop=false, AniamtionSelector inSelector=null)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, inSchemaName, "", inAssetPath, shouldLoop, 1, inSelector);
				animationHelper.AlwaysPlay = true;
				SCGameEntity sCGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inEntityId);
				
				if(sCGameEntity != null)
				{
					List<CRenderElement> communityContributionList = inEle.GetSubElements();
					for(int i=0; i<communityContributionList.Count; ++i)
					{
						CRenderElement ele = communityContributionList[i];
					
						if(ele.GetGraphics().Count > 0)
						{
							// Only "ingredient_tomato" placeholders are replaced. Each is emptied
							// and gets a clone filled with the entity's item graphics.
							if(ele.GetGraphics()[0].IndexOf("ingredient_tomato") != -1)
							{
								ele.ClearGraphics();
								ele.SetColor(SCDefaults.SC_CLEAR_COLOR);
								ele.RemoveAllChilds(false);
								
								CRenderElement itemContainerElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
								// adjust pox
								CRect itemContainerFrame = ele.GetFrame();
								itemContainerFrame.origin = CGeometry.CPointZero;
								// Puts the container's origin at minus half its size. For example,
								// a 40x40 placeholder gives origin (-20, -20).
								itemContainerFrame.origin.x -= itemContainerFrame.size.width/2.0f;
								itemContainerFrame.origin.y -= itemContainerFrame.size.height/2.0f;
								itemContainerElement.SetFrame(itemContainerFrame);
								itemContainerElement.ClearGraphics();
								itemContainerElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
								itemContainerElement.SetZOrder(1);
								ele.m_ZorderLevel = 6;
								itemContainerElement.SetScaleValue(CGeometry.CPointMake(1.0f, -1.0f));
								ele.AddChild(itemContainerElement, false);
								SCGameObjectManager.Instance.FillItemForElement(itemContainerElement, sCGameEntity.GetEntityType(), (int)sCGameEntity.GetEntityID(), true, true);
								// manually set item z order
								List<CRenderElement> itemContainerSubs = itemContainerElement.GetSubElements();
								for(int j=0; j<itemContainerSubs.Count; ++j)
								{
									CRenderElement itemSubEle = itemContainerSubs[j];
									// Spaces the item's parts 15 apart behind the container: j =
									// 0, 1, 2 give -30, -45, -60.
									itemSubEle.SetZOrder(-(j*15+30));
								}
								itemContainerElement.Release();
								CRenderElement.UpdateElement(ele);
								// confine to current z order so that it wont overlap on the top item
								if(ele.mSpriteGameObject != null)
									ele.mSpriteGameObject.SetActive(false);
							}
						}
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// Loads the charity gift schema with true in the looping position. Every reflect.png
		/// placeholder is cleared and then pointed at the social-scene reflect graphic.
		/// </summary>
		public CAnimatorHelper LoadCommunityGiftAnimation(CRenderElement inEle)
		{
			CAnimatorHelper animationHelper = null;
			if(inEle != null)
			{
				CRenderScene renderSceneGameObject = SCUserInterfaceManager.Instance().GetUserInterfaceScene().gameObject.GetComponent<CRenderScene>();
				animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(inEle, renderSceneGameObject, 
					"ui/charity_local_gift_anim", "", "assets/images/ui_graphics/charity_scene", true);
				animationHelper.AlwaysPlay = true;
				List<CRenderElement> communityContributionList = inEle.GetSubElements();
				for(int i=0; i<communityContributionList.Count; ++i)
				{
					CRenderElement ele = communityContributionList[i];
					
					if(ele.GetGraphics().Count > 0)
					{
						if(ele.GetGraphics()[0].IndexOf("reflect.png") != -1)
						{		
							ele.ClearGraphics();
							ele.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/social_scene/reflect.png", null));
						}
					}
				}
			}
			return animationHelper;
		}
		
		/// <summary>
		/// Routes a collected entity by type. Decoratives fly to the store element and add 1 to
		/// stock, whatever inCount is. Farm items and recipes show storage collection UI and add
		/// inCount. Collectibles and currencies hand off to the UI scene's collectible animation.
		/// Other types do nothing visible. A null entity does nothing.
		/// </summary>
		public void ShowEntityCollectionAnimation(SCGameEntity inGameEntity, int inCount, CRect inSourceRect)
		{
			if(inGameEntity != null)
			{
				SCUserInterfaceScene scUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				CPoint destination = CGeometry.CPointZero;
				bool shouldDisplay = false;
				// The temporary container is always created. It is either animated or removed
				// below, and released in both cases.
				CRenderElement itemContainerEle = new GameObject().AddComponent<CRenderElement>();
				scUIScene.renderElement.AddChild(itemContainerEle, false);
				itemContainerEle.SetFrame(inSourceRect);
				// ui properties
				CPoint pos = CGeometry.CPointMake(inSourceRect.origin.x + inSourceRect.size.width/2.0f, inSourceRect.origin.y + inSourceRect.size.height/2.0f);
				switch(inGameEntity.GetEntityType())
				{
				case SCGameEntityTypes.eSCGameEntityTypeDecorative:
					// An explicit cast throws if a decorative entity is not an SCUtilityItem, so
					// the null test only covers a null result.
					SCUtilityItem sCUtilityItem = (SCUtilityItem) inGameEntity;
					if(sCUtilityItem != null && sCUtilityItem.IsSpecialEventItem())
					{
						SCUserDetailsManager.Instance.AddSpecialEventDecorId((int)inGameEntity.GetEntityID());
					}
					
					// update stock
					SCGameStateManager.Instance.AddToStock((int)inGameEntity.GetEntityID(), 1);
					
					scUIScene.ShowStoreElement();
					SCGameObjectManager.Instance.FillItemForElement(itemContainerEle, inGameEntity.GetEntityType(), (int)inGameEntity.GetEntityID(), true, false);
					{
						float ipadOffset = SCUtilities.IsDeviceIPad() ? 30.0f : 0.0f;
						
						// The child tagged 1002 must exist. Its origin, shifted by 30 on both axes
						// on iPad, is the fly target.
						CRect storeElementRenderFrame = scUIScene.renderElement.ChildWithTag(1002, false).GetFrame();
						destination = CGeometry.CPointMake(storeElementRenderFrame.origin.x + ipadOffset, storeElementRenderFrame.origin.y + ipadOffset);
					}
					shouldDisplay = true;
					break;
				case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(inGameEntity, pos, inCount);
					// update stock
					SCGameStateManager.Instance.AddAvailableIngredient(inGameEntity.GetEntityID(), inCount);
					break;
				case SCGameEntityTypes.eSCGameEntityTypeRecipe:
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageCollectionUI(inGameEntity, pos, inCount);
					// update stock
					SCGameStateManager.Instance.AddCookedRecipe(inGameEntity.GetEntityID(), inCount);
					SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
					break;
				case SCGameEntityTypes.eSCGameEntityTypeCollectible:
					scUIScene.ShowCollectiblesCollectingAnimation(inSourceRect, inGameEntity.GetEntityID(), inCount);
					break;
				case SCGameEntityTypes.eSCGameEntityTypeCurrency:
					// Each listed currency id maps to a fixed id passed as the collectible id.
					// Unlisted currency ids produce nothing.
					switch((SCGameEntityId)inGameEntity.GetEntityID())
					{
					case SCGameEntityId.eSCGameEntityIdGoodies:
						scUIScene.ShowCollectiblesCollectingAnimation(inSourceRect, 12009u, inCount);
						break;
					case SCGameEntityId.eSCGameEntityIdCoins:
						scUIScene.ShowCollectiblesCollectingAnimation(inSourceRect, 12008u, inCount);
						break;
					case SCGameEntityId.eSCGameEntityIdCash:
						scUIScene.ShowCollectiblesCollectingAnimation(inSourceRect, 12007u, inCount);
						break;
					case SCGameEntityId.eSCGameEntityIdChefHatsStandard:
						scUIScene.ShowCollectiblesCollectingAnimation(inSourceRect, 12011u, inCount);
						break;
					case SCGameEntityId.eSCGameEntityIdChefHatsPremium:
						scUIScene.ShowCollectiblesCollectingAnimation(inSourceRect, 12012u, inCount);
						break;
					default:
						break;
					}
					break;
				default:
					break;
				}
				// Only decoratives set shouldDisplay, so every other type discards the container.
				if(shouldDisplay)
				{
					itemContainerEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
					itemContainerEle.SetZOrder(140.0f);
					itemContainerEle.SetInfo(inGameEntity);
					// animation
					float speed = CGeometry.CDistanceBetweenPoints(destination, inSourceRect.origin) / scUIScene.GetCollectAnimDuration();
					CBezierCurveMoveAnimation collectAnimation = new CBezierCurveMoveAnimation();
					collectAnimation.Init(speed, destination);
					collectAnimation.SetEase(new CEaseQuadIn());
					collectAnimation.SetHandlerTarget(this);
					// The end handler hides the store element again and removes the container.
					collectAnimation.SetAnimationDidEndSelector(EntityCollectionAnimationDidEnd);
					itemContainerEle.AddAnimation(collectAnimation);
					itemContainerEle.UpdateSortingLayer("AnimationElement", true);
				}
				// gc
				else
				{
					itemContainerEle.RemoveFromParent();
				}
				itemContainerEle.Release();
			}
		}
		
		/// <summary>
		/// Called when a collection flight ends. It reads back the entity stored with SetInfo and
		/// hides the store element for decoratives, pairing the ShowStoreElement call. The element
		/// is removed even when its info is null.
		/// </summary>
		public void EntityCollectionAnimationDidEnd(CAnimation inObject)
		{
			if(inObject != null)
			{
				CRenderElement collectedEle = inObject.GetAnimationReceiver();
				// The cast assumes the info is an SCGameEntity, as set by
				// ShowEntityCollectionAnimation.
				SCGameEntity collectedGameEntity = (SCGameEntity)collectedEle.GetInfo();
				if(collectedGameEntity != null)
				{
					SCUserInterfaceScene scUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					SCGameEntityTypes entityType = collectedGameEntity.GetEntityType();
					if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
					{
						scUIScene.HideStoreElement();
					}
				}					
				// destroy itself
				collectedEle.RemoveFromParent();
			}
		}		

		/// <summary>
		/// Flies a happiness icon from inSourceRect to the first game object with entity id 10162,
		/// offset by its tagged text child when present. With no such object, nothing happens.
		/// </summary>
		public void ShowPoolPartyGuestHappinessCollectionAnimation(CRect inSourceRect)
		{
			List<SCGameObject> happinessGameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10162);
			if(happinessGameObjectList.Count > 0)
			{
				CRenderElement happinessEle = happinessGameObjectList[0].GetRenderElementRef();
				CRenderElement itemContainerEle = SCUnityAnimationController.Instance().GetClonedRenderElement();
				itemContainerEle.SetFrame(inSourceRect);
				// Draws 50 above the target element, and the element is added to the target's
				// parent so both share a coordinate space.
				itemContainerEle.SetZOrder(happinessEle.GetZorder()+50);
				// ui properties
				itemContainerEle.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/pool_party_scene/party_happiness_icon_001.png", null));
				itemContainerEle.SetIsVisible(true);
				
				happinessEle.GetParentElement().AddChild(itemContainerEle, false);
				
				CPoint sourcePos = happinessEle.GetFrame().origin;
				// manipulate source position pox based on different status
				{
					CRenderElement happinessTextEle = happinessEle.ChildWithTag(11331);
					if(happinessTextEle != null)
					{
						sourcePos.x += happinessTextEle.GetFrame().origin.x;
						sourcePos.y += happinessTextEle.GetFrame().origin.y;
					}
				}
				// animation
				SCUserInterfaceScene scUIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// Divides by twice the collect duration, so this flight takes about twice as long
				// as an entity collection. For example, 300 units over a 0.5 duration gives 300.
				float speed = CGeometry.CDistanceBetweenPoints(sourcePos, inSourceRect.origin) / (scUIScene.GetCollectAnimDuration()*2.0f);
				CBezierCurveMoveAnimation collectAnimation = new CBezierCurveMoveAnimation();
				collectAnimation.Init(speed, sourcePos);
				collectAnimation.SetEase(new CEaseQuadIn());
				collectAnimation.SetHandlerTarget(this);
				collectAnimation.SetAnimationDidEndSelector(PoolPartyGuestHappinessCollectionAnimationDidEnd);
				itemContainerEle.AddAnimation(collectAnimation);
				itemContainerEle.UpdateSortingLayer("Hud", true);
			}
		}
		
		/// <summary>
		/// Removes the flown icon, then triggers the status-board happiness animation.
		/// </summary>
		public void PoolPartyGuestHappinessCollectionAnimationDidEnd(CAnimation inObject)
		{
			if(inObject != null)
			{
				CRenderElement collectedEle = inObject.GetAnimationReceiver();
				collectedEle.RemoveFromParent();
				SCPoolPartyManager.Instance.ShowStatusBoardsHappinessAnimation();
			}
		}
		
		/// <summary>
		/// Fades list items in one after another. Each item starts at alpha 0 and fades to 1 over
		/// 0.1. The first delay is 0.2, and each item that exists adds 0.09. For example, the third
		/// item present starts at 0.38. Missing cells add no delay. When inTarget is null, this
		/// class's empty handlers are used instead of the caller's.
		/// </summary>
		public void StartListItemAnimation(CListElement inListElement, System.Object inTarget, AniamtionHandler inItemAnimWillStart, AniamtionHandler inItemAnimDidEnd)
		{
			if(inListElement != null)
			{
				CPoint itemOrder = inListElement.GetItemOrder();
				float duration = 0.1f;
				float timeInterval = duration*0.9f;
				float delay = 0.2f;
				if(inListElement.GetListDirection() == LISTDIR.eLIST_HORIZONTAL)
				{
					// Horizontal lists go row by row (i over y, j over x) and pass the column
					// first to GetObjectAtIndex.
					for(int i=0; i<itemOrder.y; ++i)
					{
						for(int j=0; j<itemOrder.x; ++j)
						{
							CRenderElement element = inListElement.GetObjectAtIndex(j, i);
							if(element != null)
							{
								element.SetAlpha(0.0f);
								CFadeAnimation fadeIn = new CFadeAnimation();
								fadeIn.Init(duration, 1.0f);
								fadeIn.SetTag(80004);
								fadeIn.SetEase(new CEaseQuadOut());
								fadeIn.SetDelay(delay);
								if(inTarget != null)
								{
									fadeIn.SetHandlerTarget(inTarget);
									fadeIn.SetAnimationWillStartSelector(inItemAnimWillStart);
									fadeIn.SetAnimationDidEndSelector(inItemAnimDidEnd);
								}
								else
								{
									fadeIn.SetHandlerTarget(this);
									fadeIn.SetAnimationWillStartSelector(ListItemAnimationWillStart);
									fadeIn.SetAnimationDidEndSelector(ListItemAnimationDidEnd);
								}
								element.AddAnimation(fadeIn);
								fadeIn.Release();
								delay += timeInterval;
							}
						}
					}
				}
				else if(inListElement.GetListDirection() == 0)
				{
					for(int i=0; i<itemOrder.x; ++i)
					{
						for(int j=0; j<itemOrder.y; ++j)
						{
							CRenderElement element = inListElement.GetObjectAtIndex(i, j);
							if(element != null)
							{
								element.SetAlpha(0.0f);
								CFadeAnimation fadeIn = new CFadeAnimation();
								fadeIn.Init(duration, 1.0f);
								fadeIn.SetTag(80004);
								fadeIn.SetEase(new CEaseQuadOut());
								fadeIn.SetDelay(delay);
								if(inTarget != null)
								{
									fadeIn.SetHandlerTarget(inTarget);
									fadeIn.SetAnimationWillStartSelector(inItemAnimWillStart);
									fadeIn.SetAnimationDidEndSelector(inItemAnimDidEnd);
								}
								else
								{
									fadeIn.SetHandlerTarget(this);
									fadeIn.SetAnimationWillStartSelector(ListItemAnimationWillStart);
									fadeIn.SetAnimationDidEndSelector(ListItemAnimationDidEnd);
								}
								element.AddAnimation(fadeIn);
								fadeIn.Release();
								delay += timeInterval;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Empty default handler, used when StartListItemAnimation gets no target.
		/// </summary>
		public void ListItemAnimationWillStart(CAnimation inObject)
		{
			
		}
		
		/// <summary>
		/// Empty default end handler, paired with ListItemAnimationWillStart.
		/// </summary>
		public void ListItemAnimationDidEnd(CAnimation inObject)
		{
			
		}
		
		/// <summary>
		/// Shuffles in place by swapping each position i with a random index from i to Count-1,
		/// which gives every ordering the same chance. An empty list is left unchanged. For
		/// example, with 3 items the first pass swaps index 0 with 0, 1 or 2.
		/// </summary>
		public void random_shuffle(List<string> elementList)
		{
			for(int i=0; i<elementList.Count; ++i)
			{
				string temp = elementList[i];
				int next_rand_idx = UnityEngine.Random.Range(i, elementList.Count);
				elementList[i] = elementList[next_rand_idx];
				elementList[next_rand_idx] = temp;
			}
		}
		
		/// <summary>
		/// Created once when the type is initialised and exposed through Instance.
		/// </summary>
		private static readonly SCAnimationManager instance = new SCAnimationManager ();
	}
}
