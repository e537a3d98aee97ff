/*
 * Shows a character dialog reminding the player about a kind of game task, such as installing
 * tables, soil plots or terrain plots. Awake registers SetupScene and CloseDialog with
 * SCDialogScene and clears its parent scene. SetupScene styles the fixed texts, mirrors the
 * character, hides the icon background and the three sparkles, starts the sparkle loop and
 * installs a character show animator. LoadObjectDetailsFor then fills in type-specific texts and
 * images, showing either a random unlocked game entity or a plot image in the icon slot. Closing,
 * by button or by the scene's close callback, goes through CloseDialog, so SCGameReminderManager
 * is told the reminder is done before the dialog closes.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCGameReminderDialog : MonoBehaviour 
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		/// <summary>
		/// Offset from SCGRDAnimSparkle1 of the sparkle currently playing; it starts at 0, so the
		/// first hide targets sparkle 1.
		/// </summary>
		private int mSparkleAnimIndex = 0;
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene 	= SetupScene;
			dialogScene.m_CloseDialog	= CloseDialog;
			dialogScene.mParentScene	= null;

			mSparkleAnimIndex			= 0;
		}
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			
			CRenderElement mainCharElem = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDMainChar);

			// A scale of (-1, 1) flips the character horizontally while keeping its vertical
			// scale.
			mainCharElem.SetScaleValue(CGeometry.CPointMake(-1, 1));
			
			CRenderElement iconBgElement = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDObjImageBg);
			// The icon slot starts empty, hidden and clear; LoadObjectDetailsFor later makes it
			// visible with content.
			iconBgElement.ClearGraphics();
			iconBgElement.SetIsVisible(false);
			iconBgElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			CTextImageElement headerTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGameReminderDialogTags.SCGRDMsgHeadText);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerTextElem, "reminder_ui_header_txt");
			
			CTextImageElement desc1TextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGameReminderDialogTags.SCGRDMsgDesc1Text);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(desc1TextElem, "reminder_ui_desc1_txt");
			
			CTextImageElement desc2TextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGameReminderDialogTags.SCGRDMsgDesc2Text);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(desc2TextElem, "reminder_ui_more_txt");
			
			CTextImageElement desc3TextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGameReminderDialogTags.SCGRDMsgDesc3Text);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(desc3TextElem, "reminder_ui_more_txt");
			
			CTextImageElement descEqTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGameReminderDialogTags.SCGRDMsgEqualsText);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(descEqTextElem, "reminder_ui_eq_txt");
			descEqTextElem.SetText("=");
			
			CRenderElement sparkleElement1 = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDAnimSparkle1);
			CRenderElement sparkleElement2 = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDAnimSparkle2);
			CRenderElement sparkleElement3 = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDAnimSparkle3);
			
			sparkleElement1.SetIsVisible(false);
			sparkleElement2.SetIsVisible(false);
			sparkleElement3.SetIsVisible(false);

			// Null matches the callback signature; this first call starts the self-repeating
			// sparkle loop.
			UpdateSparkleAnimation(null);

			SCCharacterDialogAnimator showAnimator = new SCCharacterDialogAnimator();
			showAnimator.SetCharacterTag((int)SCGameReminderDialogTags.SCGRDMainChar);
			showAnimator.SetDialogBGTag((int)SCGameReminderDialogTags.SCGRDBGElement);
			dialogScene.SetShowAnimator(showAnimator);
		}
		
		public void UpdateSparkleAnimation(object inObject)
		{
			// Sparkle elements are found as SCGRDAnimSparkle1 plus the index, so the three sparkle
			// tags need consecutive values.
			renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDAnimSparkle1 + mSparkleAnimIndex).SetIsVisible(false);
			
			// Random.value is scaled by 3 and truncated; for example, 0.7 gives 2, the third
			// sparkle.
			mSparkleAnimIndex = (int)(Random.value * 3);
			
			CRenderElement sparkleRElem = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDAnimSparkle1 + mSparkleAnimIndex);
			
			sparkleRElem.ClearGraphics();
			// Passing UpdateSparkleAnimation as the callback lets the animation helper call back
			// into this method, which hides the current sparkle and plays the animation at a newly
			// picked one.
			CAnimatorHelper animeHelper = SCSchemaManager.Instance.LoadAnimationForElement(sparkleRElem,
			                                                                               this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
			                                                                               "ui/sparkle_anim", "", "assets/images/ui_graphics/level_up", false, 1,
			                                                                               UpdateSparkleAnimation);
			
			animeHelper.AlwaysPlay = true;
		}
		
		public void LoadObjectDetailsFor(SCGameReminderTypes inReminderType)
		{
			CRenderElement mainCharElem = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDMainChar);
			CRenderElement iconBgElement = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDObjImageBg);
			CRenderElement iconOverlayElement = renderElement.ChildWithTag((int)SCGameReminderDialogTags.SCGRDObjImageOverlay);
			CTextImageElement headerTextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGameReminderDialogTags.SCGRDMsgHeadText);
			CTextImageElement desc1TextElem = renderElement.ChildWithTag<CTextImageElement>((int)SCGameReminderDialogTags.SCGRDMsgDesc1Text);
			SCGameEntity gameEntity = null;
			int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			string headText = string.Empty;
			string desc1Text = string.Empty;
			string desc2Text = string.Empty;
			string mainCharImage = string.Empty;
			string objOverlayImagePath = string.Empty;
			string iconOverlayImagePath = string.Empty;
			switch (inReminderType)
			{
			case SCGameReminderTypes.eSCGameReminderInstallMoreTables:
			case SCGameReminderTypes.eSCGameReminderUpgradeTables:
				{
					headText = "REM_HEAD_INSTALL_MORE_TABLES";
					desc1Text = "REM_DESC1_INSTALL_MORE_TABLES";
					desc2Text = "REM_DESC2_INSTALL_MORE_TABLES";
					mainCharImage = "assets/images/ui_graphics/tutorials/welcome_chef.png";
					// Decorative entities unlocked between level 1 and the user's level. The list
					// must not be empty, because the int Random.Range(0, Count) picks an index
					// below Count and indexing an empty list throws.
					List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1, userLevel);
					int randomEntityIndex = Random.Range(0, gameEntityList.Count);
					gameEntity = gameEntityList[randomEntityIndex];
					iconOverlayImagePath = "assets/images/ui_graphics/common/order_icon.png";
				}
				break;
			case SCGameReminderTypes.eSCGameReminderInstallMoreSoilPlots:
			{
				headText = "REM_HEAD_INSTALL_MORE_SOILS";
				desc1Text = "REM_DESC1_INSTALL_MORE_SOILS";
				desc2Text = "REM_DESC2_INSTALL_MORE_SOILS";
				mainCharImage = "assets/images/ui_graphics/tutorials/gardener.png";
				// The same random pick as the table case, this time from farm items.
				List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1, userLevel);
				int randomEntityIndex = Random.Range(0, gameEntityList.Count);
				gameEntity = gameEntityList[randomEntityIndex];
				iconOverlayImagePath = "assets/images/ui_graphics/common/grow_icon.png";
			}
				break;
			// Terrain-plot reminders pick no entity, so gameEntity stays null and the else branch
			// below shows the plot image instead.
			case SCGameReminderTypes.eSCGameReminderContructTerrainPlots:
			case SCGameReminderTypes.eSCGameReminderForceContructTerrainPlots:
			case SCGameReminderTypes.eSCGameReminderSpeedupConstructingTerrainPlots:
			{
				headText = "REM_HEAD_INSTALL_MORE_PLOTS";
				desc1Text = "REM_DESC1_INSTALL_MORE_PLOTS";
				desc2Text = "REM_DESC2_INSTALL_MORE_PLOTS";
				mainCharImage = "assets/images/ui_graphics/tutorials/m_mascot.png";
				objOverlayImagePath = "assets/images/ui_graphics/gameplay_scene/plot_n.png";

			}
				break;

			// Unlisted types set only the mascot image, with no text keys or overlay paths.
			default:
				mainCharImage = "assets/images/ui_graphics/tutorials/m_mascot.png";
				break;
			}
			headerTextElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(headText));
			desc1TextElem.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(desc1Text));
			
			List<string> mainCharImageList = new List<string>();
			mainCharImageList.Add(mainCharImage);
			mainCharElem.UseLocalizedTexture(true);
			mainCharElem.SetGraphics(mainCharImageList);
			
			// Only the table and soil cases set an overlay path; the list returned by GetGraphics
			// is emptied and refilled before being set back.
			if (iconOverlayImagePath.Length > 0)
			{
				List<string> iconOverlayGfxList = iconOverlayElement.GetGraphics();
				iconOverlayGfxList.Clear();
				iconOverlayGfxList.Add(iconOverlayImagePath);
				iconOverlayElement.SetGraphics(iconOverlayGfxList);
			}
			
			if (gameEntity != null)
			{
				CRect iconElemFrame = iconBgElement.GetFrame();
				// A new child element, sized to the icon background's frame and placed at its
				// origin, carries the entity as its info for the delayed image load.
				CRenderElement entityIconElement = new GameObject().AddComponent<CRenderElement>();
				entityIconElement.SetFrame(CGeometry.CRectMake(0, 0, iconElemFrame.size.width, iconElemFrame.size.height));
				entityIconElement.SetInfo(gameEntity);
				entityIconElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				iconBgElement.AddChild(entityIconElement);
				
				// The entity image is loaded 0.1 seconds later by
				// dialogScene.LoadEntityImageToElement, which receives the new element as its
				// object.
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject(dialogScene.LoadEntityImageToElement, this, 0.1f, entityIconElement);
				
				entityIconElement.Release();
				
				iconBgElement.SetIsVisible(true);
			}
			else
			{
				// The list used for the character image is cleared and reused to carry the plot
				// image path.
				mainCharImageList.Clear();
				mainCharImageList.Add(objOverlayImagePath);
				iconBgElement.SetGraphics(mainCharImageList);
				iconBgElement.UseLocalizedTexture(true);
				iconBgElement.SetColor(SCDefaults.SC_WHITE_COLOR);
				iconBgElement.SetIsVisible(true);
			}
		}

		/// <summary>
		/// Registered as the scene's close callback in Awake, so the reminder manager gets
		/// ReminderShowComplete before each close that goes through here.
		/// </summary>
		public void CloseDialog()
		{
			SCGameReminderManager.Instance.ReminderShowComplete();
			dialogScene.CloseDialog();
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{		
				case (int)SCGameReminderDialogTags.SCGRDCloseCtlElem:
					CloseDialog();
					break;
					
				default:
					break;
			}
			// Runs for every tag, the close tag included, after the local switch.
			dialogScene.HandleButtonAction(inButtonTag);
		}
		
		public void UpdateScene()
		{
		
		}
	}
}
