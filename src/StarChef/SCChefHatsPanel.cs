/*
 * Drives a chef hat panel whose main element is a push button: it loads the layout, styles two
 * count labels, shows how many standard and premium hats the user has, and animates the panel in
 * and out. Load must run before the other methods, because every method looks up child elements by
 * tag. Show scales the button vertically. Its start and end callbacks turn the whole panel's
 * visibility on or off, make ShowElements pop the counts and background in or hide them, and tell
 * the parent scene. mChefHats holds the last count set for each hat id, and SetDefaultChefHats
 * creates it.
 */
using System.Collections.Generic;
using UnityEngine;

using Neuron;

namespace StarChef {
/// <summary>
/// ExecuteInEditMode makes Unity run Awake in the editor as well, so renderElement is also set
/// there.
/// </summary>
[RequireComponent (typeof(CRenderElement))]
[ExecuteInEditMode]
public class SCChefHatsPanel : MonoBehaviour {
	/// <summary>
	/// Length of the show animation in seconds. The hide animation in Show uses its own 0.38 s.
	/// </summary>
	public const float					SC_CH_PANEL_SHOW_DURATION		= 0.4f;
	
	/// <summary>
	/// Set by Show as soon as it is called, before any animation finishes, and set to true in
	/// Awake.
	/// </summary>
	protected bool						mVisibilityState;
	/// <summary>
	/// Maps hat id to the last count given to SetChefHats, including ids that have no label.
	/// </summary>
	protected Dictionary<int, int>		mChefHats;
 
    internal CRenderElement renderElement;

	public SCChefHatsPanel () {

	}
	
	public bool GetVisibilityState () {
		return (mVisibilityState);
	}

	void Awake () {
        // The RequireComponent attribute makes Unity add a CRenderElement, so this lookup finds
        // one.
        renderElement = this.GetComponent<CRenderElement>();
		mVisibilityState = true;
	}
	
	public void Load (CRenderScene inScene) {
		// Load background
		SCUserInterfaceScene	inSCScene			= inScene.gameObject.GetComponent<SCUserInterfaceScene>();
		
		// Builds the panel's children from the schema before any tag lookup below, which would
		// otherwise find nothing.
		SCSchemaManager.Instance.LoadSceneSchemaForElement(renderElement, inScene, "main_ui/chef_hat_menu", 
															true);

		// Routes touch-end events on the rebuilt children to the scene's HandleTouchEndEvent
		// handler.
		renderElement.UpdateChildList(null, new CControlElement.TouchHandler(inSCScene.HandleTouchEndEvent));
		renderElement.ClearGraphics();
		renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
		// For each size, get chef hats for each
		CTextImageElement	chefHatStandardCount	= renderElement.ChildWithTag<CTextImageElement>(
															13105, 
															true);
		// Counts start blank and stay so until SetChefHats writes a number.
		chefHatStandardCount.SetText(string.Empty);
		CTextImageElement	chefHatPremiumCount	= renderElement.ChildWithTag<CTextImageElement>(
															13104, 
															true);
		chefHatPremiumCount.SetText(string.Empty);
		CRenderElement		chefHatBackground	= renderElement.ChildWithTag(11106);
		CRenderElement		contentBackground	= renderElement.ChildWithTag(
															11104);
		CPushElement		getChefHatsButton	= renderElement.ChildWithTag<CPushElement>(
															11105, false);

		// Add children to this element
		getChefHatsButton.AddRelatedElement(chefHatStandardCount.renderElement);
		// Registers the two count labels and both backgrounds with the button, so they are
		// attached to it as related elements.
		getChefHatsButton.AddRelatedElement(chefHatPremiumCount.renderElement);
		getChefHatsButton.AddRelatedElement(chefHatBackground);
		getChefHatsButton.AddRelatedElement(contentBackground);

		// The pressed offset is zero sideways and 6/200 of the button height vertically; a
		// 200-unit-tall button shifts 6 units when pressed.
		getChefHatsButton.SetPressedStateOffset(CGeometry.CPointMake(getChefHatsButton.renderElement.GetFrame().size.width * 0.0f, 
																	getChefHatsButton.renderElement.GetFrame().size.height * 6.0f / 200.0f));
		// Anchors at the horizontal middle and y 0, so Show's vertical scaling pivots about the
		// frame's y 0 edge.
		getChefHatsButton.renderElement.SetAnchorPoint(CGeometry.CPointMake(getChefHatsButton.renderElement.GetFrame().size.width / 2.0f, 
																			0.0f));
	}
	
	public void ApplyTextConfig () {
        // Assign text config to each count text element
		CTextImageElement	chefHatStandardCount	= null;
		chefHatStandardCount	= renderElement.ChildWithTag<CTextImageElement>(13105, 
																				true);
		// Each label gets its own named text config, then a bold font.
		SCTextConfigManager.Instance().ApplyConfigToTextElement(chefHatStandardCount, "chf_hat_std");
		chefHatStandardCount.SetUseBoldFont(true);
		CTextImageElement	chefHatPremiumCount		= null;
		chefHatPremiumCount		= renderElement.ChildWithTag<CTextImageElement>(13104, 
																				true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(chefHatPremiumCount, "chf_hat_prm");
		chefHatPremiumCount.SetUseBoldFont(true);
	}
	
	public void Show (	bool	inState, 
						bool	canAnimate) {
		mVisibilityState	= inState;
		
		// Fallback collapsed height ratio, used when there is no parent, no tag-12053 control or
		// no button.
		float			anchorPointScaleAdjustment	= 0.2f;
		
		CPushElement	getChefHatsButton	= renderElement.ChildWithTag<CPushElement>(11105, 
																						false);
		
		if (renderElement.GetParentElement() != null) {
			CControlElement	toggleControl	= renderElement.GetParentElement().ChildWithTag<CControlElement>(
																12053, false);
		
			if (toggleControl != null && getChefHatsButton != null) {
				// Collapses the button to the toggle's height; a 40-unit toggle over a 200-unit
				// button gives 0.2, so the button's y scale goes between 0.2 and 1.
				anchorPointScaleAdjustment	= toggleControl.renderElement.GetFrame().size.height / 
												getChefHatsButton.renderElement.GetFrame().size.height;
			}
		}

		// Create animation
		CScaleAnimation	showAnimation	= (CScaleAnimation)SCUtilities.AnimationWithTag(getChefHatsButton.renderElement.Animations(), 80001);
		
		if (showAnimation != null) {
			// Removes any running show or hide animation (tag 80001) so a new call does not stack
			// on it.
			getChefHatsButton.renderElement.RemoveAnimation(showAnimation);
			showAnimation	= null;
		}
			
		if (inState == true) {
            if (canAnimate == true) {
                getChefHatsButton.renderElement.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
				// Show grows y from the collapsed ratio to 1 over 0.4 s, easing out.
				showAnimation = new CScaleAnimation().Init(SC_CH_PANEL_SHOW_DURATION,
															CGeometry.CPointMake(1.0f, anchorPointScaleAdjustment),
															CGeometry.CPointMake(1.0f, 1.0f));
				showAnimation.SetTag(80001);
				showAnimation.SetEase(new CEaseExpoOut());
				showAnimation.GetEase().Dispose();
				showAnimation.SetAnimationWillStartSelector(ShowAnimationWillStart);
				showAnimation.SetAnimationDidEndSelector(ShowAnimationDidEnd);
				getChefHatsButton.renderElement.AddAnimation(showAnimation);
				showAnimation.Release();
			} else {
				getChefHatsButton.renderElement.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
				// Without animation the callbacks are called directly with null, so the same
				// visibility changes and scene notification still happen.
				ShowAnimationWillStart(null);
				ShowAnimationDidEnd(null);
			}
		} else {
			if (canAnimate == true) {
                getChefHatsButton.renderElement.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
				// Hide shrinks y from 1 to the collapsed ratio over 0.38 s, easing in.
				showAnimation = new CScaleAnimation().Init(0.38f,
															CGeometry.CPointMake(1.0f, 1.0f),
															CGeometry.CPointMake(1.0f, anchorPointScaleAdjustment));
				showAnimation.SetTag(80001);
				showAnimation.SetEase(new CEaseExpoIn());
				showAnimation.SetAnimationWillStartSelector(HideAnimationWillStart);
				showAnimation.SetAnimationDidEndSelector(HideAnimationDidEnd);
				getChefHatsButton.renderElement.AddAnimation(showAnimation);
				showAnimation.Release();
			} else {
				// Without animation the final collapsed scale is set at once.
				getChefHatsButton.renderElement.SetScaleValue(CGeometry.CPointMake(1.0f, 
																					anchorPointScaleAdjustment));
				HideAnimationWillStart(null);
				HideAnimationDidEnd(null);
			}		
		}
	}
	
	public void SetDefaultChefHats () {
		List<SCChefHatsInfo>		chefHatInfos	= SCChefHatsConfigManager.Instance.GetChefHatsInfos();
		
		// Replaces any earlier counts; stored user counts are then applied for each configured hat
		// id.
		mChefHats	= new Dictionary<int, int> ();
		
		foreach (SCChefHatsInfo chefHatsInfo in chefHatInfos) {
			SetChefHats(chefHatsInfo.GetId(), SCUserDetailsManager.Instance.GetChefHats(chefHatsInfo.GetId()));
		}
	}
	
	public void SetChefHats (	int		inId, 
								int		inCount) {
		// Only id 1 (tag 13105) and id 2 (tag 13104) have labels; other ids are only recorded.
		switch (inId) {
			case 1 :
				CTextImageElement	chefHatStandardCount	= renderElement.ChildWithTag<CTextImageElement>(
										13105, true);
				chefHatStandardCount.SetText(CUtilities.CStringWithFormat("%d", inCount));
				break;
			
			case 2 :
				CTextImageElement	chefHatPremiumCount	= renderElement.ChildWithTag<CTextImageElement>(
										13104, true);
				chefHatPremiumCount.SetText(CUtilities.CStringWithFormat("%d", inCount));
				break;
		}
		
		mChefHats[inId]	= inCount;
	}
	
	public int GetChefHats (	int		inId) {
		// Dictionary indexer: an id never passed to SetChefHats throws KeyNotFoundException.
		return (mChefHats[inId]);
	}

	public void ShowAnimationWillStart (object	inObject) {
		// The panel must be visible before the children's pop-in starts.
		renderElement.SetIsVisible(true);
		ShowElements(true);
		
		if (renderElement.GetParentElement() != null) {
			renderElement.GetParentElement().gameObject.GetComponent<SCUserInterfaceScene>().ChefHatsPanelWillShow(inObject);
		}
	}
	
	public void ShowAnimationDidEnd (object	inObject) {
		
	}
	
	public void HideAnimationWillStart (object	inObject) {
		// Children disappear at the start of a hide, before the button shrinks.
		ShowElements(false);
	}
	
	public void HideAnimationDidEnd (object	inObject) {
		// The whole panel is hidden only after the shrink has finished.
		renderElement.SetIsVisible(false);
		
		if (renderElement.GetParentElement() != null) {
			renderElement.GetParentElement().gameObject.GetComponent<SCUserInterfaceScene>().ChefHatsPanelDidHide(inObject);
		}
	}
	
	public void ElementShowAnimationWillStart (object	inObject) {
		// A null argument, as in Show's non-animated path, does nothing.
		if (inObject != null) {
			CRenderElement	element	= ((CAnimation)inObject).GetAnimationReceiver();
	
			element.SetIsVisible(true);
		}
	}
	
	/// <summary>
	/// On true, pops the two count labels and the tag-11106 element in; on false, hides them at
	/// once.
	/// </summary>
	public void ShowElements (bool	inState) {
		CTextImageElement			chefHatStandardCount	= renderElement.ChildWithTag<CTextImageElement>(
																	13105, true);
		CTextImageElement			chefHatPremiumCount		= renderElement.ChildWithTag<CTextImageElement>(
																	13104, true);
		CRenderElement				contentBackground		= renderElement.ChildWithTag(
																	11106);

		CScaleAnimation			showAnimation		= null;

		// Each of the three elements is checked for an earlier pop-in animation (tag 80003) before
		// new ones are added.
		showAnimation	= (CScaleAnimation)SCUtilities.AnimationWithTag(chefHatStandardCount.renderElement.Animations(), 80003);
		
		if (showAnimation != null) {
			renderElement.RemoveAnimation(showAnimation);
			showAnimation	= null;
		}
		
		showAnimation	= (CScaleAnimation)SCUtilities.AnimationWithTag(chefHatPremiumCount.renderElement.Animations(), 80003);
		
		if (showAnimation != null) {
			renderElement.RemoveAnimation(showAnimation);
			showAnimation	= null;
		}
		
		showAnimation	= (CScaleAnimation)SCUtilities.AnimationWithTag(contentBackground.Animations(), 80003);
		
		if (showAnimation != null) {
			renderElement.RemoveAnimation(showAnimation);
			showAnimation	= null;
		}
	
		if (inState == true) {
			// All three pop-ins start together about 0.18 s after the call, each growing from 0.1
			// to full scale over 0.25 s.
			float			delay		= 0.17999999f;


			// Create animation for standard count
			chefHatStandardCount.renderElement.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
			showAnimation	= new CScaleAnimation().Init(0.25f, 
														CGeometry.CPointMake(0.1f, 0.1f), CGeometry.CPointMake(1.0f, 1.0f));
			showAnimation.SetTag(80003);
			showAnimation.SetDelay(delay);
			showAnimation.SetEase(new CEaseCubicOut());
			showAnimation.GetEase().Dispose();
			// Visibility comes back through this callback, so an element hidden by an earlier
			// ShowElements(false) reappears only when its animation's start callback runs.
			showAnimation.SetAnimationWillStartSelector(ElementShowAnimationWillStart);
			chefHatStandardCount.renderElement.AddAnimation(showAnimation);
			showAnimation.Release();
			
			// Create animation for premium count
			chefHatPremiumCount.renderElement.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
			showAnimation	= new CScaleAnimation().Init(0.25f, 
														CGeometry.CPointMake(0.1f, 0.1f), CGeometry.CPointMake(1.0f, 1.0f));
			showAnimation.SetTag(80003);
			showAnimation.SetDelay(delay);
			showAnimation.SetEase(new CEaseCubicOut());
			showAnimation.GetEase().Dispose();
			showAnimation.SetAnimationWillStartSelector(ElementShowAnimationWillStart);
			chefHatPremiumCount.renderElement.AddAnimation(showAnimation);
			showAnimation.Release();

			// Create animation for background			
			contentBackground.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
			showAnimation	= new CScaleAnimation().Init(0.25f, 
														CGeometry.CPointMake(0.1f, 0.1f), CGeometry.CPointMake(1.0f, 1.0f));
			showAnimation.SetTag(80003);
			showAnimation.SetDelay(delay);
			showAnimation.SetEase(new CEaseCubicOut());
			showAnimation.GetEase().Dispose();
			showAnimation.SetAnimationWillStartSelector(ElementShowAnimationWillStart);
			contentBackground.AddAnimation(showAnimation);
			showAnimation.Release();
		} else {
			// No hide animation: the elements vanish at once.
			chefHatStandardCount.renderElement.SetIsVisible(inState);
			chefHatPremiumCount.renderElement.SetIsVisible(inState);
			contentBackground.SetIsVisible(inState);
		}
	}
}
} // End of namespace
