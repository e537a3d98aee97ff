using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Finds and closes the dialog scenes shown in the user interface scene by their scene id (the
	/// tag they are shown under).
	/// </summary>
	public class SceneHandler
	{
		private static SceneHandler _instance;

		public static SceneHandler Instance()
		{
			if (_instance == null)
			{
				_instance = new SceneHandler();
			}
			return _instance;
		}

		public T GetDialogScene<T>(int inSceneID) where T : Component
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			return (userInterfaceScene != null) ? userInterfaceScene.renderElement.ChildWithTag<T>(inSceneID, true) : null;
		}

		public DialogScene GetDialogScene(int inSceneID)
		{
			return GetDialogScene<DialogScene>(inSceneID);
		}

		public void CloseDialogScene(int inSceneID)
		{
			DialogScene dialogScene = GetDialogScene(inSceneID);
			if (dialogScene != null)
			{
				dialogScene.CloseDialog();
			}
		}
	}
}
