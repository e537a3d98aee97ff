using UnityEngine;

using Neuron;

namespace StarChef
{
	/// <summary>
	/// Screen shown while a plot is being built, with a progress bar, the time left and the cash
	/// price to finish at once.
	/// </summary>
	[RequireComponent(typeof(CRenderElement))]
	public class SCTerrainConstructingScene : MonoBehaviour 
	{
		const int TERRAIN_CONSTRUCTING_SCR_BAR_TAG = 4282;
		const int TERRAIN_CONSTRUCTING_SCR_CONSTRUCTING_TXT_TAG = 6280;
		const int TERRAIN_CONSTRUCTING_SCR_REMAINING_TIME_TXT_TAG = 6281;
		const int TERRAIN_CONSTRUCTING_SCR_REMAINING_CASH_TXT_TAG = 6282;
		const int TOPPING_CATEGORY_SCR_NOW_BUTTON_TAG = 5284;

		int mSelectedTerrainObjectID;						// in view the selected Terrain Object ID while the construction is taking place
		/// <summary>
		/// Starts at zero and is updated on each UpdateUIDisplayElements tick, so the instant price
		/// is the one from the last refresh.
		/// </summary>
		uint mCashRequired;

	    internal CRenderElement renderElement;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement> ();
		}


		public void SetupScene(CRenderScene inScene, int inTerrainObjectID)
		{
			mSelectedTerrainObjectID = inTerrainObjectID;

			//	Set up the progress bar
			CProgressElement progressBar = renderElement.ChildWithTag <CProgressElement>(TERRAIN_CONSTRUCTING_SCR_BAR_TAG, true);
			progressBar.renderElement.SetIsVisible (true);
			progressBar.SetValue (0.0f);
			progressBar.SetAnimatedFill (false);
			// Animated fill is switched off, so this rate only matters if it is switched back on.
			progressBar.SetAnimatedFillRate (0.002f);

			CTextImageElement textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCTING_SCR_CONSTRUCTING_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tcing_const");

			textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCTING_SCR_REMAINING_TIME_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tcing_time");

			//	initially set up the cost of skipping the construction
			textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCTING_SCR_REMAINING_CASH_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tcing_ins");
		}


		public void CloseDialog()
		{
			//	remove this dialog
			renderElement.RemoveFromParent();
		}

		/// <summary>
		/// The price check uses the last computed mCashRequired. If no refresh has run yet, it is
		/// zero and the instant build costs nothing.
		/// </summary>
		public void InstantConstructButtonTapped()
		{
			//	Check for how much cash the user has
			if (SCUserDetailsManager.Instance.GetCashCount() >= mCashRequired)
			{
				//	record in event manager the action of instant growth done by user
				SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedTerrainObjectID);
				string itemPurchased = string.Empty;
				// Assumes the object still exists; a missing object throws here before any cash is
				// spent.
				itemPurchased = CUtilities.CStringWithFormat("TerrainPlot_%d", gameObject.GetTerrainGroupID());
				SCEventManager.Instance.SendInstantOptionUsedEvent(3, itemPurchased, (int)mCashRequired);

				//	Reduce the cash from user
				SCUserDetailsManager.Instance.SpendCash((int)mCashRequired, true);

				SCTerrainUnlockManager.Instance.ConstructTerrainInstantly(mSelectedTerrainObjectID);

				//	Send event of sink reason
				SCEventManager.Instance.SendCashSinksByLevelEvent(9, (int)mCashRequired);
				SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
				//	play global sfx for cash buy
				SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
			}
			else			//	play sfx tap feedback button and show user not enough cash dialog with in app purchase
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}

		/* EVENT HANDLING */
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
			    case TOPPING_CATEGORY_SCR_NOW_BUTTON_TAG:
			        // "now" button, completes the construction instantly
			        InstantConstructButtonTapped();
			        break;
			}
		}

		/// <summary>
		/// Meant to be called on each refresh tick; it closes the dialog once the timer runs out.
		/// </summary>
		public void UpdateUIDisplayElements()
		{
			//	Check object state and start time
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedTerrainObjectID);

			if (gameObject == null)
				return;

			double currTimeStamp = SCGameTimeManager.Instance().GetCurrentTime();
			string timeLeftStr = string.Empty;

			// A start time of zero or less means construction has not begun, so nothing is
			// updated.
			if (gameObject.GetObjectStateStartTime() > 0.0f)
			{
				int objectGrowTime = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot(gameObject.GetTerrainGroupID());
				// Time left = build time - seconds elapsed, for example 600 - 150 = 450.
				int objectTimeLeft = objectGrowTime - (int)(currTimeStamp - gameObject.GetObjectStateStartTime());

				timeLeftStr = SCUtilities.GetShortStringForTime(objectTimeLeft);

				if (objectTimeLeft <= 0)
				{
					SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
					//	close dialog after timer has elapsed
					CloseDialog();
				}
				else
				{
					//	display the remaining time
					CTextImageElement timeTextElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCTING_SCR_REMAINING_TIME_TXT_TAG, true);
					timeTextElem.SetText (timeLeftStr);

					//	Update progress bar
					CProgressElement progressBar = renderElement.ChildWithTag <CProgressElement>(TERRAIN_CONSTRUCTING_SCR_BAR_TAG, true);
					// Percent done, for example (600 - 450) / 600 * 100 = 25. A build time of zero
					// is never divided here, because then the time left is already zero or less
					// and the dialog closes.
					float curProgrValue = ((objectGrowTime - (float)objectTimeLeft) / objectGrowTime) * 100.0f;
					progressBar.SetValue (curProgrValue);

					CTextImageElement cashTextElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCTING_SCR_REMAINING_CASH_TXT_TAG, true);
					// The instant price is worked out again from the time left, so it drops as
					// construction goes on.
					mCashRequired = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)objectTimeLeft, SCTimeLinearType.eSCPurposeTerrainConstruction);
					cashTextElem.SetText (mCashRequired.ToString());
				}
			}
		}
	}
}
