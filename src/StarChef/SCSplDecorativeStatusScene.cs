/*
 * Shows the progress of one special decorative object while it generates an earned item.
 * SetupScene looks the object up by id, stores that id, picks an icon for the earned type (XP,
 * cash or ingredient) and resets the progress bar, timer and item-count texts to their starting
 * state. UpdateUIDisplayElements needs SetupScene to have run first so that the stored id is set.
 * It recomputes the remaining time, the percentage filled and the items earned so far from the
 * game clock, and it closes the dialog once one or less remains.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCSplDecorativeStatusScene : MonoBehaviour
	{
		private CRenderScene mParentScene;
		/// <summary>
		/// Id of the tracked object; SetupScene sets it and every UpdateUIDisplayElements call
		/// reads it.
		/// </summary>
		private int mSelectedObjectID;
		internal CRenderElement renderElement;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			mParentScene = null;
		}

		public void SetupScene(CRenderScene inScene, int inObjectID)
		{
			mParentScene = inScene;
			mSelectedObjectID = inObjectID;
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
			SCGameEntity gameEntity = gameObject.GetGameEntityRef();
			// This stays empty when the earned type matches none of the cases below or the
			// matching collectible list is empty, and the empty path is then passed to
			// SetGraphics.
			string imagePath = string.Empty;

			//setup icon image
			int itemEarnType = gameEntity.GetTypeOfItemEarned();
			switch((TYPE_OF_SPL_DECOR_ITEM_EARNED)itemEarnType)
			{
			case TYPE_OF_SPL_DECOR_ITEM_EARNED.XP:
				// For XP and cash, the first collectible entity of the subtype is only checked for
				// presence, and a fixed file name is appended to that subtype's image directory.
				List<SCGameEntity> gameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeXp);
				if(gameEntityList.Count > 0)
				{
					SCGameEntity tmpGameEntity = gameEntityList[0];
					if(tmpGameEntity != null)
					{
						imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeXp);
						imagePath += "/xp_icon.png";
					}
				}
				break;
			case TYPE_OF_SPL_DECOR_ITEM_EARNED.CASH:
				List<SCGameEntity> gameEntityListf = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeCoin);
				if(gameEntityListf.Count > 0)
				{
					SCGameEntity tmpGameEntity = gameEntityListf[0];
					if(tmpGameEntity != null)
					{
						imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeCoin);
						imagePath += "/cash_pack_0002.png";
					}
				}
				break;
			case TYPE_OF_SPL_DECOR_ITEM_EARNED.INGREDIENT:
				List<SCGameEntity> gameEntityListIng = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeIngredient);
				if(gameEntityListIng.Count > 0)
				{
					SCGameEntity tmpGameEntity = gameEntityListIng[0];
					if(tmpGameEntity != null)
					{
						imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeIngredient);
						// Unlike the XP and cash cases, the file name here comes from the first
						// ingredient entity's image at index 0, joined to the directory with a
						// slash.
						imagePath = imagePath + "/" + tmpGameEntity.GetImageName(0);
					}
				}
				break;
			default:
				break;
			}

			//setup progress bar
			CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>((int)SCSplDecorativeStatusSceneTags.TAG_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR, true);
			progressBar.renderElement.SetIsVisible(true);
			progressBar.SetValue(0);
			// The bar starts at 0 with animated fill turned off; UpdateUIDisplayElements later
			// sets it directly to a percentage from 0 to 100.
			progressBar.SetAnimatedFill(false);
			progressBar.SetAnimatedFillRate(0.002f);

			// setup generate icon title text
			CTextImageElement progressTitleText = renderElement.ChildWithTag<CTextImageElement>((int)SCSplDecorativeStatusSceneTags.TAG_TITLE_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(progressTitleText, "spl_deco_status_name");
			progressTitleText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));

			//setup generate remain time text
			CTextImageElement progressTimeText = renderElement.ChildWithTag<CTextImageElement>((int)SCSplDecorativeStatusSceneTags.TAG_TIME_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(progressTimeText, "spl_deco_status_time");

			//setup generate remain item qtn text
			CTextImageElement progressItemCountText = renderElement.ChildWithTag<CTextImageElement>((int)SCSplDecorativeStatusSceneTags.TAG_ITEM_COUNT_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(progressItemCountText, "spl_deco_status_qty");
			// The count starts at 0 out of the entity's earned quantity, and
			// UpdateUIDisplayElements rewrites it in the same current/total form.
			progressItemCountText.SetText("0/" + gameEntity.GetQtyOfItemEarned().ToString());

			//setup iamge
			CRenderElement imageElement = renderElement.ChildWithTag((int)SCSplDecorativeStatusSceneTags.TAG_IMAGE_SPL_DECORATIVE_STATUS_GENERATOR_DIALOG_PROGRESS_BAR);
			// Only the icon path is given, and the second graphic slot is passed as null.
			imageElement.SetGraphics(new List<string>() { imagePath, null });
		}

		public void CloseDialog()
		{
			// Detaches the dialog's render element from its parent; UpdateUIDisplayElements calls
			// this itself when the timer runs out.
			renderElement.RemoveFromParent();
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch ((SCSplDecorativeStatusSceneTags)inButtonTag)
			{
			case SCSplDecorativeStatusSceneTags.TAG_CLOSE_BUTTON_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR:
				break;
			}
		}

		public void UpdateUIDisplayElements()
		{
			//update the progress bar

			SCSpecialDecorativeObject splDecorObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedObjectID) as SCSpecialDecorativeObject;
			if(splDecorObject != null)
			{
				SCGameEntity gameEntity = splDecorObject.GetGameEntityRef();
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				string timerString = string.Empty;


				// A start time of 0 or less is treated as no generation running, which leaves the
				// texts and the bar untouched.
				if(splDecorObject.GetSpecialDecorativeGeneStartTime() > 0)
				{
					//update the timer
					int generateItemTime = gameEntity.GetDuraToEarnItem();
					// The elapsed time is truncated to int before the subtraction; for example, a
					// duration of 600 with 150.7 elapsed gives a remainTime of 450.
					int remainTime = generateItemTime - (int)(currentTime - splDecorObject.GetSpecialDecorativeGeneStartTime());
					timerString = SCUtilities.GetShortStringForTime(remainTime);

					// At 1 or less remaining, the dialog closes instead of showing a zero or
					// negative timer.
					if(remainTime <= 1)
					{
						CloseDialog();
					}
					else
					{
						// set the remaining time text
						CTextImageElement progressTimeText = renderElement.ChildWithTag<CTextImageElement>((int)SCSplDecorativeStatusSceneTags.TAG_TIME_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR, true);
						progressTimeText.SetText(timerString);

						//update the progress bar
						CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>((int)SCSplDecorativeStatusSceneTags.TAG_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR, true);
						// Percentage of the duration that has elapsed; with 600 and a remainTime
						// of 450, this is 150 / 600 * 100 = 25.
						float updateValue = ((generateItemTime - remainTime) / (float)generateItemTime) * 100.0f;
						progressBar.SetValue(updateValue);

						//update the remaining items
						int totalItem = gameEntity.GetQtyOfItemEarned();
						// Items earned are prorated and truncated, so 25 percent of 8 gives 2,
						// which is shown as 2/8.
						int currentItem = (int)((updateValue * totalItem) / 100.0f);

						CTextImageElement progressItemText = renderElement.ChildWithTag<CTextImageElement>((int)SCSplDecorativeStatusSceneTags.TAG_ITEM_COUNT_TEXT_SPL_DECORATIVE_STATUS_DIALOG_PROGRESS_BAR, true);
						progressItemText.SetText(currentItem.ToString() + "/" + totalItem.ToString());
					}
				}
			}
		}
	}
}
