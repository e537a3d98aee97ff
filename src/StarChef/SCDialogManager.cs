/*
 * Loads dialog scenes, shows them either at once or through a priority queue, and hides the list
 * elements of a dialog when a new one covers it. Priority 0 shows the dialog immediately, records
 * its tag in mNormalDialogTags and pushes the scene on mDialogList; a higher priority only queues
 * an SCDialogShowInfo. Update shows at most one queued dialog per call, and only once no normal
 * dialog is open, no queued one is showing and the post-hide delay has run out. Dialogs report
 * back through StartedShowingDialogWithTag and EndedHidingDialogWithTag, which move a queued
 * dialog from showing to shown to closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Holds what Update needs to show a queued dialog later: its tag, used to find it under the
	/// interface scene, whether to animate, and the start point.
	/// </summary>
	public class SCDialogShowInfo
	{
		public CPoint mShowStartPoint;
		public int mDialogTag;
		public int mDialogZOrder;
		public int mDisplayPriority;
		public bool mShouldAniamte;
	};

	/// <summary>
	/// Orders priorities by plain ascending integer comparison; PriorityQueue decides which end
	/// Peek returns.
	/// </summary>
	public class SCDialogShowInfoCompare : IComparer<int>
	{
		public SCDialogShowInfoCompare()
		{
		}
		
		int IComparer<int>.Compare (int info1, int info2)
		{
			return info1.CompareTo(info2);
		}
	};
		
	public class SCDialogManager
	{
		/// <summary>
		/// Wait that restarts whenever a tracked dialog hides. It is counted down by the value
		/// passed to Update before the next queued dialog may appear.
		/// </summary>
		private const float kNextDialogDisplayInterval = 0.8f;
		/// <summary>
		/// Queued dialogs keyed by show priority; entries leave only through Update or
		/// DeleteInstance.
		/// </summary>
		public PriorityQueue<int, SCDialogShowInfo> mDialogQueue;
		/// <summary>
		/// Tags of dialogs shown at once that have not yet reported hiding. While any remain,
		/// queued dialogs wait.
		/// </summary>
		private List<int> mNormalDialogTags;

		/// <summary>
		/// Tag of the queued dialog Update has started to show, or 0. It is copied into
		/// mCurrentShownDialogTag once that dialog reports it started showing.
		/// </summary>
		private int mCurrentShowingDialogTag;
		private int mCurrentShownDialogTag;
		private float mNextDialogDispalyDelay;

		/// <summary>
		/// Counter raised by each successful string-schema LoadDialogFor. Its current value is the
		/// default key ExtractGameObjectsFromDialog uses in mLists.
		/// </summary>
		public static int multiplicationFactor = 0;
		/// <summary>
		/// List-element game objects hidden by ExtractGameObjectsFromDialog, grouped by key.
		/// </summary>
		public static Dictionary<int,List<GameObject>> mLists = new Dictionary<int,List<GameObject>>();
		/// <summary>
		/// Dialogs in the order they were shown, newest last; the last one or two entries are
		/// inspected when a new dialog covers them.
		/// </summary>
		public static List<SCDialogScene> mDialogList = new List<SCDialogScene>();
		public SCDialogManager ()
		{
			mCurrentShownDialogTag = 0;
			mCurrentShowingDialogTag = 0;
			mNextDialogDispalyDelay = 0;
			mNormalDialogTags = new List<int>();
			mDialogQueue = new PriorityQueue<int, SCDialogShowInfo> (new SCDialogShowInfoCompare ());
		}

		private static SCDialogManager instance = new SCDialogManager ();
		public void DeleteInstance()
		{
			mCurrentShownDialogTag = 0;
			mCurrentShowingDialogTag = 0;
			mNextDialogDispalyDelay = 0;
			mNormalDialogTags.Clear();
			
			while (mDialogQueue.Count > 0) {
				KeyValuePair<int, SCDialogShowInfo> rInfo = mDialogQueue.Peek();
				mDialogQueue.Remove(rInfo);
			}

			mDialogList.Clear();
		}

		public static SCDialogManager Instance {
			get { return instance;} 
		}

		public SCUserInterfaceScene GetUserInterfaceScene()
		{
			return SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		}

		/// <summary>
		/// Uses start point (-1, -1); the next overload adds load param 1, which animates.
		/// </summary>
		public void ShowDialog(SCDialogScene inDlgScene, 
		                       CRenderScene inParentScene,
		                       string inSchema,
		                       uint inTag,
		                       uint inZOrder)
		{
			ShowDialog(inDlgScene, inParentScene, inSchema, inTag, inZOrder, CGeometry.CPointMake(-1, -1));
		}

		public void ShowDialog(SCDialogScene inDlgScene, 
		                       CRenderScene inParentScene,
		                       string inSchema,
		                       uint inTag,
		                       uint inZOrder,
		                       CPoint inStartPoint)
		{
			ShowDialog(inDlgScene, inParentScene, inSchema, inTag, inZOrder, inStartPoint, 1);
		}

		public void ShowDialog(SCDialogScene inDlgScene, 
		                       CRenderScene inParentScene,
		                       string inSchema,
		                       uint inTag,
		                       uint inZOrder,
		                       CPoint inStartPoint,
		                       int inLoadParam,
		                       int inShowPriority = 0)
		{
			// The dialog is attached to the parent scene's own render element.
			ShowDialog(inDlgScene, inParentScene, inParentScene.renderElement, inSchema, inTag, inZOrder, inStartPoint, inLoadParam, inShowPriority);
		}

		public void ShowDialog(SCDialogScene inDlgScene, 
		                       CRenderScene inParentScene,
		                       CRenderElement inParentElement,
		                       string inSchema,
		                       uint inTag,
		                       uint inZOrder,
		                       CPoint inStartPoint,
		                       int inLoadParam = 1,
		                       int inShowPriority = 0)
		{
			// A null scene is ignored entirely.
			if (inDlgScene != null) 
			{
				CAnimationManager.Instance().PlaySegmentedAnims = true;
				inParentElement.AddChild (inDlgScene.renderElement);
				// The scene is attached, loaded and set up before it is either shown or queued.
				inDlgScene.LoadSchemaForScene (inParentScene, inSchema, (int)inTag, (int)inZOrder);
				inDlgScene.SetupScene ();
				// A priority above 0 only queues the dialog for Update. Bit 0 of inLoadParam
				// selects animation, so 3 animates and 2 does not.
				if (inShowPriority > 0) {
					SCDialogShowInfo rInfo = new SCDialogShowInfo();
					rInfo.mDialogTag = (int)inTag;
					rInfo.mDialogZOrder = (int)inZOrder;
					rInfo.mDisplayPriority = inShowPriority;
					rInfo.mShouldAniamte = ((inLoadParam & 1) == 1);
					rInfo.mShowStartPoint = inStartPoint;
				
					mDialogQueue.Add(new KeyValuePair<int, SCDialogShowInfo>(rInfo.mDisplayPriority, rInfo));
				}
				else
				{
					mNormalDialogTags.Add((int)inTag);
					inDlgScene.ShowSceneFromPoint ((inLoadParam & 1) == 1, inStartPoint);
				}

				// When a priority 0 dialog covers the newest earlier one, that dialog's list
				// elements are hidden. This happens if the new dialog is not a tutorial, judged by
				// "Tutorial" in its game object's string, which includes the name, or if it
				// matches one of the listed tutorial-over-scene pairs. A redeem-reward dialog over
				// the daily calendar keeps them visible.
				if ( mDialogList.Count > 0 && inShowPriority == 0 )
				{
					SCDialogScene rLastDialog = mDialogList[ mDialogList.Count - 1 ];
					if ( rLastDialog != null )
					{
						if ( !inDlgScene.gameObject.ToString().Contains("Tutorial") ||
						    ( rLastDialog.renderElement.HasComponent<SCRecipeCookScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallTopDialog>() ) ||
						    ( rLastDialog.renderElement.HasComponent<SCRecipeCookScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallBottomDialog>() && SCRecipeCookScene.IsLiteUI ) ||
						    ( rLastDialog.renderElement.HasComponent<SCChefStoreScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallMiddleDialog>()  ) ||
							( inDlgScene.renderElement.HasComponent<SCTutorialSmallBottomDialog>() && rLastDialog.renderElement.HasComponent<SCSpecialObjectUIScene>() && !SCUtilities.IsDeviceIPad() && SCTutorialManager.Instance().mCurrentTutorialStep == 113))
						{
							if( ! (rLastDialog.renderElement.HasComponent<SCDailyCalendarScene>() && inDlgScene.renderElement.HasComponent<SCDailyCalendarRedeemRewardScene>()))
								ExtractGameObjectsFromDialog( rLastDialog );
						}
					}
					
					// A small bottom tutorial does not shield a daily calendar goal scene beneath
					// it: an instant or entity collection dialog shown on top also hides the goal
					// scene's list elements.
					if ( rLastDialog != null )
					{
						if(rLastDialog.renderElement.HasComponent<SCTutorialSmallBottomDialog>())
						{
							if( mDialogList.Count > 1 &&
							    ( inDlgScene.renderElement.HasComponent<SCInstantDialog>() ||
							    inDlgScene.renderElement.HasComponent<SCEntityCollectionDialog>() ) )
							{
								SCDialogScene rLastDialog1 = mDialogList[ mDialogList.Count-2 ];
								if (rLastDialog1 != null )
								{
									if(rLastDialog1.renderElement.HasComponent<SCDailyCalenderGoalScene>())
									{
										ExtractGameObjectsFromDialog( rLastDialog1 );
									}
								}
							}
						}
					}
				}

				// Queued dialogs are added to mDialogList only when Update shows them.
				if(inShowPriority == 0)
					mDialogList.Add( inDlgScene );
			}
		}

		/// <summary>
		/// Loads a schema prefab and adds T to it; returns null when the prefab does not load. The
		/// object must carry an SCDialogScene once T is added, because it is used without a check.
		/// </summary>
		public T LoadDialogFor<T> (string inSchema,
		                           int inZOrder,
		                           CControlElement.TouchHandler inTouchBeginHandler = null,
		                           CControlElement.TouchHandler inTouchEndedHandler = null) where T : Component
		{
			float rZOrder = inZOrder;

			string rSortingLayerName = "StoreScenes";
			// Off iPad, the z order is raised by the top menu's z order, and a z order whose layer
			// is not above the top menu goes on the AboveTopMenu layer. On iPad, the layer follows
			// the z order directly. The layer test uses the unraised inZOrder.
			if (!SCUtilities.IsDeviceIPad()) {
				rZOrder += SCUserInterfaceManager.Instance ().GetUITopMenuZOrder ();

				if (!SCDialogScene.IsSortingLayerAboveTopMenuLayer (inZOrder)) {
					rSortingLayerName = "AboveTopMenu";
				} else {
					rSortingLayerName = SCDialogScene.GetSortingLayerNameForZorder (inZOrder);
				}
			}
			else
				rSortingLayerName = SCDialogScene.GetSortingLayerNameForZorder(inZOrder);

			CRenderElement rRenderElement = SCSchemaManager.Instance.LoadScenePrefab(inSchema, rSortingLayerName, inTouchBeginHandler, inTouchEndedHandler);
			T rScene = null;
			if (rRenderElement != null) {
				rScene = rRenderElement.gameObject.AddComponent<T> ();
				SCDialogScene rDialog = rScene.gameObject.GetComponent<SCDialogScene>();
				rDialog.renderElement.ClearGraphics();
				rDialog.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				// The element is named after T, for example SCEntityCollectionDialog.
				rDialog.renderElement.SetName(typeof(T).Name);
				rDialog.renderElement.SetZOrder(rZOrder);
				// Gives ExtractGameObjectsFromDialog a new default key for each load.
				multiplicationFactor++;
				rDialog.m_TouchBeginHandler = inTouchBeginHandler;
				rDialog.m_TouchEndHandler = inTouchEndedHandler;
			}

			return rScene;
		}

		/// <summary>
		/// Same flow as ShowDialog, but for an already loaded prefab. The scene is tagged and
		/// attached, its children and setup override run, and its sorting layer is reapplied before
		/// it is shown at once or queued.
		/// </summary>
		public void SetupAndShowDialog(SCDialogScene inDlgScene, 
		                       CRenderScene inParentScene,
		                       CRenderElement inParentElement,
		                       uint inTag,
		                       uint inZOrder,
		                       CPoint inStartPoint,
		                       int inLoadParam = 1,
		                       int inShowPriority = 0)
		{
			CAnimationManager.Instance().PlaySegmentedAnims = true;
			inDlgScene.renderElement.SetTag (inTag);
			inParentElement.AddChild (inDlgScene.renderElement);
			inDlgScene.SetupChilds (inParentScene);
			inDlgScene.CallSetupSceneOverride ();
			inDlgScene.renderElement.UpdateSortingLayer (inDlgScene.renderElement.SortingLayer);
			if (inShowPriority > 0) {
				SCDialogShowInfo rInfo = new SCDialogShowInfo();
				rInfo.mDialogTag = (int)inTag;
				rInfo.mDialogZOrder = (int)inZOrder;
				rInfo.mDisplayPriority = inShowPriority;
				rInfo.mShouldAniamte = ((inLoadParam & 1) == 1);
				rInfo.mShowStartPoint = inStartPoint;
				
				mDialogQueue.Add(new KeyValuePair<int, SCDialogShowInfo>(rInfo.mDisplayPriority, rInfo));
			}
			else
			{
				// Dont add daily reward dialogs to mNormalDialogTags list
				if(inTag < 25000 || inTag > 25009)
				{
					mNormalDialogTags.Add((int)inTag);
				}
				inDlgScene.ShowSceneFromPoint ((inLoadParam & 1) == 1, inStartPoint);
			}

			if ( mDialogList.Count > 0 && inShowPriority == 0 )
			{
				SCDialogScene rLastDialog = mDialogList[ mDialogList.Count - 1 ];
				if ( rLastDialog != null )
				{
					// Uses the same pairs as ShowDialog, plus a store item pick over the chef
					// store.
					if ( !inDlgScene.gameObject.ToString().Contains("Tutorial") ||
					    ( rLastDialog.renderElement.HasComponent<SCRecipeCookScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallTopDialog>() ) ||
					    ( rLastDialog.renderElement.HasComponent<SCRecipeCookScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallBottomDialog>() && SCRecipeCookScene.IsLiteUI ) ||
					    ( rLastDialog.renderElement.HasComponent<SCChefStoreScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallMiddleDialog>()  ) ||
					    (rLastDialog.renderElement.HasComponent<SCChefStoreScene>() && inDlgScene.renderElement.HasComponent<SCStoreItemPickScene>() ) ||
						( inDlgScene.renderElement.HasComponent<SCTutorialSmallBottomDialog>() && rLastDialog.renderElement.HasComponent<SCSpecialObjectUIScene>() && !SCUtilities.IsDeviceIPad() && SCTutorialManager.Instance().mCurrentTutorialStep == 113))
					{
						if( ! (rLastDialog.renderElement.HasComponent<SCDailyCalendarScene>() && inDlgScene.renderElement.HasComponent<SCDailyCalendarRedeemRewardScene>()))
							ExtractGameObjectsFromDialog( rLastDialog );
					}
				}

				if(rLastDialog!=null)
				{
					if(rLastDialog.renderElement.HasComponent<SCTutorialSmallBottomDialog>())
					{
						if(mDialogList.Count > 1 &&
						   (inDlgScene.renderElement.HasComponent<SCInstantDialog>()||
						   inDlgScene.renderElement.HasComponent<SCEntityCollectionDialog>()))
						{
							SCDialogScene rLastDialog1 = mDialogList[mDialogList.Count-2];
							if(rLastDialog1!=null)
							{
								if(rLastDialog1.renderElement.HasComponent<SCDailyCalenderGoalScene>())
								{
									ExtractGameObjectsFromDialog( rLastDialog1 );
								}
							}
						}
					}
				}
				// A daily calendar goal scene directly under an instant or entity collection
				// dialog also has its list elements hidden.
				if(rLastDialog!=null)
				{
					if(rLastDialog.renderElement.HasComponent<SCDailyCalenderGoalScene>())
					{
						if(inDlgScene.renderElement.HasComponent<SCInstantDialog>()||
						   inDlgScene.renderElement.HasComponent<SCEntityCollectionDialog>())
						{
							ExtractGameObjectsFromDialog( rLastDialog );
						}
					}
				}
			}
			if(inShowPriority==0)
				mDialogList.Add( inDlgScene );
		}

		/// <summary>
		/// Does nothing when the key already holds a list, so with the default key a dialog's
		/// elements are hidden at most once per load. For example, after the third load the key is
		/// 3, and a second extraction before the next load is skipped. Only active objects whose
		/// render element has a CListElement are collected, the dialog's root included.
		/// </summary>
		public void ExtractGameObjectsFromDialog( SCDialogScene inDlgscene , int key=0)
		{
			if(key==0)
				key = multiplicationFactor;
			if(!mLists.ContainsKey(key))
			{
				List<GameObject> rListElementArray = new List<GameObject>();
				if (inDlgscene != null && inDlgscene.gameObject != null) 
				{
					Transform[]  rArray = inDlgscene.gameObject.GetComponentsInChildren<Transform>();
					foreach(Transform rChild in rArray)
					{ 
						CRenderElement rElement =  rChild.gameObject.GetComponent< CRenderElement>();
						if(rElement!=null&&rElement.HasComponent< CListElement>() && rElement.gameObject.activeInHierarchy && rElement.gameObject.activeSelf )
						{
							rListElementArray.Add (rChild.gameObject);
						}
					}
					if(rListElementArray.Count > 0)
						AddListElementFromDialog( rListElementArray,key );
				}
			}
		}

		/// <summary>
		/// Replaces any list already stored under the key, then deactivates every object in the
		/// list.
		/// </summary>
		public void AddListElementFromDialog( List<GameObject> listElementArray,int key)
		{
			if (!mLists.ContainsKey (key))
				mLists.Add (key, listElementArray);
			else
				mLists [key] = listElementArray;
			
			foreach (GameObject mGameObject in mLists[key]) 
			{
				
				mGameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Looks at the entry two from the end, for when inDlgScene is already the newest entry in
		/// mDialogList. The tests mirror ShowDialog's, without the IsLiteUI and daily calendar
		/// conditions.
		/// </summary>
		public void CheckToExtractGameObjects( SCDialogScene inDlgScene)
		{
			if(mDialogList.Count > 1 )
			{
				SCDialogScene rLastDialog = mDialogList[ mDialogList.Count - 2 ];
				if ( rLastDialog != null )
				{
					if ( !inDlgScene.ToString().Contains("Tutorial") ||
					    ( rLastDialog.renderElement.HasComponent<SCRecipeCookScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallTopDialog>() ) ||
					    ( rLastDialog.renderElement.HasComponent<SCRecipeCookScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallBottomDialog>() ) ||
					    ( rLastDialog.renderElement.HasComponent<SCChefStoreScene>() && inDlgScene.renderElement.HasComponent<SCTutorialSmallMiddleDialog>()  ) ||
						( inDlgScene.renderElement.HasComponent<SCTutorialSmallBottomDialog>() && rLastDialog.renderElement.HasComponent<SCSpecialObjectUIScene>() && !SCUtilities.IsDeviceIPad() && SCTutorialManager.Instance().mCurrentTutorialStep == 113))
					{
						ExtractGameObjectsFromDialog( rLastDialog );
					}
				}
			}
		}
		/// <summary>
		/// Activates each descendant that GetComponentsInChildren returns with the exact name
		/// CListElement, and marks its render element dirty. It matches by name rather than by
		/// component and leaves mLists unchanged.
		/// </summary>
		public void EnableGameObjectsFromDialog(SCDialogScene mDlgscene)
		{
			if (mDlgscene != null && mDlgscene.gameObject != null) 
			{
				Transform[]  rArray = mDlgscene.gameObject.GetComponentsInChildren<Transform>();
				foreach(Transform rChild in rArray)
				{
					if( rChild.name == "CListElement")
					{
						rChild.gameObject.SetActive(true);
						CRenderElement rElement = rChild.gameObject.GetComponent<CRenderElement>();
						if(rElement != null)
						{
							rElement.SetIsDirty(true);
						}
					}
				}
							
			}
		}

		/// <summary>
		/// Covers only a queued dialog that Update has shown; IsAnyDialogShowing covers dialogs
		/// shown at once.
		/// </summary>
		public bool IsShowingAnyDialog()
		{
			bool rReturn = false;
			if (mCurrentShowingDialogTag > 0)
			{
				rReturn = true;
			}
			return rReturn;
		}

		/// <summary>
		/// Also true while entries are still waiting in the queue.
		/// </summary>
		public bool IsShowingOrQueuedAnyDialog()
		{
			bool rReturn = false;
			if (mCurrentShowingDialogTag > 0 || mDialogQueue.Count > 0)
			{
				rReturn = true;
			}
			return rReturn;
		}

		/// <summary>
		/// Finds the tag under the interface scene's render element; false when there is no
		/// interface scene.
		/// </summary>
		public bool DoesDialogExists(int inTag)
		{
			bool rReturn = false;
			SCUserInterfaceScene rUI = GetUserInterfaceScene();

			if (rUI != null) {
				rReturn = rUI.renderElement.ChildWithTag(inTag) != null;
			}

			return rReturn;
		}

		public SCEntityCollectionDialog ShowEntityCollectionDialog(List<KeyValuePair<int, int>> inEntityInfos,
		                                    CRenderElement inParentElement,
		                                    int inTag = 30008,
		                                    int inZOrder = 30)
		{
			// The defaults are tag 30008, z order 30 and start point (-1, -1).
			return ShowEntityCollectionDialog(inEntityInfos, inParentElement, inTag, inZOrder, CGeometry.CPointMake(-1, -1));
		}
	
		public SCEntityCollectionDialog ShowEntityCollectionDialog(List<KeyValuePair<int, int>> inEntityInfos,
		                                                           CRenderElement inParentElement,
		                                                           int inTag,
		                                                           int inZOrder,
		                                                           CPoint inStartPoint)
		{
			// Load param 0 shows the dialog without animation, and the default priority 0 shows it
			// at once. A null parent falls back to the interface scene's render element.
			SCEntityCollectionDialog rDialog = Instance.LoadDialogFor<SCEntityCollectionDialog>("main_ui/collectable_2", inZOrder, null, GetUserInterfaceScene().HandleTouchEndEvent);
			rDialog.SetEntityInfos(inEntityInfos);
			rDialog.dialogScene.SetDialogShowStartPoint(inStartPoint);
			Instance.SetupAndShowDialog(rDialog.dialogScene, GetUserInterfaceScene().renderScene, inParentElement != null?inParentElement:GetUserInterfaceScene().renderElement, (uint)inTag, (uint)inZOrder, inStartPoint, 0);
			rDialog.renderElement.Release();
			return rDialog;
		}

		/// <summary>
		/// Counts the delay down. Once it has run out and nothing is shown, showing or normally
		/// open, the entry from Peek is shown and removed, and it is removed even when no dialog
		/// has its tag. For example, with inVal 0.016 per call, the 0.8 delay after a hide lasts 50
		/// calls.
		/// </summary>
		public void Update(float inVal)
		{
			mNextDialogDispalyDelay -= inVal;
			if (mDialogQueue.Count > 0) {
				bool rDalayOver = false;
				if (mNextDialogDispalyDelay <= 0.0) {
					rDalayOver = true;
				}
				if (rDalayOver && mCurrentShownDialogTag == 0 && mCurrentShowingDialogTag == 0 && mNormalDialogTags.Count == 0) {
					mNextDialogDispalyDelay = 0;
					KeyValuePair<int, SCDialogShowInfo> rInfo = mDialogQueue.Peek();
					if (rInfo.Value != null) {
						CRenderElement rUIElement = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
						SCDialogScene rDlg = rUIElement.ChildWithTag<SCDialogScene>(rInfo.Value.mDialogTag);
						if (rDlg != null) {
							rDlg.ShowSceneFromPoint(rInfo.Value.mShouldAniamte, rInfo.Value.mShowStartPoint);
							mCurrentShowingDialogTag = rInfo.Value.mDialogTag;
						}
						if(!mDialogList.Contains(rDlg))
						{
							mDialogList.Add(rDlg);
						}
						
						mDialogQueue.Remove(rInfo);
					} else {
						mDialogQueue.Remove(rInfo);
					}
				}
			}
			// The delay never stays below 0.
			if(mNextDialogDispalyDelay < 0.0)
			{
				mNextDialogDispalyDelay = 0.0f;
			}
		}

		/// <summary>
		/// Moves the queued dialog from showing to shown only when the tag matches the one Update
		/// started; other tags just play the sound.
		/// </summary>
		public void StartedShowingDialogWithTag(int inTag)
		{
			//No Sound For Instant Delivery Dialog & FTUE Mega Dialog
			if(inTag != (int)SCDefaults.SC_FTUE_UI_TAG.SC_INSTANT_DELIVERY_TAG && inTag != (int)SCDefaults.SC_FTUE_UI_TAG.MEGA_INSTANT_DELIVERY_TAG && inTag != (int)SCDefaults.SC_FTUE_UI_TAG.SC_FTUE_DAILY_REWARD_MESSAGE && inTag != (int)SCDefaults.SC_FTUE_UI_TAG.SC_VENDING_MACHINE_DIALOG_TAG)
            {
                SCAudioManager.SC_PLAY_SFX("starchef_sfx_ui_open_alt");
            }

			if (mCurrentShowingDialogTag == inTag) {
				mCurrentShownDialogTag = inTag;
			}
		}

		/// <summary>
		/// The close sound plays for every tag. A queued dialog is closed only once it is both
		/// showing and shown; otherwise a tag in mNormalDialogTags is removed. Both paths restart
		/// the 0.8 delay, and normal dialogs stay in mDialogList.
		/// </summary>
		public void EndedHidingDialogWithTag(int inTag)
        {
            SCAudioManager.SC_PLAY_SFX("starchef_sfx_ui_close_alt");
			if (mCurrentShownDialogTag == inTag && mCurrentShowingDialogTag == inTag) {

				mCurrentShownDialogTag = 0;
				mCurrentShowingDialogTag = 0;
				mNextDialogDispalyDelay = kNextDialogDisplayInterval;
				CRenderElement rUIElement = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement;
				SCDialogScene rDlg = rUIElement.ChildWithTag<SCDialogScene>(inTag);
				mDialogList.Remove(rDlg);
			}
			else if(mNormalDialogTags.Contains(inTag))
			{
				mNormalDialogTags.Remove(inTag);
				mNextDialogDispalyDelay = kNextDialogDisplayInterval;
			}
		}

		/// <summary>
		/// True only while dialogs shown at once remain open; queued ones are not counted.
		/// </summary>
		public bool IsAnyDialogShowing()
		{
			return (mNormalDialogTags.Count > 0);
		}

		/// <summary>
		/// LoadDialogFor with the z order given as an element depth.
		/// </summary>
		public T LoadDialogFor<T>(string inSchema, uint inZOrder, CControlElement.TouchHandler inTouchBeginHandler = null,
			CControlElement.TouchHandler inTouchEndedHandler = null) where T : Component
		{
			return LoadDialogFor<T>(inSchema, (int)inZOrder, inTouchBeginHandler, inTouchEndedHandler);
		}

		/// <summary>
		/// Shows the dialog from the default start point, at z order 90 unless one is given.
		/// </summary>
		public void SetupAndShowDialog(SCDialogScene inDlgScene, CRenderScene inParentScene, CRenderElement inParentElement,
			uint inTag, uint inZOrder = 90)
		{
			// Load param 1 animates the dialog, and priority 0 shows it at once.
			SetupAndShowDialog(inDlgScene, inParentScene, inParentElement, inTag, inZOrder, SCDialogScene.SC_DIALOG_DEFAULT_PT);
		}

		/// <summary>
		/// An engine UI dialog (DialogScene) under its scene id: added hidden to the interface
		/// scene, where SceneHandler finds it by that id, and drawn at its priority as z order.
		/// </summary>
		public T LoadDialogFor<T>(int inSceneID, int inPriority) where T : DialogScene
		{
			GameObject dialogObject = new GameObject(typeof(T).Name);
			CRenderElement element = dialogObject.AddComponent<CRenderElement>();
			element.SetTag(inSceneID);
			element.SetZOrder(inPriority);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.AddChild(element);
			// Because the object is deactivated before AddComponent<T>, T's Awake and OnEnable
			// wait until SetupAndShowDialog activates it.
			dialogObject.SetActive(false);
			return dialogObject.AddComponent<T>();
		}

		/// <summary>
		/// Sets up an engine UI dialog loaded by LoadDialogFor(inSceneID, inPriority) and shows it.
		/// </summary>
		public void SetupAndShowDialog(DialogScene inDialog, int inPriority)
		{
			// SetupScene runs before activation, so setup comes before the dialog's OnEnable.
			inDialog.SetupScene();
			inDialog.gameObject.SetActive(true);
		}

		/// <summary>
		/// Tag of the entity collection dialog.
		/// </summary>
		public const int kSCDialogEntityCollection = 96501;

		/// <summary>
		/// Show priorities of queued dialogs (SetupAndShowDialog's inShowPriority).
		/// </summary>
		public enum Priority
		{
			/// <summary>
			/// Any value above 0 queues the dialog; 100 is one such priority.
			/// </summary>
			PRIORITY_HIGH = 100
		}
	};
};
