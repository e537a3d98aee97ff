using System;
using System.Collections.Generic;
using System.IO;
using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Text styles of the text_details bundle (one per device class), applied to text elements by
	/// key, and the extraction of the language bundle into the localization file.
	/// </summary>
	public class SCTextConfigManager
	{
		private static SCTextConfigManager _instance;

		private Dictionary<string, SCTextDetails> mTextDetails;

		public SCTextConfigManager()
		{
			mTextDetails = new Dictionary<string, SCTextDetails>();
		}

		public static SCTextConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCTextConfigManager();
			}
			return _instance;
		}

		/// <summary>
		/// Replaces every style with the bundle's entries; an entry without a key is skipped and a
		/// repeated key keeps the last entry.
		/// </summary>
		public void InitFromJSON(List<object> inJson)
		{
			mTextDetails.Clear();
			if (inJson == null)
			{
				return;
			}
			foreach (object item in inJson)
			{
				Dictionary<string, object> entry = item as Dictionary<string, object>;
				if (entry == null)
				{
					continue;
				}
				SCTextDetails details = new SCTextDetails();
				details.InitFromJSON(entry);
				if (!string.IsNullOrEmpty(details.mKey))
				{
					mTextDetails[details.mKey] = details;
				}
			}
		}

		/// <summary>
		/// The style stored under the key, or null.
		/// </summary>
		public SCTextDetails GetTextDetails(string inKey)
		{
			SCTextDetails details = null;
			if (inKey != null)
			{
				mTextDetails.TryGetValue(inKey, out details);
			}
			return details;
		}

		/// <summary>
		/// Sets the font, colour, alignment, line count and 3D text values that the key's style
		/// gives; what the style leaves out stays as the element has it. An unknown key changes
		/// nothing.
		/// </summary>
		public void ApplyConfigToTextElement(CTextImageElement inElement, string inKey)
		{
			SCTextDetails details = GetTextDetails(inKey);
			if (inElement == null || details == null)
			{
				DebugLog.Log("SCTextConfigManager: no text details for " + inKey);
				return;
			}
			if (!string.IsNullOrEmpty(details.mFontName) && details.mFontSize > 0)
			{
				inElement.SetFontWithSize(details.mFontName, details.mFontSize, true);
			}
			if (details.mHasFontColor)
			{
				inElement.SetFgColor(details.mFontColor);
			}
			if (details.mAlignment >= 0)
			{
				inElement.SetTextAlignment((TextAlignment)details.mAlignment);
			}
			if (details.mNumberOfLines >= 0)
			{
				inElement.SetNumberOfLines(details.mNumberOfLines);
			}
			if (details.mIs3DText)
			{
				inElement.SetShouldDisplay3DText(true);
				inElement.SetDepthColor(details.mDepthColor);
				inElement.SetShadowColor(details.mShadowColor);
				inElement.SetOutlineColor(details.mOutlineColor);
				inElement.Set3DTextRadius(details.m3DTextRadius);
				inElement.Set3DTextDepth(details.m3DTextDepth);
				inElement.Set3DTextDeepShadowBlur(details.m3DTextDeepShadowBlur);
				inElement.Set3DTextOutlineWidth(details.m3DTextOutlineWidth);
				inElement.Set3DTextShadowBlur(details.m3DTextShadowBlur);
				inElement.SetDeepShadowOffset(details.mDeepShadowOffset);
				inElement.SetShadowOffset(details.mShadowOffset);
				inElement.SetDepthMultiplier(details.mDepthMultiplier);
			}
			if (details.mHasTextShift)
			{
				inElement.SetTextShift(details.mTextShift);
			}
		}

		/// <summary>
		/// The same style on an engine UI text: font size, colour (0 to 255 parts) and alignment.
		/// Value, header and shadow texts all take their look from the key's style alone; the
		/// flags only say which kind of text the caller styles.
		/// </summary>
		public void ApplyTextToTextComponent(Text inText, string inKey, bool inIsValueText, bool inIsHeaderText, bool inIsShadowText)
		{
			SCTextDetails details = GetTextDetails(inKey);
			if (inText == null || details == null)
			{
				DebugLog.Log("SCTextConfigManager: no text details for " + inKey);
				return;
			}
			if (details.mFontSize > 0)
			{
				inText.fontSize = (int)details.mFontSize;
			}
			if (details.mHasFontColor)
			{
				CRect c = details.mFontColor;
				inText.color = new Color(c.origin.x / 255f, c.origin.y / 255f, c.size.width / 255f, c.size.height / 255f);
			}
			if (details.mAlignment == 0)
			{
				inText.alignment = TextAnchor.MiddleLeft;
			}
			else if (details.mAlignment == 1)
			{
				inText.alignment = TextAnchor.MiddleCenter;
			}
			else if (details.mAlignment == 2)
			{
				inText.alignment = TextAnchor.MiddleRight;
			}
		}

		/// <summary>
		/// Writes the bundle of a language (a list of {"key", "value"} entries) as that language's
		/// localization file, "&lt;language&gt;.lproj/Localization.json" in the documents folder,
		/// where the localization manager reads it once the language is selected.
		/// </summary>
		public void InitLocalizationTextFromJSON(List<object> inJson, string inLanguage)
		{
			Dictionary<string, object> texts = new Dictionary<string, object>();
			if (inJson != null)
			{
				foreach (object item in inJson)
				{
					Dictionary<string, object> entry = item as Dictionary<string, object>;
					if (entry != null && entry.ContainsKey("key") && entry.ContainsKey("value"))
					{
						texts[Convert.ToString(entry["key"])] = Convert.ToString(entry["value"]);
					}
				}
			}
			string path = CPathUtilities.GetFullPathForPathFromDocumentDirectory(inLanguage + ".lproj/Localization.json");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, SCUtilities.Serialize(texts));
		}

		/// <summary>
		/// Makes the localization manager load the selected language's file again.
		/// </summary>
		public void LoadLocalizationForCurrentLanguage()
		{
			CLocalizationManager.Instance().SetSelectedLanguage(SCUtilities.GetSelectedLanguage());
		}
	}
}
