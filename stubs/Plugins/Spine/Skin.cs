/*
 * Keeps a null name or null attachment, where Spine's Skin throws ArgumentNullException for
 * either.
 */
using System.Collections.Generic;

// Stand-in for the Spine runtime's Skin: a named set of attachments, keyed by slot index and
// attachment name.
namespace Spine
{
	public class Skin
	{
		public string name;

		private Dictionary<KeyValuePair<int, string>, Attachment> mAttachments = new Dictionary<KeyValuePair<int, string>, Attachment>();

		public string Name
		{
			get { return name; }
		}

		public Skin(string inName)
		{
			name = inName;
		}

		public void AddAttachment(int inSlotIndex, string inName, Attachment inAttachment)
		{
			mAttachments[new KeyValuePair<int, string>(inSlotIndex, inName)] = inAttachment;
		}

		public Attachment GetAttachment(int inSlotIndex, string inName)
		{
			Attachment lAttachment;
			mAttachments.TryGetValue(new KeyValuePair<int, string>(inSlotIndex, inName), out lAttachment);
			return lAttachment;
		}

		public void FindNamesForSlot(int inSlotIndex, List<string> outNames)
		{
			foreach (KeyValuePair<int, string> lKey in mAttachments.Keys)
			{
				if (lKey.Key == inSlotIndex)
					outNames.Add(lKey.Value);
			}
		}
	}
}
