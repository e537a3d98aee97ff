using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Base of the dialogs built from engine UI objects: they set themselves up in SetupScene and
	/// close by destroying their object. The flags say whether a tap outside closes the dialog and
	/// whether the map stops drawing while it shows; mBGColor is the shade behind it.
	/// </summary>
	public class DialogScene : MonoBehaviour
	{
		public bool CanCloseDialogForOutsideTap = true;
		public bool PauseRenderMapOnDialogDisplay = true;
		public CRect mBGColor = CGeometry.CRectMake(0f, 0f, 0f, 0.5f);
		/// <summary>Names of the textures the dialog loaded, as SCDialogScene keeps them.</summary>
		protected System.Collections.Generic.List<string> mLoadedTextureNames = new System.Collections.Generic.List<string>();

		public virtual void Awake()
		{
		}

		public virtual void SetupScene()
		{
		}

		public virtual void CloseDialog()
		{
			Destroy(gameObject);
		}

		public virtual void OnDestroy()
		{
		}
	}
}
