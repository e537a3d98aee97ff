/*
 * Runs a dialog where the player edits their restaurant name. Awake routes background taps and
 * close requests to CloseDialog. ShowDialog fills the labels with the current name. When the show
 * animation ends, DialogShowComplete attaches a CUITextField to the name element, or reuses one
 * already there. The field is held in textEdit, which the OK, keyboard and close paths all read.
 * OkButtonTapped stores a non-blank name and saves user state, then updates the board and closes
 * after a short delay. CloseDialog lets the tutorial handler consume the close first; otherwise it
 * closes the keyboard and dialog, then resets and unhooks the field.
 */
using System;
using Neuron;
using UnityEngine;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCChangeRestaurantNameDialog : MonoBehaviour 
    {
        private const uint	kMaxLenghtForName 		=   20;
        
        /// <summary>
        /// Stays null until DialogShowComplete runs. OkButtonTapped and CloseDialog check for null,
        /// so pressing OK before that point saves without changing the name.
        /// </summary>
        private CUITextField	textEdit                =   null;       // Input field for restaurant name

        internal CRenderElement 		renderElement;
        internal SCDialogScene 			dialogScene;

        /// <summary>
        /// Both overrides point at CloseDialog, so a background tap and a normal close go through
        /// the same tutorial check and field cleanup.
        /// </summary>
        private void Awake()
        {
            renderElement           =   GetComponent<CRenderElement>();
            dialogScene             =   GetComponent<SCDialogScene>();
            dialogScene.m_DialogShowComplete += DialogShowComplete;
            dialogScene.CanCloseDialogForOutsideTap = true;
            textEdit                =   null;
            dialogScene.m_BGTapHandle   =   new DialogBGTapHandleOverrride(CloseDialog);
            dialogScene.m_CloseDialog   =   new CloseDialogOverride(CloseDialog);
        }

        /// <summary>
        /// Disables the attached text field component, if any, so it stops working once this dialog
        /// is gone; the reference is cleared either way.
        /// </summary>
        public void OnDestroy()
        {
            if(textEdit != null)
            {
                textEdit.enabled = false;
            }
            textEdit            = null;
        }
        
        /// <summary>
        /// Fills the header, button and name labels from their text config keys. The editable field
        /// does not exist yet; it is added later in DialogShowComplete.
        /// </summary>
        public void ShowDialog()
        {
            //Header name
            CTextImageElement headerTxtElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kChefsName_HeaderText, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(headerTxtElement, "ch_name_sc_header");

            //ok button name
            CTextImageElement okBtnTxtElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kChefsName_DoneButton_Text, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(okBtnTxtElement, "ch_name_sc_ok");

            //Restaurant name
            CTextImageElement nameTxtElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kChefsName_NameField, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(nameTxtElement, "ch_name_sc_name");
            nameTxtElement.SetShouldDisplayAsTexImage(true);
            nameTxtElement.SetText(SCUserDetailsManager.Instance.GetRestaurantNameOfUser());
            nameTxtElement.SetTextAlignment(TextAlignment.Center);

            // The back button is hidden only when all three hold: the device is not an iPad, a
            // tutorial is active, and the rename step is not yet complete. In that case the player
            // cannot leave through that button during the step.
            if(!SCUtilities.IsDeviceIPad() == true && SCTutorialManager.Instance().GetIsTutorialActive() && 
                                                    !SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.CHEFS_NAME_RENAME_TUTORIAL_STEP_ID))
            {
                renderElement.ChildWithTag((uint)SCDefines.Tags.kChefsName_BackButton).SetIsVisible(false);
            }
        }

        /// <summary>
        /// Hooked to m_DialogShowComplete in Awake. GetComponent is tried before AddComponent, so
        /// showing the dialog again reuses the existing field instead of stacking a second one.
        /// </summary>
        public void DialogShowComplete(System.Object inObject)
        {
            CTextImageElement textImageElement =    renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kChefsName_NameField, true);

            if(textImageElement.renderElement.gameObject.GetComponent<CUITextField>() == null)
                textEdit    =   textImageElement.renderElement.gameObject.AddComponent<CUITextField>();
            else
                textEdit    =   textImageElement.renderElement.gameObject.GetComponent<CUITextField>();

            if(textEdit != null)
            {
                textEdit.enabled                 =   true;
                // CloseDialog removes this handler when the dialog actually closes.
                textEdit.onDoneWithKeyboard      +=  onDoneWithKeyboard;
                textEdit.SetRestaurantName(SCUserDetailsManager.Instance.GetRestaurantNameOfUser());
                SCTextDetails nameTextDetails = SCTextConfigManager.Instance().GetTextDetails("ch_name_sc_name");
                // The configured font colour is stored in a rect. origin.x, origin.y, width and
                // height become red, green, blue and alpha; for example origin (255, 128) and size
                // (0, 255) give Color32(255, 128, 0, 255).
                textEdit.setTextStyle(nameTextDetails.mFontName, (int)nameTextDetails.mFontSize, new Color32((byte)nameTextDetails.mFontColor.origin.x, (byte)nameTextDetails.mFontColor.origin.y, (byte)nameTextDetails.mFontColor.size.width, (byte)nameTextDetails.mFontColor.size.height));
            }
        }

        /// <summary>
        /// Done plays a tap sound and runs OkButtonTapped. Back runs CloseDialog. The name field
        /// tag and any other tag do nothing.
        /// </summary>
        public void HandleButtonTapped(uint inButtonTag)
        {
            switch (inButtonTag)
            {
                case (uint)SCDefines.Tags.kChefsName_DoneButton:
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        OkButtonTapped();
                    }
                    break;
                case (uint)SCDefines.Tags.kChefsName_BackButton:
                    {
                        CloseDialog();
                    }
                    break;
                case (uint)SCDefines.Tags.kChefsName_NameField:
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// OkButtonTapped passes false here so the Done button cannot be pressed again during the
        /// delay before the dialog closes.
        /// </summary>
        public void EnableDoneButton(bool inState)
        {
            CControlElement controlElement      = renderElement.ChildWithTag<CControlElement>((uint)SCDefines.Tags.kChefsName_DoneButton, true);
            controlElement.SetIsActive(inState);
        }

        public void OkButtonTapped()
        {
            // The tutorial handler sees the Done tap first. If it returns true, it has consumed
            // the tap, and nothing is saved or closed here.
            if (!SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint)SCDefines.Tags.kChefsName_DoneButton))
            {
                if (textEdit != null)
                {
                    string restaurantNameText       = textEdit.GetRestaurantName();
                    // A name that is empty or only whitespace, such as "   ", is not stored, but
                    // state is still saved and the dialog still closes. A name that passes is
                    // stored untrimmed, so " Bistro " keeps its spaces.
                    if (restaurantNameText.Trim().Length > 0)
                    {
                        // Set the user restaurant name.
                        SCUserDetailsManager.Instance.SetRestaurantNameOfUser(restaurantNameText);
                    }
                }
                SCUserStateManager.Instance.SaveUserStateForPlayer(true, true);
                // After 0.1 seconds, RestaurentNameInBoard refreshes the board and closes the
                // dialog.
                CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(RestaurentNameInBoard), this, 0.1f);
                EnableDoneButton(false);
            }
        }

        /// <summary>
        /// CloseDialog asks the tutorial handler again, this time with the back-button tag, so a
        /// tutorial can still keep the dialog open after OK.
        /// </summary>
        private void RestaurentNameInBoard()
        {
            SCGameObjectManager.Instance.ShowRestaurentNameInBoard(false);
            CloseDialog();
        }

        /// <summary>
        /// Copies the text typed when the keyboard finishes onto the display element, so the label
        /// shows the edited name.
        /// </summary>
        private void onDoneWithKeyboard(string resturaName)
        {
            CTextImageElement nameElement       = renderElement.ChildWithTag<CTextImageElement>((uint)SCDefines.Tags.kChefsName_NameField, true);

            if (nameElement.Equals(resturaName))
                return;

            nameElement.SetText(resturaName);
        }

        /// <summary>
        /// Makes room for the keyboard by growing the dialog 100 units on iPad or 60 elsewhere,
        /// then animating it upward by the same amount over 0.6 s. For example, on a phone a frame
        /// of height 400 at y 200 becomes height 460 and moves to y 140. TextFieldDidEndEditing
        /// undoes exactly these amounts, so the two must change together.
        /// </summary>
        private bool TextFieldShouldBeginEditing(System.Object inElement)
        {
            CRect rFrame                    = renderElement.GetFrame();
            CPoint newFramePosition         = CGeometry.CPointMake(rFrame.origin.x, rFrame.origin.y);
            if (SCUtilities.IsDeviceIPad() == true)
            {
                rFrame.size.height          += 100;
                newFramePosition.y          -= 100;
            }
            else
            {
                rFrame.size.height          += 60;
                newFramePosition.y          -= 60;
            }

            // The larger size is applied at once; only the position change is animated.
            renderElement.SetFrame(rFrame, false);
            
            CMoveAnimation rMoveAnimation   = new CMoveAnimation();
            rMoveAnimation.Init(0.6f, newFramePosition);
            rMoveAnimation.SetEase(new CEaseCubicOut());
            renderElement.AddAnimation(rMoveAnimation);

            // If the dialog has a background child, its height follows the new frame height; its
            // width and origin are kept.
            CControlElement bgElement       = renderElement.ChildWithTag<CControlElement>((uint)SCDefines.Tags.kSCDialog_BG,false);
            if(bgElement != null)
            {
                CRect bgRect                = bgElement.renderElement.GetFrame();
                bgRect.size.height          = rFrame.size.height;
                bgElement.renderElement.SetFrame(bgRect, false);
            }

            return true;
        }

        public void TextFieldDidBeginEditing(System.Object inElement)
        {

        }

        /// <summary>
        /// Reverses TextFieldShouldBeginEditing: the height shrinks by 100 or 60 and the dialog
        /// animates back down by the same amount. This runs only while the dialog is visible.
        /// </summary>
        public void TextFieldDidEndEditing(System.Object inElement)
        {
            if(renderElement.IsVisible())
            {
                CRect rFrame                    = renderElement.GetFrame();
                CPoint newFramePosition         = CGeometry.CPointMake(rFrame.origin.x, rFrame.origin.y);
                if (SCUtilities.IsDeviceIPad() == true)
                {
                    rFrame.size.height          -= 100;
                    newFramePosition.y          += 100;
                }
                else
                {
                    rFrame.size.height          -= 60;
                    newFramePosition.y          += 60;
                }
            
                renderElement.SetFrame(rFrame, false);
            
                CMoveAnimation rMoveAnimation   = new CMoveAnimation();
                rMoveAnimation.Init(0.6f, newFramePosition);
                rMoveAnimation.SetEase(new CEaseCubicOut());
                renderElement.AddAnimation(rMoveAnimation);

                CControlElement bgElement       = renderElement.ChildWithTag<CControlElement>((uint)SCDefines.Tags.kSCDialog_BG,false);
                if(bgElement != null && renderElement.GetSubElements().Count > 0)
                {
                    CRect bgRect                = bgElement.renderElement.GetFrame();
                    bgRect.size.height          = rFrame.size.height;
                    bgElement.renderElement.SetFrame(bgRect, false);
                }
            }
        }

        /// <summary>
        /// Accepts every edit; no length or character filter is applied at this point.
        /// </summary>
        private bool TextFieldShouldChangeCharactersInRange(System.Object inElement, int length, string inString)
        {
            bool shouldChangeCharacter      =   true;

            return shouldChangeCharacter;
        }

        private bool TextFieldShouldReturn(System.Object inElement)
        {
            bool shouldReturn    =   true;

            return shouldReturn;
        }

        private bool TextFieldShouldClear(System.Object inElement)
        {
            // Prevent the text from clearing as soon as the user taps on the text field.
            return false;
        }

        public void TextFieldDidChange(System.Object inElement)
        {
        }

        /// <summary>
        /// Returns the same result as IsSpecialCharacter for the given character.
        /// </summary>
        private bool CheckCharacter(char c)
        {
            return IsSpecialCharacter(c);
        }

        /// <summary>
        /// Checks whether the character is in the fixed punctuation set. For example, '#' gives
        /// true, while 'a', a space and an apostrophe give false.
        /// </summary>
        private bool IsSpecialCharacter(char inCharacter)
        {
            bool characterIsSpecial         =   false;

            // String containing all the characters considered to be 'Special'.
            string specialCharactersString  =   "!@#$%^&*()+-_=[]{};:,.<>/?|~`\"\\";

            if (specialCharactersString.Contains(inCharacter.ToString()))
            {
                characterIsSpecial          =   true;
            }

            return characterIsSpecial;
        }

        /// <summary>
        /// Returns true at the first character found in the same punctuation set. An empty string
        /// gives false, "Joe's" gives false, and "Joe &amp; Co" gives true at '&amp;'.
        /// </summary>
        private bool ContainAllowedSpecialCharacters(string str)
        {
            bool stringContainsSpecialCharacters    =   false;

            // String containing all the characters considered to be 'Special'.
            string specialCharactersString  =   "!@#$%^&*()+-_=[]{};:,.<>/?|~`\"\\";
            
            for(int i = 0;i < str.Length;i++)
            {
                if (specialCharactersString.Contains(str[i].ToString()))
                {
                    stringContainsSpecialCharacters     =   true;
                    break;
                }
            }

            return stringContainsSpecialCharacters;
        }

        /// <summary>
        /// The tutorial handler is asked with the back-button tag on every close path, including OK
        /// and background taps. If it consumes the close, the dialog stays open and the field is
        /// left as it is.
        /// </summary>
        public void CloseDialog()
        {
            bool isTutorialRelated          =   SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback((uint)SCDefines.Tags.kChefsName_BackButton);

            if(!isTutorialRelated)
            {
                if(textEdit != null)
                {
                    // The keyboard is closed before the dialog closes.
                    textEdit.closeKeyBoard();
                }
                
                dialogScene.CloseDialog();
            }

            // Runs only when the dialog actually closes, so the field is emptied and unhooked
            // after the close.
            if(!isTutorialRelated && textEdit != null)
            {
                // Because the field is cleared here, the next DialogShowComplete refills it from
                // the user's stored name.
                textEdit.SetRestaurantName(string.Empty);
                textEdit.onDoneWithKeyboard  -=  onDoneWithKeyboard;
            }
        }
    }
}
