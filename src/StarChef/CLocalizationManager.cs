/*
 * Loads a language's string table and localized file list from JSON files under
 * "<language>.lproj/", and answers string lookups and localized-file checks. The constructor loads
 * "en", and SetSelectedLanguage reloads for a new language. Lookups try the language table, then
 * an optional English base table loaded by SetBaseDictionary, and finally fall back to the key
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class CLocalizationManager
	{
		private Dictionary<string, object> mLocalizationDict;
		private List<string> mImageNameList;
		private Dictionary<string, object> mBaseDict;
		
		private string mSelectedLanguage;
		private bool mShouldLocalize;
		/// <summary>
		/// Off by default; SetBaseDictionary must also have run for this to have an effect.
		/// </summary>
		private bool mShouldCheckBaseDict;
		
		public CLocalizationManager()
		{
			mShouldLocalize = true;
			mShouldCheckBaseDict = false;
			mSelectedLanguage = "en";
			mLocalizationDict = null;
			mBaseDict = null;
			mImageNameList = null;
			LoadLocalizationFile();
		}
		
		private static CLocalizationManager _instance;
		public static CLocalizationManager Instance()
		{
			if (_instance == null)
			{
				_instance = new CLocalizationManager();
			}
			
			return _instance;
		}
		
		public void SetSelectedLanguage(string inLanguage)
		{
			mSelectedLanguage = inLanguage;
			LoadLocalizationFile();
		}
		
		public void ShouldLocalize(bool inDoLocalize)
		{
			mShouldLocalize = inDoLocalize;
		}
		
		public void ShouldCheckBaseDictionary(bool inShouldCheck)
		{
			mShouldCheckBaseDict = inShouldCheck;
		}
		
		public string GetSelectedLanguage()
		{
			return mSelectedLanguage;
		}
		
		public string GetSystemLanguage()
		{
			return LanguageHelper.Get2LetterISOCodeFromSystemLanguage();
		}
		
		public bool IsLocalized()
		{
			return mShouldLocalize;
		}

		/// <summary>The second argument is a note for translators (callers pass it empty); it does not change the lookup.</summary>
		public string GetLocalizedStringForKey(string inKey, string inComment)
		{
			return GetLocalizedStringForKey(inKey);
		}

		public string GetLocalizedStringForKey(string inKey)
		{
			// When localization is off, the literal "no_value" is returned rather than the key.
			string outString = "no_value";
			
			if (mShouldLocalize)
			{
				object checkAgainstDict;

				// The base table is consulted for a missing key only if mShouldCheckBaseDict is
				// set. When no language table is loaded, the base table is used regardless of that
				// flag.
				if (mLocalizationDict != null)
				{
					if (mLocalizationDict.TryGetValue(inKey, out checkAgainstDict))
					{
						outString = checkAgainstDict as string;
					}
					else
					{
						//Walkaround for-- keys that doesn't exist on localization dictionary but found on base dictionary
						if ((mBaseDict != null) && (mShouldCheckBaseDict))
						{
							if (mBaseDict.TryGetValue(inKey, out checkAgainstDict))
							{
								outString = checkAgainstDict as string;
							}
						}
						
					}
				}
				else if (mBaseDict != null)
				{
					if (mBaseDict.TryGetValue(inKey, out checkAgainstDict))
					{
						outString = checkAgainstDict as string;
					}
				}

				// A missing key, a non-string value or a stored "no_value" all return the key, so
				// "BTN_OK" comes back as "BTN_OK".
				if (outString == null || outString == "no_value")
				{
					outString = inKey;
				}
			}
			
			return outString;
		}
		
		private string lprojExt = ".lproj/";
		
		public bool IsFileLocalized(string inFilePath)
		{
			bool success = false;
			// With language "fr" and path "ui/logo.png" this is "fr.lproj/ui/logo.png", which must
			// match a file-list entry exactly.
			string localizedPath = (mSelectedLanguage + lprojExt + inFilePath);
			
			if (mShouldLocalize && mImageNameList != null)
			{
				int foundIndex = mImageNameList.IndexOf(localizedPath);
				success = (foundIndex != -1);
			}
			
			return success;
		}
		
		public void LoadLocalizationFile()
		{
			if (mShouldLocalize)
			{
				if (mLocalizationDict != null)
				{
					// Cleared first so a new language whose file is empty leaves no table, rather
					// than keeping the previous language's strings.
					mLocalizationDict = null;
				}
					
				string filePath = mSelectedLanguage + ".lproj/Localization.json";
				string effectivePath = CPathUtilities.GetEffectivePathForPath(filePath);			
				
	    		if (!CPathUtilities.IsFileExistsAtPath(effectivePath))
				{
				    // A missing language file falls back to the bundled English table.
				    effectivePath = CPathUtilities.GetPathForBundleResource("en.lproj/Localization.json"); 
				}	
				
				string data = CFileManager.GetFileContent(effectivePath, false);
				
				// Empty content leaves the table null, so lookups fall through to the base table
				// or the key.
				if (data.Length > 0)
				{
					Dictionary<string, object> loadedDict = SCUtilities.Deserialize(data) as Dictionary<string, object>;
					mLocalizationDict = new Dictionary<string, object>(loadedDict);
				}
				
				if (mImageNameList != null)
				{
					mImageNameList = null;
				}
				
				// The file list has no English fallback; if it is missing, the list stays null and
				// IsFileLocalized returns false.
				filePath = mSelectedLanguage + ".lproj/file_list.json";
				effectivePath = CPathUtilities.GetEffectivePathForPath(filePath);
				
				if (CPathUtilities.IsFileExistsAtPath(effectivePath))
				{
					string listData = CFileManager.GetFileContent(effectivePath, true);
				
					if (listData.Length > 0)
					{
						Dictionary<string, object> dict = SCUtilities.Deserialize(listData) as Dictionary<string, object>;
						// Expects a top-level "files" array; each entry is turned into a string
						// with ToString.
						List<object> loadedList = dict["files"] as List<object>;
						
						mImageNameList = loadedList.ConvertAll<string>(obj => obj.ToString());
					}
				}
			}
			else
			{
				mLocalizationDict = null;
				mImageNameList = null;
			}
		}
		
		/// <summary>
		/// Only "ja" and "th" return true.
		/// </summary>
		public bool isNoDelimiterLanguage()
		{
			bool result = false;

			if (mSelectedLanguage == "ja" ||
			    mSelectedLanguage == "th")
			{
				result = true;
			}

			return result;
		}
		
		/// <summary>
		/// Always loads the English table, with the same fallback to the bundled resource. Empty
		/// content leaves the base table null.
		/// </summary>
		public void SetBaseDictionary()
		{
			if (mBaseDict != null)
			{
				mBaseDict = null;
			}
				
			string filePath = "en.lproj/Localization.json";
			string effectivePath = CPathUtilities.GetEffectivePathForPath(filePath);
			
    		if (!CPathUtilities.IsFileExistsAtPath(effectivePath))
			{
			    effectivePath = CPathUtilities.GetPathForBundleResource(filePath); 
			}	
			
			string data = CFileManager.GetFileContent(effectivePath, false);
			
			if (data.Length > 0)
			{
				Dictionary<string, object> loadedDict = SCUtilities.Deserialize(data) as Dictionary<string, object>;
				mBaseDict = new Dictionary<string, object>(loadedDict);
			}

		}
	}
}
