/*
 * Shows a one-line localized message as an overlay. The message is moved next to a top element's
 * frame, and an invisible full-size control is added as a child over the dialog. The background is
 * set to translucent black, and when asked, the dialog's close is scheduled after a delay in
 * seconds.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
[RequireComponent(typeof(SCDialogScene))]
public class SCOverlayMessage : MonoBehaviour
{
	internal Neuron.CRenderElement renderElement = null;
    internal SCDialogScene dialogScene = null;

    #region Initializing
    void Awake()
    {
        renderElement = GetComponent<Neuron.CRenderElement>();
        dialogScene = GetComponent<SCDialogScene>();
    }
    #endregion

    #region Setup

    /// <summary>
    /// inMessage is a localization key, not display text; autoHideDeley only matters when
    /// shouldAutoHide is true.
    /// </summary>
    public void InitWithOverlayMessage(string inMessage, bool shouldAutoHide = false, float autoHideDeley = 3.0f)
    {
        Neuron.CTextImageElement overlayMessageTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(6739);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(overlayMessageTextElement, "overlay_msg");
        overlayMessageTextElement.SetNumberOfLines(1);
        overlayMessageTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(inMessage));

        // Move the message to just above the Kitchen UI
        Neuron.CRenderElement topChild1 = this.renderElement.ChildWithTag(4740);
        Neuron.CRenderElement centerChild = this.renderElement.ChildWithTag(4739);
        topChild1.SetIsVisible(false);
        centerChild.SetIsVisible(false);

        Neuron.CRect topChild1Frame = topChild1.GetFrame();
        Neuron.CRect centerFrame = overlayMessageTextElement.renderElement.GetFrame();

        centerFrame.origin.x = topChild1Frame.origin.x;
        // The message's bottom edge is placed at the vertical middle of the top element: with the
        // top element at y 100 and height 60, and a message 20 high, y = 100 + 30 - 20 = 110.
        centerFrame.origin.y = topChild1Frame.origin.y + (topChild1Frame.size.height / 2.0f) - centerFrame.size.height;
        centerFrame.size.width = topChild1Frame.size.width;
        overlayMessageTextElement.renderElement.SetFrame(centerFrame, false);

        // Add a placeholder invisible background to Dismiss the dialoge when clicked anywhere
        Neuron.CControlElement invisibleControl = new GameObject().AddComponent<Neuron.CControlElement>();
        invisibleControl.renderElement.SetFrame(this.renderElement.GetFrame(), false);
        invisibleControl.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
        invisibleControl.renderElement.SetTag(5739);
        invisibleControl.renderElement.SetZOrder(1.0f);
        invisibleControl.SetIsActive(false);

        // Set the delay to auto close the popup
        if (shouldAutoHide == true)
        {
            // The close is scheduled on this render element, so it fires after the delay even if
            // nothing is tapped.
            this.renderElement.PerformSelectorAfterDelay(this.dialogScene.CloseDialog, autoHideDeley);
        }
        

        this.renderElement.AddChild(invisibleControl.renderElement, false);
        // Release is called only after AddChild, once the parent holds the control's render
        // element.
        invisibleControl.renderElement.Release();
        dialogScene.SetBGColor(SCDefaults.SC_TRANS_BLACK_COLOR);
    }
    #endregion
}
}
