/*
 * Holds a story definition: an id, an action type, an object type, and three localization keys for
 * header, subheader and description text. LoadFromJson reads these from a parsed JSON dictionary
 * and derives prefixed type names and a graph path from the raw values. GetHeader, GetSubHeader
 * and GetDescription then look up each key's localized text and substitute a name into it. The
 * setters let callers fill fields without JSON.
 */
namespace StarChef
{


	public class SCFBStoryInfo 
	{
		protected int mID = 0;
		
		protected string mActionType = null;
		
		protected string mActionGraphPath = null;
		
		protected string mActionProperty = null;
		
		protected string mObjectType = null;
		
		protected string mHeaderKey = null;
		
		protected string mSubHeaderKey = null;
		
		protected string mDescriptionKey = null;
		
		/// <summary>
		/// Starts every string as empty so the getters return "" rather than null before any load.
		/// </summary>
		public SCFBStoryInfo()
		{
			mID = 0;
			mActionType				= string.Empty;
			mActionGraphPath		= string.Empty;
			mActionProperty			= string.Empty;
			mObjectType				= string.Empty;
			mHeaderKey				= string.Empty;
			mSubHeaderKey			= string.Empty;
			mDescriptionKey			= string.Empty;

			
		}
		
		~SCFBStoryInfo()
		{
				
		}
		
		public void SetID(int inID)
		{
			mID = inID;
		}
		
		public int GetID()
		{
			return mID;	
		}
		
		public void SetActionType(string inType)
		{
			mActionType = inType;	
		}	
		
		public string GetActionType()
		{
			return mActionType;	
		}	
		
		public void SetActionGraphPath(string inPath)
		{
			mActionGraphPath = inPath;	
		}	
		
		public string GetActionGraphPath()
		{
			return mActionGraphPath;	
		}
		
		public void SetActionProperty(string inProperty)
		{
			mActionProperty = inProperty;	
		}	
			
		public string GetActionProperty()
		{
			return mActionProperty;	
		}
		
		public void SetObjectType(string inType)
		{
			mObjectType = inType;	
		}	
		
		public string GetObjectType()
		{
			return mObjectType;	
		}
		
		public void SetHeaderKey(string inKey)
		{
			mHeaderKey = inKey;	
		}	
		
		public string GetHeaderKey()
		{
			return mHeaderKey;	
		}
		
		public void SetSubHeaderKey(string inKey)
		{
			mSubHeaderKey = inKey;	
		}	
		
		public string GetSubHeaderKey()
		{
			return mSubHeaderKey;	
		}
		
		public void SetDescriptionKey(string inKey)
		{
			mDescriptionKey = inKey;	
		}	
		
		public string GetDescriptionKey()
		{
			return mDescriptionKey;	
		}
		
		public virtual void LoadFromJson(System.Collections.Generic.Dictionary<string,object> inJsonValue)
		{
			if(inJsonValue == null)
				return;
			
			if(inJsonValue.ContainsKey("id"))
			{
				mID = System.Convert.ToInt32( inJsonValue["id"] );
			}			
			
			if(inJsonValue.ContainsKey("a_t"))
			{
				mActionType = inJsonValue["a_t"] as string;
			}
			
			// Order matters here: the path is built from the raw action type, which the next step
			// overwrites with its prefixed form. For example, "cook" gives the path
			// "/me/starchefgame:cook" and the type "starchefgame:cook".
			mActionGraphPath = "/me/starchefgame:" + mActionType;
			
			mActionType = "starchefgame:" + mActionType;
			
			
			if(inJsonValue.ContainsKey("o_t"))
			{
				mObjectType = inJsonValue["o_t"] as string;
			}
			
			// The action property keeps the unprefixed object type. For example, "dish" stays
			// "dish" while the object type becomes "starchefgame:dish".
			mActionProperty = mObjectType;			

			mObjectType = "starchefgame:" + mObjectType; 
			
			if(inJsonValue.ContainsKey("h_k"))
			{
				mHeaderKey = inJsonValue["h_k"] as string;
			}
			
			if(inJsonValue.ContainsKey("sh_k"))
			{
				mSubHeaderKey = inJsonValue["sh_k"] as string;
			}
			
			if(inJsonValue.ContainsKey("d_k"))
			{
				mDescriptionKey = inJsonValue["d_k"] as string;
			}
		}
		
		public string GetHeader( string inName )
		{
			// Looks up the header key's localized string. A non-empty inName is then formatted
			// into it through CStringWithFormat; otherwise the localized text is returned
			// unchanged. GetSubHeader and GetDescription follow the same steps with their own
			// keys.
			string retString = CLocalizationManager.Instance().GetLocalizedStringForKey(GetHeaderKey());
			
			if(inName.Length>0)
			{
				retString = Neuron.CUtilities.CStringWithFormat(retString,inName);
			}	
			
			return retString;
		}	
		
		public string GetSubHeader( string inName )
		{
			string retString = CLocalizationManager.Instance().GetLocalizedStringForKey(GetSubHeaderKey());
			
			if(inName.Length>0)
			{
				retString = Neuron.CUtilities.CStringWithFormat(retString,inName);
			}	
			
			return retString;	
		}
		
		public string GetDescription( string inName )
		{
			string retString = CLocalizationManager.Instance().GetLocalizedStringForKey(GetDescriptionKey());
			
			if(inName.Length>0)
			{
				retString = Neuron.CUtilities.CStringWithFormat(retString,inName);
			}	
			
			return retString;	
		}

	}
}
