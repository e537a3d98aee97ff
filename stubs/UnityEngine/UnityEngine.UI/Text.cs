// Stand-in for the Unity engine: UnityEngine.UI.Text; it holds the text it shows and its font settings.
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		string m_Text = "";

		public virtual string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}

		// The game's files set the text through this call.
		public void SetText(string inText) { text = inText; }
		public int fontSize { get; set; } = 14;
		public TextAnchor alignment { get; set; }
	}
}
