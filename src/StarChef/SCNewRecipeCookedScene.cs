/*
 * Drives the dialog shown after a new recipe is cooked: it shows the recipe's icon and localized
 * name, a looping star glow, three sparkle elements that take turns animating, and either a share
 * button or a plain OK button. Awake wires this component's SetupScene, CloseDialog and
 * show-complete handlers into the sibling SCDialogScene. SetupScene styles the texts, and
 * LoadRecipeCookedDialogFor then fills them for one recipe id. That id is kept in mRecipeToShowId,
 * which the share and close buttons later use to publish a Facebook Open Graph story and to open
 * the recipe menu for the recipe's sub type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
[RequireComponent(typeof(SCDialogScene))]
public class SCNewRecipeCookedScene : MonoBehaviour
{
    /// <summary>
    /// Offset (0 to 2) of the sparkle element that is animating now; the element's tag is 4495 plus
    /// this value.
    /// </summary>
    private uint mSparkleIndex;
    /// <summary>
    /// Recipe entity id set by LoadRecipeCookedDialogFor and read by the share and close handlers;
    /// it stays 0 until that method runs.
    /// </summary>
    private uint mRecipeToShowId;

    internal CRenderElement renderElement = null;
    internal SCDialogScene dialogScene = null;

    #region Initialize
    /// <summary>
    /// Runs once when the component is created, so the dialog scene calls back into this class for
    /// setup, close, background tap and show-complete.
    /// </summary>
    void Awake()
    {
        renderElement = GetComponent<CRenderElement>();
        dialogScene = GetComponent<SCDialogScene>();
        // The show-complete handler is added to the existing ones, while the setup and close
        // delegates replace whatever the dialog scene held.
        dialogScene.m_DialogShowComplete += this.DialogShowComplete;
        dialogScene.m_SetupScene = this.SetupScene;
        dialogScene.m_CloseDialog = this.CloseDialog;

        mSparkleIndex = 0;
        mRecipeToShowId = 0;

        // A tap outside the dialog does not close it through the default path; a background tap is
        // routed to CloseDialog instead.
        dialogScene.CanCloseDialogForOutsideTap = false;
        dialogScene.m_BGTapHandle = this.CloseDialog;
    }
    #endregion

    #region Setup
    /// <summary>
    /// Runs the base dialog setup first, then applies the named text configs to each tagged text
    /// element; texts that depend on the recipe are set later by LoadRecipeCookedDialogFor.
    /// </summary>
    public void SetupScene()
    {
        this.dialogScene.SetupScene();

        CTextImageElement newRecipeCongratsTextElement = renderElement.ChildWithTag<CTextImageElement>(6289);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(newRecipeCongratsTextElement, "new_recipe_scene_congrats");
        CTextImageElement okTextElement = renderElement.ChildWithTag<CTextImageElement>(11991);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(okTextElement, "new_recipe_scene_ok");
        CTextImageElement shareTextElement = renderElement.ChildWithTag<CTextImageElement>(6290);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(shareTextElement, "new_recipe_scene_shr");

        CTextImageElement recipeNameTextElement = renderElement.ChildWithTag<CTextImageElement>(6389);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(recipeNameTextElement, "new_recipe_scene_name");

        CTextImageElement awesomeTextElement = renderElement.ChildWithTag<CTextImageElement>(6292);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(awesomeTextElement, "awesome_hdr");

        // This lookup passes false while the next lines use the result without a null check, so
        // the element must be present.
        CTextImageElement shareCountTextElement = renderElement.ChildWithTag<CTextImageElement>(11978, false);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(shareCountTextElement, "new_recipe_scene_shr_amt");

        // Shows the share reward for the player's current level with a leading plus sign;
        // HandleButtonAction sends the same level-based amount as the reward value.
        shareCountTextElement.SetText(CUtilities.CStringWithFormat("+%d", SCShareConfigManager.Instance.GetRecipeShareGoodies((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()).ToString()));

        // The flare's graphics are cleared here, and the glow animation is attached to the same
        // element in LoadRecipeCookedDialogFor.
        CRenderElement starFlareElement = renderElement.ChildWithTag(4553);
        starFlareElement.ClearGraphics();

        CRenderElement archIconElement = renderElement.ChildWithTag(4390);
        // Of the elements looked up here, only the arch icon is null-checked, so the dialog works
        // without it.
        if (archIconElement != null)
        {
            archIconElement.UseLocalizedTexture(true);
        }
    }

    /// <summary>
    /// Fills the dialog for one recipe: it restarts the sparkles, rebuilds the icon, sets the name,
    /// starts the glow and picks the share or OK layout. SetupScene is expected to have run first.
    /// </summary>
    public void LoadRecipeCookedDialogFor(int inRecipeId)
    {
        // Hides all three sparkle elements (tags 4495, 4496, 4497) so that only the one
        // UpdateSparklePosition animates is visible.
        for (int i = 0; i < 3; ++i)
        {
            renderElement.ChildWithTag((uint)(4495 + i)).SetIsVisible(false);
        }

        // Starts the sparkle cycle. With mSparkleIndex at 0 it hides 4495, moves to 1 and animates
        // 4496. After that, each animation end calls the method again.
        UpdateSparklePosition(null);

        mRecipeToShowId = (uint)inRecipeId;
        
        // Children are removed and the background made clear before filling, so an icon from an
        // earlier recipe does not stay under the new one.
        CRenderElement recipeIconParentElement = renderElement.ChildWithTag(4291);
        recipeIconParentElement.RemoveAllChilds();
        recipeIconParentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
        
        SCGameObjectManager.Instance.FillItemForElement(recipeIconParentElement, SCGameEntityTypes.eSCGameEntityTypeRecipe, (int)mRecipeToShowId, true, true);

        CTextImageElement newRecipeCookedTextElement = renderElement.ChildWithTag<CTextImageElement>(6389);
        newRecipeCookedTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeId).GetEntityName()));

        // Get the animator for star flares animation
        CRenderElement starFlareElement3453 = renderElement.ChildWithTag(4553);
        // The glow is loaded with the looping flag set and no end callback, so it keeps playing
        // while the dialog is open.
        CAnimatorHelper starFlareAnimator = SCSchemaManager.Instance.LoadAnimationForElement(starFlareElement3453, this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
                                                                                            "ui/star_glow_anim",
                                                                                            "",
                                                                                            "assets/images/ui_graphics/level_up",
                                                                                            true,
                                                                                            1,
                                                                                            null);
        starFlareAnimator.AlwaysPlay = true;

        // Now setup sharing doodads and animate sparkles
        CRenderElement currentElement = null;
        // With Facebook disabled, or with no share info for this recipe, every share element is
        // hidden (9977 to 9979, share button 5290, its text 6290, share count 11978). Only the
        // 10991 and 11991 pair stays shown.
        if ((!SCGameStateManager.Instance.IsFacebookEnabled()) ||
            (SCShareConfigManager.Instance.GetShareItemInfo((int)mRecipeToShowId) == null))
        {
            currentElement = renderElement.ChildWithTag(9977);
            currentElement.SetIsVisible(false);

            currentElement = renderElement.ChildWithTag(9978);
            currentElement.SetIsVisible(false);

            currentElement = renderElement.ChildWithTag(9979);
            currentElement.SetIsVisible(false);

            currentElement = renderElement.ChildWithTag(5290);
            currentElement.SetIsVisible(false);

            currentElement = renderElement.ChildWithTag(6290);
            currentElement.SetIsVisible(false);

            currentElement = renderElement.ChildWithTag(11978);
            currentElement.SetIsVisible(false);
        }
        else
        {
            // When sharing is possible, the 10991 control and its 11991 text (styled as the OK
            // label in SetupScene) are hidden, so only the share layout is shown.
            currentElement = renderElement.ChildWithTag(10991);
            currentElement.SetIsVisible(false);

            currentElement = renderElement.ChildWithTag(11991);
            currentElement.SetIsVisible(false);
        }
    }
    #endregion

    #region Callbacks
    /// <summary>
    /// Hides this dialog's render element. Unless the tutorial is about to show its menu scene
    /// tutorial, it opens the recipe menu for the shown recipe's sub type. Callers close the dialog
    /// separately afterwards.
    /// </summary>
    public void HideDialogAndShowMenuCard()
    {
        SCAudioManager.SC_PLAY_SFX("tap");
        renderElement.SetIsVisible(false);
        if (!SCTutorialManager.Instance().GetTutorialHandler().WillShowMenuSceneTutorial())
        {
            SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeRecipe, mRecipeToShowId);
            uint subType = recipeEntity.GetEntitySubType();
            SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            userInterfaceScene.ShowRecipeMenu((SCRecipeSubTypes)subType, mRecipeToShowId);
        }
    }

    /// <summary>
    /// Advances the sparkle cycle. It hides the current sparkle, moves the index on by one
    /// (wrapping at 3), and plays a one-shot sparkle animation on the next element. It passes
    /// itself as the end callback, so the cycle keeps going by itself.
    /// </summary>
    public void UpdateSparklePosition(System.Object inObject)
    {
        // Hide current sparkle
        renderElement.ChildWithTag(4495 + mSparkleIndex).SetIsVisible(false);
        // The index wraps around: 2 becomes (2 + 1) % 3 = 0, so tag 4497 is followed by 4495.
        mSparkleIndex = (mSparkleIndex + 1) % 3;

        // Move to next sparkle shine
        CRenderElement nextShineElement = renderElement.ChildWithTag(4495 + mSparkleIndex);
        // Looping is off and the end callback is this method; that callback is what moves the
        // sparkle to the next element.
        CAnimatorHelper animator2 = SCSchemaManager.Instance.LoadAnimationForElement(nextShineElement, 
                                                                                    this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(),
                                                                                    "ui/sparkle_anim", 
                                                                                    "",
                                                                                    "assets/images/ui_graphics/level_up",
                                                                                    false,
                                                                                    1,
                                                                                    this.UpdateSparklePosition);
        animator2.AlwaysPlay = true;
    }

    /// <summary>
    /// The share button (5290) tries to publish a story and then closes the dialog. Tags 10977 and
    /// 10991 only close it. After the switch, every tag, handled or not, is also passed to the
    /// dialog scene's own handler.
    /// </summary>
    public void HandleButtonAction(int inButtonTag)
    {
        switch (inButtonTag)
        {
            case 5290:
                {
                    SCFBStoryInfo fbInfo = SCShareConfigManager.Instance.GetFBStoryInfo(1);
                    SCShareItemInfo shareItemInfo = SCShareConfigManager.Instance.GetShareItemInfo((int)mRecipeToShowId);
                    SCGameEntity recipeGameEntity = SCGameEntityManager.Instance.GetGameEntity(mRecipeToShowId);
                    // The story is published only when the story info, the share item info and the
                    // recipe entity all exist; otherwise the dialog still closes without
                    // publishing.
                    if ((fbInfo != null) && (shareItemInfo != null) && (recipeGameEntity != null))
                    {
                        string title = fbInfo.GetHeader(CLocalizationManager.Instance().GetLocalizedStringForKey(recipeGameEntity.GetEntityName()));
                        string description = fbInfo.GetDescription(CLocalizationManager.Instance().GetLocalizedStringForKey(recipeGameEntity.GetEntityName()));
                        Dictionary<string, System.Object> objectDict = new Dictionary<string, System.Object>();
                        objectDict.Add(CFacebookHandler.kFBGraphStoryObjectTitle, title);
                        objectDict.Add(CFacebookHandler.kFBGraphStoryObjectType, fbInfo.GetObjectType());
                        objectDict.Add(CFacebookHandler.kFBGraphStoryObjectDescription, description);
                        objectDict.Add(CFacebookHandler.kFBGraphStoryObjectCaption, description);
                        string imagePath = shareItemInfo.GetImagePath();
                        // The local image path is reduced to its file name and put on a fixed
                        // remote share host, so the story points to a hosted copy of the image.
                        imagePath = "http://www.share-host.example/sc/share/" + CUtilities.LastPathComponent(imagePath);
                        objectDict.Add(CFacebookHandler.kFBGraphStoryObjectImagePath, imagePath);

                        objectDict.Add(CFacebookHandler.kFBGraphStoryActionType, fbInfo.GetActionType());
                        objectDict.Add(CFacebookHandler.kFBGraphStoryActionProperty, fbInfo.GetActionProperty());

                        // The reward amount is computed from the player's level, the same way as
                        // the "+N" share count in SetupScene.
                        objectDict.Add(SCFacebookHandler.kSCFBOGShareRewardAmount, SCShareConfigManager.Instance.GetRecipeShareGoodies((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));
                        objectDict.Add(SCFacebookHandler.kSCFBOGShareRewardType, (int)SCFBShareRewardType.eSCFBShareRewardTypeGoodies);
                        objectDict.Add(SCFacebookHandler.kSCFBOGShareItemID, (int)mRecipeToShowId);

                        objectDict.Add(CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink());
                        objectDict.Add(SCFacebookHandler.kSCFBOGShareSource, (int)SCShareSourceTypes.eSCShareSourceTypeIntroducedMenu);
                        objectDict.Add(CFacebookHandler.kFBGraphStoryActionGraphPath, fbInfo.GetActionGraphPath());
                        objectDict.Add(SCFacebookHandler.kSCFBOGShareStoryID, fbInfo.GetID());

                        SCFacebookHandler.Instance.PublishOpenGraphStory(objectDict, null, null, null);
                    }

                    // The share control is deactivated whether or not publishing happened, just
                    // before the dialog is hidden and closed.
                    CControlElement shareControl = renderElement.ChildWithTag<CControlElement>(inButtonTag);
                    shareControl.SetIsActive(false);
                    
                    HideDialogAndShowMenuCard();
                    CloseDialog();
                } break;
            // Both tags take the same close path as sharing, without publishing.
            case 10977:
            case 10991:
                HideDialogAndShowMenuCard();
                CloseDialog();
                break;
            default:
                break;
        }
        
        dialogScene.HandleButtonAction(inButtonTag);
    }

    /// <summary>
    /// Once the show animation completes, the dialog manager is asked to check this dialog scene
    /// for game objects to extract.
    /// </summary>
    public void DialogShowComplete(System.Object inObject)
    {
        SCDialogManager.Instance.CheckToExtractGameObjects(dialogScene);
    }

    /// <summary>
    /// Routed here from the dialog scene's close delegate, from a background tap and from the
    /// button handlers; it hands off to the dialog scene.
    /// </summary>
    public void CloseDialog()
    {
        dialogScene.CloseDialog();
    }
    #endregion
}
}
