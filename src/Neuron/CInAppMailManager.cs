/*
 * Hands out one lazily made instance whose two methods both open a bare mailto link.
 */
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// Opens the device's mail composer.
	/// </summary>
	public class CInAppMailManager
	{
		private static CInAppMailManager _instance = null;

		public static CInAppMailManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new CInAppMailManager();
				}
				return _instance;
			}
		}

		public void DisplayTalkToUsMailWindow()
		{
			Application.OpenURL("mailto:");
		}

		/// <summary>
		/// Opens the same empty mail link as the talk-to-us window, with no recipient or body
		/// filled in.
		/// </summary>
		public void InviteFriendByMail()
		{
			Application.OpenURL("mailto:");
		}
	}
}
