using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Keeps the tutorial steps of the tutorial_details bundle, which step runs now and which steps
	/// the player has completed. Each step is started, confirmed and completed through the game's
	/// tutorial handler (SCStarChefTutorials), and the step named by mNextTutStep follows a
	/// completed one. The completed list is saved with the profile.
	/// </summary>
	public class SCTutorialManager
	{
		public uint mCurrentTutorialStep;

		protected Dictionary<uint, SCTutorialStep> mTutorialSteps;
		protected List<uint> mCompletedTutorials;
		protected bool mIsTutorialActive;
		protected SCStarChefTutorials mTutorialHandler;

		protected bool mIsDataUpdated;
		protected bool mIsSentToServer;
		protected double mUpdateToken;

		private static SCTutorialManager _instance;

		public SCTutorialManager()
		{
			mTutorialSteps = new Dictionary<uint, SCTutorialStep>();
			mCompletedTutorials = new List<uint>();
			mCurrentTutorialStep = 0;
			mIsTutorialActive = false;
		}

		public static SCTutorialManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCTutorialManager();
			}
			return _instance;
		}

		/// <summary>
		/// The bundle is a list of steps; a later entry with the same id replaces the earlier one.
		/// </summary>
		public void InitFromJSON(List<object> inJson)
		{
			mTutorialSteps.Clear();
			foreach (object aEntry in inJson)
			{
				Dictionary<string, object> aStepJson = aEntry as Dictionary<string, object>;
				if (aStepJson != null)
				{
					SCTutorialStep aStep = new SCTutorialStep(aStepJson);
					mTutorialSteps[aStep.mTutuNum] = aStep;
				}
			}
		}

		/// <summary>
		/// Null for a step the bundle does not hold.
		/// </summary>
		public SCTutorialStep GetDetailsOfTutorial(uint inTutorialNum)
		{
			SCTutorialStep aStep;
			mTutorialSteps.TryGetValue(inTutorialNum, out aStep);
			return aStep;
		}

		public void SetContentTextForTutorialId(uint inTutorialNum, string inContentTextID)
		{
			SCTutorialStep aStep = GetDetailsOfTutorial(inTutorialNum);
			if (aStep != null)
			{
				aStep.mContentTextID = inContentTextID;
			}
		}

		public uint GetCurrentTutorialNumber()
		{
			return mCurrentTutorialStep;
		}

		public bool GetIsTutorialActive()
		{
			return mIsTutorialActive;
		}

		public void SetIsTutorialActive(bool inIsActive)
		{
			mIsTutorialActive = inIsActive;
		}

		public SCStarChefTutorials GetTutorialHandler()
		{
			if (mTutorialHandler == null)
			{
				mTutorialHandler = new SCStarChefTutorials();
			}
			return mTutorialHandler;
		}

		public bool IsTutorialStepCompleted(uint inTutorialNum)
		{
			return mCompletedTutorials.Contains(inTutorialNum);
		}

		public void AddToCompletedTutorialsList(uint inTutorialNum)
		{
			if (!mCompletedTutorials.Contains(inTutorialNum))
			{
				mCompletedTutorials.Add(inTutorialNum);
				mIsDataUpdated = true;
			}
		}

		/// <summary>
		/// Forgets that the step was completed, so that it can run again (the steps of an event
		/// are cleared when a new event starts).
		/// </summary>
		public void RemoveTutorialWithId(uint inTutorialNum)
		{
			if (mCompletedTutorials.Remove(inTutorialNum))
			{
				mIsDataUpdated = true;
			}
		}

		/// <summary>
		/// Starts a step: it becomes the current one, the handler prepares the scene, its dialog is
		/// shown and the handler runs it. A completed step, or one the bundle does not hold, is
		/// not started.
		/// </summary>
		public void ShowTutorialStep(uint inTutorialNum)
		{
			if (IsTutorialStepCompleted(inTutorialNum))
			{
				return;
			}
			if (GetDetailsOfTutorial(inTutorialNum) == null)
			{
				DebugLog.Log("Tutorial step " + inTutorialNum + " is not in the tutorial details");
				return;
			}
			mCurrentTutorialStep = inTutorialNum;
			mIsTutorialActive = true;

			SCStarChefTutorials aHandler = GetTutorialHandler();
			aHandler.InitializeGameObjectIds();
			aHandler.StarChefTutorialStepStarting(inTutorialNum);
			SCUserInterfaceScene aScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if (aScene != null)
			{
				aScene.ShowTutorialDialogFor(inTutorialNum);
			}
			aHandler.RunStarChefTutorial(inTutorialNum);
		}

		public void HideTutorial()
		{
			SCUserInterfaceScene aScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			if (aScene != null)
			{
				aScene.HideTutorialDialog();
			}
		}

		/// <summary>
		/// The player confirmed the dialog of the current step; the handler decides what follows.
		/// </summary>
		public void OkButtonPressed()
		{
			if (mIsTutorialActive)
			{
				GetTutorialHandler().StarChefTutorialOkButtonPressed(mCurrentTutorialStep);
			}
		}

		/// <summary>
		/// Completes the current step and starts the step that follows it, unless the handler
		/// already started another one. With no next step the tutorial ends.
		/// </summary>
		public void TutorialStepCompleted()
		{
			if (!mIsTutorialActive)
			{
				return;
			}
			uint aCompletedStep = mCurrentTutorialStep;
			AddToCompletedTutorialsList(aCompletedStep);
			HideTutorial();
			mIsTutorialActive = false;

			GetTutorialHandler().StarChefTutorialStepCompleted(aCompletedStep);

			SCTutorialStep aDetails = GetDetailsOfTutorial(aCompletedStep);
			if (!mIsTutorialActive && aDetails != null && aDetails.mNextTutStep > 0)
			{
				ShowTutorialStep(aDetails.mNextTutStep);
			}
		}

		/// <summary>
		/// Writes the completed steps under "tutorial" when they changed, when the last send is not
		/// yet confirmed, or when a full save is asked for.
		/// </summary>
		public void SaveTutorialInfoToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			if (mIsDataUpdated || mIsSentToServer || !inOnlyUpdated)
			{
				Dictionary<string, object> aTutorialJson = new Dictionary<string, object>();
				aTutorialJson.Add("completed", new List<uint>(mCompletedTutorials));
				inWriter["tutorial"] = aTutorialJson;

				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}

		public void LoadTutorialsInfoFromJSONObject(Dictionary<string, object> inJsonObject)
		{
			Dictionary<string, object> aTutorialJson = null;
			if (inJsonObject != null && inJsonObject.ContainsKey("tutorial"))
			{
				aTutorialJson = inJsonObject["tutorial"] as Dictionary<string, object>;
			}
			if (aTutorialJson != null && aTutorialJson.ContainsKey("completed"))
			{
				List<object> aCompleted = aTutorialJson["completed"] as List<object>;
				mCompletedTutorials.Clear();
				if (aCompleted != null)
				{
					foreach (object aNum in aCompleted)
					{
						mCompletedTutorials.Add(Convert.ToUInt32(aNum));
					}
				}
			}
		}

		/// <summary>
		/// Only the reply to the last save (same token, compared as int) clears the sent flag.
		/// </summary>
		public void UpdatedToServer(double inToken)
		{
			if (mIsSentToServer && (int)inToken == (int)mUpdateToken)
			{
				mIsSentToServer = false;
			}
		}
	}
}
