/*
 * Fills a dialog with styled, localized text that includes a service count. Awake hands this
 * class's SetupScene to the SCDialogScene on the same object. SetupScene looks up three text
 * children by tag, applies a text config to each and sets the header and description text. Call
 * SetServiceCount before setup runs, or the description shows the default 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;
namespace StarChef {
[RequireComponent(typeof(SCDialogScene))]
  public class SCSpeedyServiceActive : MonoBehaviour {
    protected int mServiceCount;
    internal CRenderElement renderElement;
    internal SCDialogScene dialogScene;
    // Use this for initialization
    void Awake () {
      renderElement = GetComponent<CRenderElement> ();
      dialogScene = GetComponent<SCDialogScene> ();
      // The dialog's setup hook now runs this SetupScene, which still calls the dialog's own
      // SetupScene first.
      dialogScene.m_SetupScene = this.SetupScene;
      mServiceCount = 0;
    }//func Awake

    ~SCSpeedyServiceActive () {
    }

    public void SetServiceCount (int inCount) {
      mServiceCount = inCount;
    }//func SetServiceCount

    public void SetupScene () {
      dialogScene.SetupScene ();
      var lTextElement = renderElement.ChildWithTag<CTextImageElement> (13262);
      SCTextConfigManager.Instance ().ApplyConfigToTextElement (lTextElement, "speedy_service_dlg_ok");
      lTextElement = renderElement.ChildWithTag <CTextImageElement> (13260);
      SCTextConfigManager.Instance ().ApplyConfigToTextElement (lTextElement, "speedy_service_dlg_hdr");
lTextElement.SetText ( CLocalizationManager.Instance().GetLocalizedStringForKey("SPEEDY_DLG_HDR") );
      lTextElement = renderElement.ChildWithTag <CTextImageElement> (13261);
      SCTextConfigManager.Instance ().ApplyConfigToTextElement (lTextElement, "speedy_service_dlg_desc");
string lFormatStr = CLocalizationManager.Instance().GetLocalizedStringForKey("SPEEDY_DLG_DESC");
// The localized description string is a format filled with mServiceCount, so a count of 3 is
// inserted as 3.
lTextElement.SetText (CUtilities.CStringWithFormat (lFormatStr, mServiceCount));
    }//func SetupScene

    public void HandleButtonAction (int inButtonTag) {
      switch (inButtonTag) {
      case 12262:
        SCAudioManager.SC_PLAY_SFX ("tap");
        dialogScene.CloseDialog ();
        break;
      // Any tag other than 12262 is ignored, and the dialog stays open.
      default:
        break;
      }//switch inButtonTag
    }//func HandleButtonAction
  }//class SCSpeedyServiceActive
}//namespace StarChef
