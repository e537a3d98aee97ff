/*
 * Builds a "storage full" dialog for one storage sub type and reacts to its two buttons.
 * SetupStorageFullDialog stores the sub type, picks a localized header and an image path for it,
 * applies text configs, and chooses between the OK button with its text and the friend description
 * according to inShouldShowUpgrade. HandleButtonAction closes the dialog on either button, and on
 * OK first calls OpenStorage. OpenStorage reads the sub type kept by the last
 * SetupStorageFullDialog call, or 0 from Awake if none was made, so setup has to run before OK is
 * handled.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Dialog shown when a storage of one sub type is full; OK opens that storage's UI, cancel just
	/// closes.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCStorageFullDialog : MonoBehaviour 
	{
		/// <summary>
		/// Shared between setup and OpenStorage; the OK button acts on whatever value the latest
		/// setup call stored here.
		/// </summary>
		private int mStorageSubType;

		internal Neuron.CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		// Use this for initialization
		void Awake()
		{
			renderElement = GetComponent<Neuron.CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			mStorageSubType = 0;
		}
		
		/// <summary>
		/// An unknown sub type leaves the header and image path empty but still builds the dialog.
		/// </summary>
		public void SetupStorageFullDialog(int inStorageSubType, bool inShouldShowUpgrade = true)
		{
			string _headerText = string.Empty;
			SCGameEntity _storageEntity = null;
			mStorageSubType = inStorageSubType;
			string _imgPath = string.Empty;
			List<SCGameEntity> _storageList = new List<SCGameEntity>();
			switch(mStorageSubType)
			{
				case SCDefines.SC_PROP_SUB_TYPE_REFRIGERATOR:
				{
					_headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_DIALOG_HEADER_REFRIG");
					Dictionary<uint, SCGameEntity> _refrigGEList = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeStorage, SCDefines.SC_PROP_SUB_TYPE_REFRIGERATOR);
					// Dictionary values have no defined enumeration order, so which entity lands
					// at index 0 is not fixed by this code.
					foreach (SCGameEntity _sce in _refrigGEList.Values)
					{
						_storageList.Add(_sce);
					}
					if (_refrigGEList.Count > 0)
					{
						// Only the first entity from the dictionary is kept; _storageEntity is not
						// used after the switch.
						_storageEntity = _storageList[0];
					}
					_imgPath = "assets/images/ui_graphics/common/storage_full_refrigerator.png";
					break;
				}
				
				// Same steps as the refrigerator case, with the wooden header key and the
				// vegetable rack image.
				case SCDefines.SC_PROP_SUB_TYPE_HOLD:
				{
					_headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_DIALOG_HEADER_WOODEN");
					Dictionary<uint, SCGameEntity> _vegRackGEList = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeStorage, SCDefines.SC_PROP_SUB_TYPE_HOLD);
					foreach (SCGameEntity _sce in _vegRackGEList.Values)
					{
						_storageList.Add(_sce);
					}
					if (_vegRackGEList.Count > 0)
					{
						_storageEntity = _storageList[0];
					}
					_imgPath = "assets/images/ui_graphics/common/storage_full_vegetable_rack.png";
					break;
				}
				
				// Same steps again, with the recipe header key and the steam table image.
				case SCDefines.SC_PROP_SUB_TYPE_SST:
				{
					_headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_DIALOG_HEADER_RECIPE");
					Dictionary<uint, SCGameEntity> _steamTableGEList = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeStorage, SCDefines.SC_PROP_SUB_TYPE_SST);
					foreach (SCGameEntity _sce in _steamTableGEList.Values)
					{
						_storageList.Add(_sce);
					}
					if (_steamTableGEList.Count > 0)
					{
						_storageEntity = _storageList[0];
					}
					_imgPath = "assets/images/ui_graphics/common/storage_full_steam_table.png";
					break;
				}
				
				// Here the header text stays empty, and the image list built at the end holds a
				// single empty path.
				default:
					break;
			}
			// The OK text is hidden on every call and shown again only when the upgrade option is
			// on, so a reused dialog does not keep visibility from its previous setup.
			Neuron.CTextImageElement _okText = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STORAGE_FULL_DIALOG_OK_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_okText, "storage_full_dialog_ok");
			_okText.renderElement.SetIsVisible(false);
			Neuron.CTextImageElement _headerElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STORAGE_FULL_DIALOG_HEADER_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_headerElement, "storage_full_dialog_header");
			_headerElement.SetText(_headerText);
			Neuron.CTextImageElement _descElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STORAGE_FULL_DIALOG_DESC_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_descElement, "storage_full_dialog_desc");

			Neuron.CTextImageElement _descElement2 = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STORAGE_FULL_DIALOG_DESC_ID_FRIEND, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_descElement2, "storage_full_dialog_desc_frnd");
			// Hidden by default; only the path without the upgrade option shows it.
			_descElement2.renderElement.SetIsVisible(false);
			
			// Starts hidden for the same reason as the OK text; only the upgrade branch below
			// shows it.
			Neuron.CRenderElement _ok_button = renderElement.ChildWithTag(SCDefines.SC_STORAGE_FULL_OK_BUTTON_TAG);
			_ok_button.SetIsVisible(false);
			// With the upgrade option the OK button and text show; without it the friend
			// description shows instead.
			if(inShouldShowUpgrade)
			{
				_ok_button.SetIsVisible(true);
				_okText.renderElement.SetIsVisible(true);
			}
			else
			{
				_descElement2.renderElement.SetIsVisible(true);
			}

			Neuron.CRenderElement _storageImage = renderElement.ChildWithTag(SCDefines.SC_STORAGE_IMAGE_TAG);
			_storageImage.SetIsVisible(true);
			// Cleared before SetGraphics so the picture from an earlier sub type is replaced
			// rather than kept; the list always holds exactly one path.
			_storageImage.ClearGraphics();
			List<string> _list = new List<string>();
			_list.Add(_imgPath);
			_storageImage.SetGraphics(_list);

		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
				case SCDefines.SC_STORAGE_FULL_OK_BUTTON_TAG:
				{
					// OpenStorage runs before the dialog closes and depends only on
					// mStorageSubType.
					OpenStorage();
					dialogScene.CloseDialog();
				}
				break;
				// Cancel only closes; any other tag falls through the switch and does nothing.
				case SCDefines.SC_STORAGE_FULL_CANCEL_BUTTON_TAG:
				{
					dialogScene.CloseDialog();
				}
				break;
			}
		}
		/// <summary>
		/// Opens the UI for the first placed storage object of the remembered sub type; does
		/// nothing if none is found, as an object ID of 0 means not found here.
		/// </summary>
		public void OpenStorage()
		{
			// Stays 0 for an unknown sub type or when no object of that sub type is found, and the
			// check at the end then skips opening any UI.
			uint _propId = 0;
			switch(mStorageSubType)
			{
				case SCDefines.SC_PROP_SUB_TYPE_REFRIGERATOR:
				{
					List<SCGameObject> _goList  = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, SCDefines.SC_PROP_SUB_TYPE_REFRIGERATOR, false);
					if(_goList.Count > 0)
					{
						// Only the first object of the list is used; with several objects of this
						// sub type the others are never opened from this dialog.
						SCGameObject _storageGO = _goList[0];
						_propId = _storageGO.GetObjectID();
					}
					break;
				}
				
				case SCDefines.SC_PROP_SUB_TYPE_HOLD:
				{	
					// Same lookup as the refrigerator case, for the hold sub type.
					List<SCGameObject> _goList  = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, SCDefines.SC_PROP_SUB_TYPE_HOLD, false);
					if(_goList.Count > 0)
					{
						SCGameObject _storageGO = _goList[0];
						_propId = _storageGO.GetObjectID();
					}
					break;
				}
				
				case SCDefines.SC_PROP_SUB_TYPE_SST:
				{
					// Same lookup again, for the SST sub type.
					List<SCGameObject> _goList  = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, SCDefines.SC_PROP_SUB_TYPE_SST, false);
					if(_goList.Count > 0)
					{
						SCGameObject _storageGO = _goList[0];
						_propId = _storageGO.GetObjectID();
					}
					break;
				}
				
				default:
				break;
			}
			if(_propId > 0)
			{
				SCUserInterfaceManager.Instance().ShowStorageUIWithID(_propId,true);
			}
		}
	}
}
