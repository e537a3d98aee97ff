/*
 * Drives the settings dialog. Awake caches the render element and the dialog scene, then hands
 * SetupScene to the dialog scene as its setup delegate. SetupScene styles the labelled children,
 * which it finds by numeric tag, and sets their fixed texts. UpdateButtonStatus writes the texts
 * that depend on state, the on/off control states and the horizontal layout of the bottom buttons,
 * using the device profile, the game-services login and the Facebook flag. HandleButtonAction
 * handles every tap: it plays a tap sound, switches on the tag, changes a setting or opens another
 * screen, sends analytics events, and calls UpdateButtonStatus again after each toggle.
 */
#region Using Directives

using System.Collections.Generic;
using UnityEngine;
using Neuron;
using EventNames = StarChef.SCEventNames;

#endregion

namespace StarChef
{
[RequireComponent(typeof(SCDialogScene))]
public class SCSettingsScene : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Root element of the dialog; every child lookup by tag in this class goes through it.
    /// </summary>
    internal       CRenderElement renderElement;
    /// <summary>
    /// Dialog host, guaranteed by the RequireComponent attribute; used for the setup delegate,
    /// closing on an outside tap, and CloseDialog.
    /// </summary>
    internal       SCDialogScene  dialogScene;

    #endregion

    #region Methods

    public SCSettingsScene()
    {
    }

    /// <summary>
    /// Called when the script is first loaded, even if it is loaded at runtime.  Do not do
    /// expensive operations here, instead put them in Start.
    /// </summary>
    void Awake()
    {
        // Cached once here; SetupScene, UpdateButtonStatus and SetLanguageIcon all read these
        // fields without null checks.
        renderElement = GetComponent<CRenderElement>();
        dialogScene = GetComponent<SCDialogScene>();
        // Stores SetupScene as the dialog scene's m_SetupScene delegate and lets the dialog close
        // when the user taps outside it.
        dialogScene.m_SetupScene = SetupScene;
        dialogScene.CanCloseDialogForOutsideTap = true;
    }

    /// <summary>
    /// Styles the labels and sets their fixed texts only; on/off states and texts that depend on
    /// state are written by UpdateButtonStatus, so both must run before the dialog is fully filled.
    /// </summary>
    public void SetupScene()
    {
        // The dialog scene's own setup runs first, then this element is made visible before its
        // children are styled.
        dialogScene.SetupScene();

        renderElement.SetIsVisible(true);
        renderElement.SetColor(CGeometry.CRectMake(0, 0, 0, 0));

        CControlElement musicOnOffControl = renderElement.ChildWithTag<CControlElement>(5907);
        CControlElement fxOnOffControl = renderElement.ChildWithTag<CControlElement>(5908);
        // Half the gap between the right edges of controls 5907 and 5908; with 5907 at x=300,
        // width 100 and 5908 at x=450, width 100 this is (550 - 300 - 100) / 2 = 75.
        float padding = (((fxOnOffControl.renderElement.GetOriginalFrame().origin.x + fxOnOffControl.renderElement.GetOriginalFrame().size.width)
                         - musicOnOffControl.renderElement.GetOriginalFrame().origin.x) - musicOnOffControl.renderElement.GetOriginalFrame().size.width) / 2f;
        // With Facebook enabled the padding collapses to zero.
        if (SCGameStateManager.Instance.IsFacebookEnabled() == true)
        {
            padding = 0f;
        }

        //Setup Text
        CTextImageElement textLabel = null;
        // settings
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6900);
        // The header only gets its style here; its SETTINGS text is written in UpdateButtonStatus.
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_header");

        textLabel = renderElement.ChildWithTag<CTextImageElement>(6909);
        // Label 6909 is the status line that UpdateButtonStatus shows or hides by login state;
        // that method also reapplies this config and text on every refresh.
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_gc_status");
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LOGIN_TO_PS"));

        // about
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6906);
        // The about, more games and like-us labels share the settings_scene_info config.
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_info");
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ABOUT"));
        // more games
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6907);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_info");
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("MORE_GAMES"));
        // like us
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6908);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_info");
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_LKE_TXT_1"));

        textLabel = renderElement.ChildWithTag<CTextImageElement>(6905);
        // Label 6905 gets only its long-button style here; its rename text is written in
        // UpdateButtonStatus.
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_long_button");

        // music
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6901);
        // The music, sound, 13510 and notification labels are styled without text here, because
        // their text depends on current settings or login and is written by UpdateButtonStatus.
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_state");
        // sound
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6902);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_state");
        // facebook
        textLabel = renderElement.ChildWithTag<CTextImageElement>(13510);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_state");

        // notifications
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6903);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_state");
        textLabel = renderElement.ChildWithTag<CTextImageElement>(11375);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_notif");

        // language
        textLabel = renderElement.ChildWithTag<CTextImageElement>(11333);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_state");
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LANGUAGE"));

        // Loads the language images into button 10333 after all labels are styled.
        SetLanguageIcon();
    }

    /// <summary>
    /// Rewrites every label and on/off control that depends on state, then lays out the bottom row.
    /// Every position comes from GetOriginalFrame, not the current frame, so repeated calls after
    /// each toggle, login or language change give the same layout instead of shifting buttons
    /// further each time.
    /// </summary>
    public void UpdateButtonStatus()
    {
        CTextImageElement textLabel = null;
        COnOffControl onOff = null;
        // music
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6901);
        onOff = renderElement.ChildWithTag<COnOffControl>(5901);
        // Music and sound follow one pattern: the profile flag picks both the ON/OFF text and the
        // control state, so the label and the switch match after a refresh.
        if (SCDeviceProfileManager.Instance.GetCanPlayMusic() == true)
        {
            textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ON"));
            onOff.SetState(true);
        }
        else
        {
            textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFF"));
            onOff.SetState(false);
        }

        // sound
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6902);
        onOff = renderElement.ChildWithTag<COnOffControl>(5902);
        if (SCDeviceProfileManager.Instance.GetCanPlaySound() == true)
        {
            textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ON"));
            onOff.SetState(true);
        }
        else
        {
            textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OFF"));
            onOff.SetState(false);
        }

        // facebook
        textLabel = renderElement.ChildWithTag<CTextImageElement>(13510);
        CTextImageElement fbStatusTextLabel = renderElement.ChildWithTag<CTextImageElement>(6909);
        if (SCGameCenterManager.Instance.Authenticated == true)
        {
            textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LOGOUT_OF_FB"));
            fbStatusTextLabel.renderElement.SetIsVisible(false);
        }
        else
        {
            textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LOGIN_TO_FB"));

            fbStatusTextLabel.renderElement.SetIsVisible(true);
        }

        // notifications
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6903);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ITUNES"));

        // change rest name
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6905);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CHANGE_RESTAURANT_NAME"));

        // gc status
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6909);
        // The status line is restyled and its text reset on every refresh, not only in SetupScene.
        SCTextConfigManager.Instance().ApplyConfigToTextElement(textLabel, "settings_scene_gc_status");
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LOGIN_TO_PS"));

        // about
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6906);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ABOUT"));
        // more games
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6907);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("MORE_GAMES"));
        // like us
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6908);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_LKE_TXT_1"));

        // language
        textLabel = renderElement.ChildWithTag<CTextImageElement>(11333);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("LANGUAGE"));

        // settings
        textLabel = renderElement.ChildWithTag<CTextImageElement>(6900);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SETTINGS"));

        // notification
        textLabel = renderElement.ChildWithTag<CTextImageElement>(11375);
        textLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SETNG_NOTIF"));

        // Each button group is a container, a control and a text found by related tags; the layout
        // code below moves or hides all three together so they stay aligned.
        CRenderElement aboutButton = renderElement.ChildWithTag(4906);
        CControlElement aboutControl = renderElement.ChildWithTag<CControlElement>(5906);
        CTextImageElement aboutText = renderElement.ChildWithTag<CTextImageElement>(6906);

        CRenderElement moreGamesButton = renderElement.ChildWithTag(4907);
        CControlElement moreGamesControl = renderElement.ChildWithTag<CControlElement>(5907);
        CTextImageElement moreGamesText = renderElement.ChildWithTag<CTextImageElement>(6907);

        CRenderElement likeUsButton = renderElement.ChildWithTag(4908);
        CControlElement likeUsControl = renderElement.ChildWithTag<CControlElement>(5908);
        CTextImageElement likeUsText = renderElement.ChildWithTag<CTextImageElement>(6908);

        CRenderElement musicButton = renderElement.ChildWithTag(5903);
        CTextImageElement musicText = renderElement.ChildWithTag<CTextImageElement>(6903);

        CRenderElement sfxButton = renderElement.ChildWithTag(5902);
        CTextImageElement sfxText = renderElement.ChildWithTag<CTextImageElement>(6902);

        CRenderElement soundButton = renderElement.ChildWithTag(10333);
        CRenderElement facebookButton = renderElement.ChildWithTag(12510);
        CTextImageElement fbText = renderElement.ChildWithTag<CTextImageElement>(13510);

        float minusActionButtonX = sfxButton.GetOriginalFrame().origin.x;
        float soundX = soundButton.GetOriginalFrame().origin.x;
        float sfxTextX = sfxText.renderElement.GetOriginalFrame().origin.x;
        float fbPadding = facebookButton.GetOriginalFrame().origin.x;
        float fbTextX = fbText.renderElement.GetOriginalFrame().origin.x;

        // Tag 5903 and its text 6903 are hidden on every refresh, even though the 6903 text was
        // set above.
        musicButton.SetIsVisible(false);
        musicText.renderElement.SetIsVisible(false);


        // The sfx button and its text move right by one eighth of the distance from the sfx button
        // to button 10333, both from original frames. Example: sfx at x=100 and 10333 at x=500
        // give 50, so the button lands at 150 and its text shifts by the same 50.
        float tempPadding = (soundX - minusActionButtonX) / 8;

        var bottomFrame = sfxButton.GetOriginalFrame();
        bottomFrame.origin.x = minusActionButtonX + tempPadding;
        sfxButton.SetFrame(bottomFrame, false);

        bottomFrame = sfxText.renderElement.GetOriginalFrame();
        bottomFrame.origin.x = sfxTextX + tempPadding;
        sfxText.renderElement.SetFrame(bottomFrame, false);

        sfxButton.SetIsVisible(true);
        sfxText.renderElement.SetIsVisible(true);

        // Button 12510 and its text move right by one third of the distance from it to button
        // 10333; with 12510 at x=200 and 10333 at x=500 the shift is 100, placing it at 300.
        float paddingFacebook = (soundX - fbPadding) / 3;

        bottomFrame = facebookButton.GetOriginalFrame();
        bottomFrame.origin.x = fbPadding + paddingFacebook;
        facebookButton.SetFrame(bottomFrame, false);

        bottomFrame = fbText.renderElement.GetOriginalFrame();
        bottomFrame.origin.x = fbTextX + paddingFacebook;
        fbText.renderElement.SetFrame(bottomFrame, false);

        // With Facebook enabled, the about and more-games groups go back to their original frames,
        // each element is flagged dirty, and the like-us group is shown.
        if (SCGameStateManager.Instance.IsFacebookEnabled())
        {
            aboutButton.SetFrame(aboutButton.GetOriginalFrame(), false);
            aboutControl.renderElement.SetFrame(aboutControl.renderElement.GetOriginalFrame(), false);
            aboutText.renderElement.SetFrame(aboutText.renderElement.GetOriginalFrame(), false);

            moreGamesButton.SetFrame(moreGamesButton.GetOriginalFrame(), false);
            moreGamesControl.renderElement.SetFrame(moreGamesControl.renderElement.GetOriginalFrame(), false);
            moreGamesText.renderElement.SetFrame(moreGamesText.renderElement.GetOriginalFrame(), false);

            aboutButton.SetIsDirty(true);
            aboutControl.renderElement.SetIsDirty(true);
            aboutText.renderElement.SetIsDirty(true);

            moreGamesButton.SetIsDirty(true);
            moreGamesControl.renderElement.SetIsDirty(true);
            moreGamesText.renderElement.SetIsDirty(true);

            likeUsButton.SetIsVisible(true);
            likeUsControl.renderElement.SetIsVisible(true);
            likeUsText.renderElement.SetIsVisible(true);
        }
        else
        {
            // Without Facebook, the like-us group is hidden and about and more-games slide right
            // by half the space between the more-games right edge and the like-us right edge.
            // Example: more-games at x=300, width 100 and like-us at x=450, width 100 give (550 -
            // 300 - 100) / 2 = 75.
            float rightMostX = likeUsControl.renderElement.GetOriginalFrame().origin.x + likeUsControl.renderElement.GetOriginalFrame().size.width;
            float leftMostX = moreGamesControl.renderElement.GetOriginalFrame().origin.x;
            float padding2 = ((rightMostX - leftMostX) - moreGamesControl.renderElement.GetOriginalFrame().size.width) / 2f;

            //move about button
            bottomFrame = aboutButton.GetOriginalFrame();
            bottomFrame.origin.x += padding2;
            aboutButton.SetFrame(bottomFrame, false);

            bottomFrame = aboutControl.renderElement.GetOriginalFrame();
            bottomFrame.origin.x += padding2;
            aboutControl.renderElement.SetFrame(bottomFrame, false);

            bottomFrame = aboutText.renderElement.GetOriginalFrame();
            bottomFrame.origin.x += padding2;
            aboutText.setUsesMFrame(true);
            aboutText.renderElement.SetFrame(bottomFrame, false);
            aboutText.renderElement.Frame = bottomFrame;

            //move more games button
            bottomFrame = moreGamesButton.GetOriginalFrame();
            bottomFrame.origin.x += padding2;
            moreGamesButton.SetFrame(bottomFrame, false);

            bottomFrame = moreGamesControl.renderElement.GetOriginalFrame();
            bottomFrame.origin.x += padding2;
            moreGamesControl.renderElement.SetFrame(bottomFrame, false);

            bottomFrame = moreGamesText.renderElement.GetOriginalFrame();
            bottomFrame.origin.x += padding2;
            moreGamesText.setUsesMFrame(true);
            moreGamesText.renderElement.SetFrame(bottomFrame, false);

            //set it dirty
            aboutButton.SetIsDirty(true);
            aboutControl.renderElement.SetIsDirty(true);
            aboutText.renderElement.SetIsDirty(true);

            moreGamesButton.SetIsDirty(true);
            moreGamesControl.renderElement.SetIsDirty(true);
            moreGamesText.renderElement.SetIsDirty(true);

            likeUsButton.SetIsVisible(false);
            likeUsControl.renderElement.SetIsVisible(false);
            likeUsText.renderElement.SetIsVisible(false);
        }
    }

    /// <summary>
    /// Handles every tap on this dialog, keyed by the tapped element's tag. The tap sound plays
    /// before the switch, so it also plays for tags with no case, which otherwise do nothing.
    /// </summary>
    public void HandleButtonAction(int inButtonTag)
    {
        SCAudioManager.SC_PLAY_SFX("tap");
        switch (inButtonTag)
        {
        case 5900: // close
            dialogScene.CloseDialog();
            break;

        case 5901: // music on/off
            // Flips the stored music flag first, then reads it back. The new value picks the
            // payload, (0, 1) when music is now off and (1, 0) when on, and decides whether music
            // stops or the main-street track starts.
            SCDeviceProfileManager.Instance.SetCanPlayMusic(!SCDeviceProfileManager.Instance.GetCanPlayMusic());
            string payload = string.Empty;
            if (!SCDeviceProfileManager.Instance.GetCanPlayMusic())
            {
                payload = CUtilities.CStringWithFormat(EventNames.SETTING_SOUND_PAYLOAD, 0, 1);
                SCEventManager.Instance.SendEvent(EventNames.SETTING_MUSIC, payload);

                SCAudioManager.SC_STOP_MUSIC();
            }
            else
            {
                payload = CUtilities.CStringWithFormat(EventNames.SETTING_SOUND_PAYLOAD, 1, 0);
                SCEventManager.Instance.SendEvent(EventNames.SETTING_MUSIC, payload);

                SCAudioManager.SC_PLAY_MUSIC("main-street");
            }
            // Refresh so the ON/OFF text and the switch match the flipped flag.
            UpdateButtonStatus();
            break;

        case 5902: // sound effects on/off
            string soundPayload = string.Empty;
            // Muting is decided from the old flag before it is flipped, so a profile that could
            // play sound is muted and then set to false. The payload below is built from the new
            // value, with the same (1, 0)/(0, 1) scheme as music.
            if (SCDeviceProfileManager.Instance.GetCanPlaySound() == true)
            {
                SCAudioManager.MuteAllSounds();
            }
            else
            {
                SCAudioManager.UnMuteAllSounds();
            }
            SCDeviceProfileManager.Instance.SetCanPlaySound(!SCDeviceProfileManager.Instance.GetCanPlaySound());
            UpdateButtonStatus();

            if (SCDeviceProfileManager.Instance.GetCanPlaySound()) {
                soundPayload = CUtilities.CStringWithFormat(EventNames.SETTING_SOUND_PAYLOAD, 1, 0);
            } else {
                soundPayload = CUtilities.CStringWithFormat(EventNames.SETTING_SOUND_PAYLOAD, 0, 1);
            }
            
            SCEventManager.Instance.SendEvent(EventNames.SETTING_SFX, soundPayload);
            break;

        case 12510: // games service login
            // When signed in, this signs out of Play Games, clears the stored game-center id and
            // refreshes at once. Otherwise authentication runs asynchronously, and the labels
            // refresh only inside the callback on success; a failed attempt leaves them unchanged.
            if (SCGameCenterManager.Instance.Authenticated == true)
            {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
                SCGameCenterManager.Instance.SetGameCenterID(string.Empty);
                UpdateButtonStatus();
            }
            else
            {
                SCGameCenterManager.Instance.Authenticate(delegate(bool success)
                {
                    if (success)
                    {
                        DebugLog.Log("Logged GPGS");
                        UpdateButtonStatus();
                    }
                });
            }
            break;

        case 5903: // notification
            // The four-value SETTING_OTHER payload puts a 1 in one slot per button: the first slot
            // for this one, the second for more games, the third for about.
            string payloadTop = CUtilities.CStringWithFormat(EventNames.SETTING_OTHER_PAYLOAD, 1, 0, 0, 0);
            SCEventManager.Instance.SendEvent(EventNames.SETTING_OTHER, payloadTop);
            CRect containingRect = renderElement.ChildWithTag(inButtonTag).GetTouchRect();
            containingRect.origin.x += containingRect.size.width / 2;
            containingRect.origin.y += containingRect.size.height;
            containingRect.size = new CSize(250, 200);
            break;

        case 5907: // more games
            string payloadGames = payloadGames = CUtilities.CStringWithFormat(EventNames.SETTING_OTHER_PAYLOAD, 0, 1, 0, 0);
            SCEventManager.Instance.SendEvent(EventNames.SETTING_OTHER, payloadGames);
            // The event is sent before the external more-games URL opens.
            SCUtilities.OpenURL(SCDefaults.SC_MORE_GAMES);
            break;

        case 5906: // about
            string payloadAbout = payloadAbout = CUtilities.CStringWithFormat(EventNames.SETTING_OTHER_PAYLOAD, 0, 0, 1, 0);
            SCEventManager.Instance.SendEvent(EventNames.SETTING_OTHER, payloadAbout);
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowAboutScene();
            break;

        case 5908: // like us
            // Opens the configured Facebook like URL, then sends a click event and an impression
            // event tagged with the settings location.
            SCUtilities.OpenURL(SCGameVariablesConfigManager.Instance().GetFbLikeURL());
            SCEventManager.Instance.SendLikeUsClicks(EventNames.SHARE_MEDIA_FACEBOOK);
            SCEventManager.Instance.SendFBLikeUsImpression(SCEventNames.FB_LIKE_LOC_SETTINGS);
            break;

        case 5905: // change restaurant name
            // The settings dialog closes before the rename dialog appears, so the two are not open
            // together.
            dialogScene.CloseDialog();
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChangeRestaurantNameDialog(true);
            break;

        case 10333: // language
            ShowLanguageSelectionUI();
            break;

        case 10375: // push notifications
            ShowLocalNotificationUI();
            break;
        }
    }

    /// <summary>
    /// Language and notification choices are made on separate screens, opened through the user
    /// interface scene.
    /// </summary>
    public void ShowLanguageSelectionUI()
    {
        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChangeLanguageScene();
    }

    public void ShowLocalNotificationUI()
    {
        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowLocalNotificationSelectionDialog();
    }

    /// <summary>
    /// Called after a language change: the icon is redrawn first, then UpdateButtonStatus fetches
    /// every label text again in the new language.
    /// </summary>
    public void UpdateLanguage()
    {
        SetLanguageIcon();
        UpdateButtonStatus();
    }

    /// <summary>
    /// Button 10333, held in a variable named soundButton, shows the current language. Its graphics
    /// are cleared and replaced by a two-entry list, normal image first and selected image second,
    /// both derived from the selected language key.
    /// </summary>
    public void SetLanguageIcon()
    {
        CRenderElement soundButton = renderElement.ChildWithTag(10333);
        soundButton.ClearGraphics();
        List<string> images = new List<string>();
        string selectedLang = SCUtilities.GetSelectedLanguage();
        images.Add(SCUtilities.GetNormalImagePathForLanguageKey(selectedLang));
        images.Add(SCUtilities.GetSelectedImagePathForLanguageKey(selectedLang));
        soundButton.SetGraphics(images);
    }
    #endregion

}

}
