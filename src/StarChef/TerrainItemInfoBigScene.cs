/*
 * Shows a terrain item's name and description in a dialog that leaves the map rendering.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	public class TerrainItemInfoBigScene : DialogScene {

		public Text mHeader;
		public Text mDescription;

		public TerrainItemInfoBigScene () {

		}
		
		private void Start() {

			PauseRenderMapOnDialogDisplay = false;
		}
		
		public override void SetupScene() {

			base.SetupScene();

			SCTextConfigManager.Instance().ApplyTextToTextComponent( mHeader, "terrain_info_header", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mDescription, "terrain_info_desc", false, false, false );

		}
		
		/// <summary>
		/// Only the name is looked up as a localization key; the description is shown as given.
		/// </summary>
		public void SetNameAndDescription( string inName, string inDesc ) {

			mHeader.SetText( CLocalizationManager.Instance().GetLocalizedStringForKey( inName ));
			mDescription.SetText( inDesc );
		}
	}

}
