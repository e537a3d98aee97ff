/*
 * Drives a storage-capacity panel built on the attached CRenderElement, along with the animations
 * that play over it. SetupScene maps the given entity's type to one of three storage kinds, then
 * fills in the storage name, image, text style and progress bar. UpdateCapacityValues writes
 * "current/max" and the bar percentage. The current amount is summed from game-state inventory,
 * and the max comes from the first storage game object or, in a friend's scene, from game state.
 * PlayDeductionAnimation spawns a temporary "-N" badge with the entity's icon, which pulses,
 * drifts, fades and then removes itself. mStorageType and mEntityId are set only in SetupScene, so
 * the other methods rely on it having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Unity adds a CRenderElement to the same GameObject if one is missing, so the GetComponent
	/// call in Awake finds it.
	/// </summary>
	[RequireComponent (typeof (Neuron.CRenderElement))]
		public class SCStorageCollectionScene : MonoBehaviour
	{
		/// <summary>
		/// Holds an SCStorageType value cast to int. SetupScene chooses it, and
		/// UpdateCapacityValues and GetCurrentStorageCapacity branch on it so both read the same
		/// inventory.
		/// </summary>
		private int mStorageType;
		/// <summary>
		/// Entity id from SetupScene; PlayDeductionAnimation looks it up to draw the badge icon.
		/// </summary>
		private int mEntityId;
		/// <summary>
		/// Amount shown as "-N" in the deduction badge. Set it with SetDeductionCount before
		/// calling PlayDeductionAnimation.
		/// </summary>
		protected int mDeductionCount ;
		internal Neuron.CRenderElement renderElement;
		/// <summary>
		/// Counter that callers raise and lower; nothing here bounds it, so it can go below zero.
		/// </summary>
		private int mCollectionCallCount;

		public SCStorageCollectionScene ()
		{
		
		}

		/// <summary>
		/// Caches the render element that every later child lookup by tag goes through, and zeroes
		/// all state.
		/// </summary>
		private void Awake ()
		{
			renderElement = this.GetComponent<CRenderElement> ();
			mStorageType = 0;
			mEntityId = 0;
			mDeductionCount = 0;
			mCollectionCallCount = 0;
		}

		public void SetDeductionCount (int inCount)
		{
			mDeductionCount = inCount;
		}

		public void AddToCollectionCallCount ()
		{
			mCollectionCallCount++;
		}

		/// <summary>
		/// Returns the value after decrementing, so a caller can see it reach zero (1 becomes 0).
		/// </summary>
		public int RemoveFormCollectionCallCount ()
		{
			mCollectionCallCount--;
			return mCollectionCallCount;
		}

		public int GetCollectionCallCount ()
		{
			return mCollectionCallCount;
		}

		/// <summary>
		/// Maps the entity type to a storage: farm items use storage list key 3 (Ingredients,
		/// vegetable rack), ingredients use key 2 (PreppedIngredients, refrigerator), and recipes
		/// use key 1 (Recipe, steam table). Any other type leaves mStorageType as it was and the
		/// name and image empty.
		/// </summary>
		public void SetupScene (SCGameEntity inEntity)
		{
			string inventoryName = string.Empty;
			SCGameEntity entity = null;
			string inventoryImage = string.Empty;

			mEntityId = (int)inEntity.GetEntityID ();

			if (inEntity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
				List<SCGameEntity> entityList;
				// Only the first storage entity of this kind is used. The storage type and name
				// are set only when that entry is non-null.
				entityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeStorage, 3);
				entity = entityList [0];
				if (entity != null) {
					mStorageType = (int)SCStorageBase.SCStorageType.Ingredients;
					inventoryName = entity.GetEntityName ();
				}
				// The image path is set whether or not a storage entity was found.
				inventoryImage = "assets/images/ui_graphics/common/storage_full_vegetable_rack.png";
			} else if (inEntity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeIngredients) {
				List<SCGameEntity> entityList;
				entityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeStorage, 2);
				entity = entityList [0];
				if (entity != null) {
					mStorageType = (int)SCStorageBase.SCStorageType.PreppedIngredients;
					inventoryName = entity.GetEntityName ();
				}
				inventoryImage = "assets/images/ui_graphics/common/storage_full_refrigerator.png";
			} else if (inEntity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
				List<SCGameEntity> entityList;
				entityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeStorage, 1);
				entity = entityList [0];
				if (entity != null) {
					mStorageType = (int)SCStorageBase.SCStorageType.Recipe;
					inventoryName = entity.GetEntityName ();
				}
				inventoryImage = "assets/images/ui_graphics/common/storage_full_steam_table.png";
			}

			CTextImageElement nameElement;
			nameElement = renderElement.ChildWithTag<CTextImageElement> ((int)SCStorageCollectionSceneTags.LocalStorageInventoryName, true);
			// The text config is applied before SetText so the name takes the
			// "storage_dialog_storage_name" style.
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (nameElement, "storage_dialog_storage_name");
			// The storage entity's name is used as a localization key.
			nameElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (inventoryName));

			CTextImageElement storageElement;
			storageElement = renderElement.ChildWithTag<CTextImageElement> ((int)SCStorageCollectionSceneTags.LocalStorageCapacityText, true);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (storageElement, "storage_dialog_storage_capacity");

			CProgressElement capacityElement;
			capacityElement = renderElement.ChildWithTag<CProgressElement> ((int)SCStorageCollectionSceneTags.LocalStorageCapacityProgressBar, true);
			// Turns on animated fill at rate 0.1 so that later SetValue calls from
			// UpdateCapacityValues animate instead of jumping.
			capacityElement.SetAnimatedFill (true);
			capacityElement.SetAnimatedFillRate (0.1f);

			CRenderElement progressElement=renderElement.ChildWithTag((int)SCStorageCollectionSceneTags.LocalStorageCapacitySliderProgress);
            progressElement.SetIsVisible(true);
            
			CRenderElement particleAnimationElement;
			particleAnimationElement = renderElement.ChildWithTag ((int)SCStorageCollectionSceneTags.LocalStorageParticleBurst);
			particleAnimationElement.SetIsVisible (true);
			// The burst element is made visible but given a clear color and no graphics, so it
			// shows nothing until ShowParticleBurstAnimation loads its animation.
			particleAnimationElement.SetColor (SCDefaults.SC_CLEAR_COLOR);
			particleAnimationElement.ClearGraphics ();

			CRenderElement inventoryElement;
			inventoryElement = renderElement.ChildWithTag((int)SCStorageCollectionSceneTags.LocalStorageImage);
			inventoryElement.SetIsVisible (true);
			inventoryElement.ClearGraphics ();
			List<string> fileNames = new List<string>();
			fileNames.Add (inventoryImage);
			inventoryElement.SetGraphics (fileNames);
            
			// Fills the capacity text and bar straight away, using the mStorageType chosen above.
			UpdateCapacityValues ();
		}

		/// <summary>
		/// The three branches have the same shape. They differ only in the storage list key and in
		/// which game-state getter supplies the max in a friend's scene.
		/// </summary>
		public void UpdateCapacityValues ()
		{
			int currentCapacityValue = 0;
			int maxCapacity = 0;
			SCGameEntity entity = null;

			if (mStorageType == (int)SCStorageBase.SCStorageType.Ingredients) {
				List<SCGameEntity> entityList;
				entityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeStorage, 3);
				entity = entityList [0];
				if (entity != null) {
					// The current amount is the inventory total from GetCurrentStorageCapacity,
					// truncated to int.
					currentCapacityValue = (int)GetCurrentStorageCapacity ();
					List<SCGameObject> gameObjects;
					gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (entity.GetEntityID ());
					// The max comes from the first game object of the storage entity, cast to
					// SCStorageObject. With no objects it stays 0.
					if (gameObjects.Count > 0) {
						SCStorageObject storageObject = (SCStorageObject)(gameObjects [0]);
						maxCapacity = (int)storageObject.GetStorageCapacity ();
					}
					// In a friend's scene, the game-state maximum replaces the object's capacity.
					if( SCUserSceneManager.Instance().GetCurrentUserScene()==SCUserSceneTag.eSCUserSceneFriend ){
						maxCapacity = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();
					}
				}
			} else if (mStorageType == (int)SCStorageBase.SCStorageType.PreppedIngredients) {
				List<SCGameEntity> entityList;
				entityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeStorage, 2);
				entity = entityList [0];
				if (entity != null) {
					currentCapacityValue= (int)GetCurrentStorageCapacity ();
					List<SCGameObject> gameObjects;
					gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (entity.GetEntityID ());
					if (gameObjects.Count > 0) {
						SCStorageObject storageObject = (SCStorageObject)(gameObjects [0]);
						maxCapacity = (int)storageObject.GetStorageCapacity ();
					}
					if( SCUserSceneManager.Instance().GetCurrentUserScene()==SCUserSceneTag.eSCUserSceneFriend ){
						maxCapacity = SCGameStateManager.Instance.GetMaxRefrigeratorIngredientsCount();
					}
				}
			} else if (mStorageType == (int)SCStorageBase.SCStorageType.Recipe) {
				List<SCGameEntity> entityList;
				entityList = SCGameEntityManager.Instance.GetGameEntityList (SCGameEntityTypes.eSCGameEntityTypeStorage, 1);
				entity = entityList [0];
				if (entity != null) {
					currentCapacityValue= (int)GetCurrentStorageCapacity ();
					List<SCGameObject> gameObjects;
					gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (entity.GetEntityID ());
					if (gameObjects.Count > 0) {
						SCStorageObject storageObject = (SCStorageObject)(gameObjects [0]);
						maxCapacity = (int)storageObject.GetStorageCapacity ();
					}
					if( SCUserSceneManager.Instance().GetCurrentUserScene()==SCUserSceneTag.eSCUserSceneFriend ){
						maxCapacity = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();
					}
				}
			}

			// When max stays 0 (no storage object, or an unmatched type), the text and bar keep
			// their previous values and no division by zero occurs.
			if (maxCapacity > 0) {
				CTextImageElement nameElement;
				nameElement = renderElement.ChildWithTag<CTextImageElement> ((int)SCStorageCollectionSceneTags.LocalStorageCapacityText, true);
				// Example: 12 items out of 40 shows "12/40" and sets the bar to 30.
				nameElement.SetText (CUtilities.CStringWithFormat ("%d/%d", currentCapacityValue, maxCapacity));

				CProgressElement capacityProgressView;
				capacityProgressView = renderElement.ChildWithTag<CProgressElement> ((int)SCStorageCollectionSceneTags.LocalStorageCapacityProgressBar, true);

				// Update the capacity progress bar based on current value.
				capacityProgressView.SetValue ((currentCapacityValue / (float)maxCapacity) * 100.0f);
			}
		}

		/// <summary>
		/// Loads "ui/particle_burst_anim" onto the burst child, with ParticleBurstDidEnd as its end
		/// callback, and sets AlwaysPlay on the returned animator.
		/// </summary>
		public void ShowParticleBurstAnimation ()
		{
			CRenderElement particlesRenderElement;
			particlesRenderElement = renderElement.ChildWithTag ((int)SCStorageCollectionSceneTags.LocalStorageParticleBurst);
			particlesRenderElement.SetIsVisible (true);

			SCUserInterfaceScene scene;
			scene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
			CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement (particlesRenderElement,
                                                                                         scene.renderScene,
                                                                                         "ui/particle_burst_anim",
                                                                                         string.Empty,
                                                                                         "assets/images/ui_graphics/gameplay_scene", 
                                                                                         false, 
                                                                                         0, 
                                                                                         ParticleBurstDidEnd);
			animator.AlwaysPlay = true;
			// Starts from the original frame, not the current one, so repeated bursts do not
			// drift. Example: 100x60 at (10,20) moves to (60,50).
			CRect newFrame = particlesRenderElement.GetOriginalFrame ();
			newFrame.origin.x += (newFrame.size.width * 0.5f);
			newFrame.origin.y += (newFrame.size.height * 0.5f);
			particlesRenderElement.SetFrame (newFrame, false);
		}

		/// <summary>
		/// Casts the callback argument to CRenderElement and hides it when it is non-null.
		/// </summary>
		public void ParticleBurstDidEnd (object inObj)
		{
			CRenderElement receivingElement;
			receivingElement = (CRenderElement)inObj;

			if (receivingElement != null) {
				receivingElement.SetIsVisible (false);
			}
		}

		/// <summary>
		/// Anchors the badge at the storage image's origin in a 50x40 rect, five z-levels above the
		/// image, then refreshes capacity.
		/// </summary>
		public void PlayDeductionAnimation ()
		{
			CRenderElement instancesElement;
			instancesElement = renderElement.ChildWithTag ((int)SCStorageCollectionSceneTags.LocalStorageImage);

			CRect deductionRect = CGeometry.CRectZero;
			deductionRect.origin = instancesElement.GetFrame ().origin;
			deductionRect.size = CGeometry.CSizeMake (50.0f, 40.0f);
			ShowDeductionAnimation (mEntityId, mDeductionCount, deductionRect, instancesElement.GetZorder () + 5);

			UpdateCapacityValues ();
		}

		/// <summary>
		/// Builds a new render element from the "main_ui/attribute_consumed" schema, sizes and
		/// places it over inRect, and attaches it under this panel. Its EntityView child shows the
		/// entity icon and its AttributeDeductionText child shows "-inRecipeCount".
		/// </summary>
		public void ShowDeductionAnimation (int inRecipeId, int inRecipeCount, CRect inRect, int inZOrder)
		{
			CRenderElement partielElement = new GameObject ().AddComponent<CRenderElement> ();

			SCUserInterfaceScene scene;
			scene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
			SCSchemaManager.Instance.LoadSceneSchemaForElement (partielElement, scene.renderScene, "main_ui/attribute_consumed");
			partielElement.UpdateChildList (null, scene.HandleTouchEndEvent);
			CRenderElement recipeElement;
			recipeElement = partielElement.ChildWithTag ((int)SCStorageCollectionSceneTags.EntityView, false);
			CRect partielFrame = partielElement.GetFrame ();
			CRect recipTouchRect = SCUserInterfaceManager.Instance ().GetUIRect (recipeElement.GetTouchRect ());

			partielElement.SetIsVisible (true);
			partielElement.SetColor (SCDefaults.SC_CLEAR_COLOR);
			partielElement.ClearGraphics ();
			partielElement.SetZOrder (inZOrder);
			partielElement.UpdateSortingLayer ("AnimationElement", true);
			// On iPad the badge x is the rect's left edge; on every other device it is the
			// horizontal centre. Example: a rect at (10,20) sized 50x40 gives x 35 (x 10 on iPad)
			// and y 40.
			if (SCUtilities.IsDeviceIPad ()) {
				partielFrame.origin.x = inRect.origin.x;
			} else if (SCUtilities.IsDeviceIPhone5 () || SCUtilities.IsDeviceIPhone6 () || SCUtilities.IsDeviceIPhone6Plus ()) {
				partielFrame.origin.x = inRect.origin.x + inRect.size.width / 2;
			} else {
				partielFrame.origin.x = inRect.origin.x + inRect.size.width / 2;
			}
			partielFrame.origin.y = inRect.origin.y + inRect.size.height / 2;
			partielElement.SetFrame (partielFrame, false);

			// The element is released right after being added to this panel, so the parent's hold
			// keeps it alive until RecipeFadeAnimationEnded removes it.
			this.renderElement.AddChild (partielElement, false);
			partielElement.Release ();

			recipeElement.ClearGraphics ();
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity ((uint)inRecipeId);

			CRect newFrame = recipeElement.GetFrame ();
			// Shrinks the icon to 60% of its schema size before filling it.
			newFrame.size.width = newFrame.size.width * 0.6f;
			newFrame.size.height = newFrame.size.height * 0.6f;
			recipeElement.SetFrame (newFrame, false);

			// Uses the entity looked up from inRecipeId to draw the icon via FillElement.
			FillElement (gameEntity, recipeElement);

			CTextImageElement inventoryText;
			inventoryText = CRenderElement_Ext.ChildWithTag<CTextImageElement> (partielElement, (int)SCStorageCollectionSceneTags.AttributeDeductionText, false);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (inventoryText, "cat_evnt_deduct");

			inventoryText.SetText ("-" + inRecipeCount.ToString ());
			inventoryText.SetIsNeedToUpdate ();

			// Pulse: scale from 1 to 1.33 over 0.22 s with cubic-in, then 1 to 0.7518797 over 0.23
			// s with quad-out. 0.7518797 is 1/1.33.
			CScaleAnimation animationScale1 = new CScaleAnimation ().Init (22 * 0.01f, CGeometry.CPointMake (1.0f, 1.0f), CGeometry.CPointMake (1.33f, 1.33f));
			animationScale1.SetEase (new CEaseCubicIn ());

			CScaleAnimation animationScale2 = new CScaleAnimation ().Init (23 * 0.01f, CGeometry.CPointMake (1.0f, 1.0f), CGeometry.CPointMake (0.7518797f, 0.7518797f));
			animationScale2.SetEase (new CEaseQuadOut ());

			CAnimationSequence animationSeq = new CAnimationSequence ();
			animationSeq.Init (new List<CAnimation> () {animationScale1, animationScale2});
			recipeElement.AddAnimation (animationSeq);

			// The sequence and both scale steps are released once handed to the icon, as the move
			// and fade are below.
			animationSeq.Release ();
			animationScale1.Release ();
			animationScale2.Release ();
			CMoveAnimation moveAnimation = new CMoveAnimation ();
			// Drifts the badge 120 UI-scaled units in y over 1.6 s after a 0.44 s delay, so it
			// finishes at 2.04 s.
			moveAnimation.Init (1.6f, CGeometry.CPointMake (partielElement.GetFrame ().origin.x, partielElement.GetFrame ().origin.y + SCUtilities.GetUIScaledY (120.0f)));
			moveAnimation.SetDelay (44 * 0.01f);
			moveAnimation.SetEase (new CEaseCubicOut ());
			partielElement.AddAnimation (moveAnimation);
			moveAnimation.Release ();

			CFadeAnimation fadeAnimation = new CFadeAnimation ();
			// Fades to 0 over 0.8 s after a 1.2 s delay, ending at 2.0 s. Its end callback removes
			// the badge.
			fadeAnimation.Init (8 * 0.1f, 0);
			fadeAnimation.SetDelay (120 * 0.01f);
			fadeAnimation.SetEase (new CEaseCubicIn ());
			fadeAnimation.SetHandlerTarget (this);
			fadeAnimation.SetAnimationDidEndSelector (RecipeFadeAnimationEnded);
			partielElement.AddAnimation (fadeAnimation);
			fadeAnimation.Release ();
		}

		/// <summary>
		/// The argument is the finished animation; its receiver, the badge, is detached from its
		/// parent if it is non-null.
		/// </summary>
		public void RecipeFadeAnimationEnded (System.Object inEle)
		{
			CAnimation animation = (CAnimation)inEle;			
			CRenderElement element = animation.GetAnimationReceiver ();

			if (element != null) {
				element.RemoveFromParent ();
			}
		}

		/// <summary>
		/// Recipes are drawn in their completed cook state. Farm items get one image from the
		/// ingredient image folder (index 0) joined with the entity's ingredient image name. Other
		/// types leave the element untouched.
		/// </summary>
		public void FillElement (SCGameEntity inEntity, CRenderElement inElement)
		{
			if (inEntity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeRecipe) {
				inElement.SetColor (SCDefaults.SC_CLEAR_COLOR);			
				SCGameObjectManager.Instance.FillRecipeForElement (inElement, (int)inEntity.GetEntityID (), SCCookStates.eSCCookStateComplete, true);

			} else if (inEntity.GetEntityType () == SCGameEntityTypes.eSCGameEntityTypeFarmItems) {
				string filePath;
				filePath = SCGameEntityManager.Instance.GetImagePath (SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
				string imagePath = filePath + "/" + inEntity.GetIngredientImageName ();
				List<string> fileNames = new List<string> ();
				fileNames.Add (imagePath);
				inElement.SetGraphics (fileNames);
			}
		}

		/// <summary>
		/// Adds up the values of every entry whose key is non-zero. Example: {0:5, 7:3, 9:4} gives
		/// 7. An unmatched storage type leaves the dictionary empty and returns 0.
		/// </summary>
		private uint GetCurrentStorageCapacity ()
		{
			uint capacity = 0;
			Dictionary<uint, uint> availableInventory = new Dictionary<uint, uint> ();
			if (mStorageType == (int)SCStorageBase.SCStorageType.Ingredients) {
				availableInventory = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients ();
			} else if (mStorageType == (int)SCStorageBase.SCStorageType.PreppedIngredients) {
				availableInventory = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredients ();
			} else if (mStorageType == (int)SCStorageBase.SCStorageType.Recipe) {
				availableInventory = SCGameStateManager.Instance.GetCookedRecipes ();
			}

			foreach (KeyValuePair<uint, uint> entry in availableInventory) {
				if (entry.Key != 0) {
					capacity += entry.Value;
				}
			}
			return capacity;
		}
	}
}
