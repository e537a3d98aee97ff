/*
 * Loads scene schemas, segmented schemas and segmented animations, and attaches them to render
 * elements. One shared instance holds per-name text caches, a byte cache shared by all three kinds
 * of data, and master copies of parsed segmented animations that callers receive as clones.
 * SetSchemaType gives the scene manager the search paths used to resolve scene schema names.
 * LoadSegAnimationForElement and LoadAnimationForElement read a schema or animator prefab, rewrite
 * each sub-element's graphic paths from a tag in the file name (or load a nested animation or
 * schema in its place), then start the animation. CleanUpCaches reads mIsCloningAnim so it does
 * not release animation masters while GetSegmentedAnimation is cloning one.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;
using System.IO;

namespace StarChef
{
	/// <summary>
	/// Singleton, because the constructor is private and the only instance is the static field
	/// below. Its caches live for the life of the process unless CleanUpCaches empties them.
	/// </summary>
	public class SCSchemaManager 
	{
		/// <summary>
		/// Keyed by the bare scene name. GetContentForSceneSchema checks it before reading from
		/// disk, and CleanUpCaches empties it.
		/// </summary>
		public Dictionary<string, string>		mCachedSceneSchemas;
		/// <summary>
		/// Keyed by schema name plus ".sobj", the same key GetContentForSegmentedSchema builds.
		/// </summary>
		public Dictionary<string, string>		mCachedSegSchemas;	
		/// <summary>
		/// Keyed by animation name plus ".sanim", the same key GetContentForSegmentedAnimation
		/// builds.
		/// </summary>
		public Dictionary<string, string>		mCachedSegAnimSchemas;	
		/// <summary>
		/// Master animations keyed by the name passed to GetSegmentedAnimation. Callers only ever
		/// receive Clone() results, and CleanUpCaches releases every non-null master.
		/// </summary>
		public Dictionary<string, CSegmentedAnimation>	mCachedAnims;
		/// <summary>
		/// Raw bytes for all three data kinds. The key suffix (".bytes", ".sobj" or ".sanim") keeps
		/// a scene, a schema and an animation of the same name apart. Only non-null, non-empty
		/// arrays are stored, so a failed read is retried on the next call.
		/// </summary>
		public Dictionary<string, byte[]> 		mCachedSchemaDictionaries;
		/// <summary>
		/// True only while GetSegmentedAnimation runs, so CleanUpCaches leaves mCachedAnims alone
		/// during that time.
		/// </summary>
		public bool								mIsCloningAnim;
		/// <summary>
		/// Null until GetBaseTileMap first loads it.
		/// </summary>
		public CTileMap							mBaseTileMap;

		public static string mAnimationsPath;

		public static SCSchemaType mSchemaType;


		/// <summary>
		/// Every cache starts empty and the tile map unloaded.
		/// </summary>
		private SCSchemaManager() 
		{ 
			mCachedAnims = new Dictionary<string, CSegmentedAnimation>();
			mIsCloningAnim = false;
			mCachedSceneSchemas = new Dictionary<string, string>();
			mCachedSegSchemas = new Dictionary<string, string>();
			mCachedSegAnimSchemas = new Dictionary<string, string>();	   
			mCachedSchemaDictionaries = new Dictionary<string, byte[]>();
			mBaseTileMap = null;
		}

		/// <summary>
		/// Created eagerly when the type is initialised, so Instance never returns null.
		/// </summary>
		private static readonly SCSchemaManager instance = new SCSchemaManager();

		public static SCSchemaManager Instance
		{
			get 
			{
				return instance;
			}
		}

		public static void SetAnimationSchemaPath(string inPath)
		{
			mAnimationsPath = inPath;
		}

		public static string GetAnimationSchemaPath()
		{
			return mAnimationsPath;
		}

		/// <summary>
		/// Builds the search list from the most specific folder to the least, then hands it to the
		/// scene manager. For example, eSCSchemaTypeIPhon5 gives three paths (iphone5_u, iphone_u,
		/// schemas_u), eSCSchemaTypeIPad gives only schemas_u, and any other type gives iphone_u
		/// then schemas_u.
		/// </summary>
		public static void SetSchemaType(SCSchemaType inType)
		{
			mSchemaType = inType;
			List<string> paths = new List<string>();
			if (mSchemaType == SCSchemaType.eSCSchemaTypeIPhon5)
			{
				paths.Add("assets/iphone5_u/schemas");

			}
			if (mSchemaType != SCSchemaType.eSCSchemaTypeIPad)
			{
				paths.Add("assets/iphone_u/schemas");
			}
			paths.Add("assets/schemas_u");
			CSceneManager.Instance().SetSchemaPaths(paths);
		}

		public static SCSchemaType GetSchemaType()
		{
			return mSchemaType;
		}

		/// <summary>
		/// The three text caches are always cleared. Animation masters are released and dropped
		/// only when no clone is in progress. The byte dictionary is not touched, so raw schema and
		/// animation bytes survive a cleanup.
		/// </summary>
		public void CleanUpCaches()
		{
			mCachedSceneSchemas.Clear();
			mCachedSegSchemas.Clear();
			mCachedSegAnimSchemas.Clear();
			if(false == mIsCloningAnim)
			{
				foreach(KeyValuePair<string, CSegmentedAnimation> item in mCachedAnims)
				{
					if(null != item.Value)
					{
						item.Value.Release();
					}
				}
				mCachedAnims.Clear();
			}
		}

		/// <summary>
		/// Walks the element tree depth-first. Any element with a graphic path containing
		/// "dummy_bg" has all its graphics cleared, and every sub-element is then visited whatever
		/// happened to its parent.
		/// </summary>
		public void ClearUnknownGraphics(CRenderElement inElement)
		{
			List<string> graphics = inElement.GetGraphics();
			foreach (string path in graphics)
			{
				string lPath = path;
				if (lPath.IndexOf("dummy_bg") != -1 && lPath.IndexOf("dummy_bg") != -1)
				{
					inElement.ClearGraphics();
				}
			}
			List<CRenderElement> subElements = inElement.GetSubElements();
			for (int i = 0; i < subElements.Count; ++i)
			{
				CRenderElement element = subElements[i];
				ClearUnknownGraphics(element);
			}
		}


		/// <summary>
		/// A cache hit with non-empty text is returned as is. Otherwise the scene manager resolves
		/// the name against the schema search paths, and an unresolved name (empty path) yields an
		/// empty string rather than null.
		/// </summary>
		public string GetContentForSceneSchema(string inName)
		{
			string ret = string.Empty;
			string cacheKey = inName;
			if (mCachedSceneSchemas.ContainsKey(cacheKey))
			{
				ret = mCachedSceneSchemas[cacheKey];
			}
			if(ret.Length == 0)
			{
				string schemaPath = CSceneManager.Instance().GetEffectiveSchemaPath(cacheKey);
				
				if(schemaPath.Length > 0)
				{
					ret = CFileManager.GetFileContent(schemaPath, true);
				}

			}
			return ret;
		}

		/// <summary>
		/// The cache key gets ".bytes" appended, but the scene manager resolves the bare name. A
		/// null or empty read returns as is without being cached.
		/// </summary>
		public byte[] GetDataForSceneSchema(string inName)
		{
			byte[] ret = null;

			string cacheKey = inName + ".bytes";
			if (mCachedSchemaDictionaries.ContainsKey(cacheKey))
			{
				ret = mCachedSchemaDictionaries[cacheKey];
			}
			if(ret == null)
			{
				string path = CSceneManager.Instance().GetEffectiveSchemaPath(inName);

				ret = ReadSObjBytes(path);
				
				if (ret != null && ret.Length > 0)
				{
					mCachedSchemaDictionaries.Add(cacheKey, ret);
				}
			}
			return ret;
		}

		/// <summary>
		/// The file is looked up at inSchemaPath/inName.sobj. For example, "anims" and "chef"
		/// resolve "anims/chef.sobj". An unresolved path yields an empty string.
		/// </summary>
		public string GetContentForSegmentedSchema(string inName, string inSchemaPath)
		{
			string ret = string.Empty;

			string cacheKey = inName + ".sobj";
			if (mCachedSegSchemas.ContainsKey(cacheKey))
			{
				ret = mCachedSegSchemas[cacheKey];
			}
			if(ret.Length == 0)
			{
				string path = CPathUtilities.GetEffectivePathForPath(inSchemaPath + "/" + cacheKey, false);
				if (path.Length > 0)
				{
					ret = CFileManager.GetFileContent(path, true);
				}
			}

			return ret;
		}

		/// <summary>
		/// Recursive binary reader that rebuilds one render element and its children as nested
		/// dictionaries. Fields must be read in exactly this order because the stream has no field
		/// markers. Each child element is read completely (depth-first) before the parent's own
		/// frame and colour fields. Optional entries are simply absent from the dictionary when
		/// their count is zero or their value is a sentinel.
		/// </summary>
		static Dictionary<string, object> ReadRenderElement(System.IO.BinaryReader reader)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();


			string className = reader.ReadString();
			dict.Add("class_name", className);

			List<object> subElementDic = new List<object>();

			// Sub-element count. Zero means no "subElements" key at all, rather than an empty
			// list.
			int count = reader.ReadInt32();
			if (count > 0)
			{
				for (int i = 0; i < count; ++i)
				{
					subElementDic.Add(ReadRenderElement(reader));
				}
				dict.Add("subElements", subElementDic);
			}
			// Frame values as a count-prefixed list of ints, stored under "frm" only when the
			// count is positive.
			count = reader.ReadInt32();
			if (count > 0)
			{
				List<object> arr = new List<object>();
				for (int i = 0; i < count; ++i)
				{
					arr.Add(reader.ReadInt32());
				}
				dict.Add("frm", arr);
			}
			dict.Add("isVis", reader.ReadBoolean());

			// Colour values as a count-prefixed list of ints, stored under "clr" only when the
			// count is positive.
			count = reader.ReadInt32();
			if (count > 0)
			{
				List<object> arr = new List<object>();
				for (int i = 0; i < count; ++i)
				{
					arr.Add(reader.ReadInt32());
				}
				dict.Add("clr", arr);
			}
			// Only positive tags and positive rotation angles are recorded. A zero tag or zero
			// angle leaves the key out.
			int tag = reader.ReadInt32();
			if (tag > 0)
			{
				dict.Add("tag", tag);
			}
			double angle = reader.ReadDouble();
			if (angle > 0)
			{
				dict.Add("rotAngl", angle);
			}
			dict.Add("localized", reader.ReadBoolean());
			dict.Add("alf", reader.ReadDouble());

			// Graphic paths as a count-prefixed list of strings, stored under "grX".
			count = reader.ReadInt32();
			if (count > 0)
			{
				List<object> arr = new List<object>();
				for (int i = 0; i < count; ++i)
				{
					arr.Add(reader.ReadString());
				}
				dict.Add("grX", arr);
			}
			int order = reader.ReadInt32();
			// A z order of -1000 marks an absent value and is not stored.
			if (order != -1*1000)
			{
				dict.Add("zOr", order);
			}
			var datastr = reader.ReadString();
			if (datastr != string.Empty)
			{
				dict.Add("animName", datastr);
			}
			dict.Add("isActive", reader.ReadBoolean());
			// Class-specific trailing fields follow the common block. Only these four class names
			// have extra data, and any other name ends the element here.
			if(className.Equals("CTextImageElement"))
			{
				datastr = reader.ReadString();
				if (datastr != string.Empty)
				{
					dict.Add("text", datastr);
				}
			}
			if(className.Equals("CProgressElement"))
			{
				dict.Add("value", reader.ReadDouble());
				dict.Add("progressDirection", reader.ReadInt32());
			}
			if(className.Equals("CListElement"))
			{
				count = reader.ReadInt32();
				// Each of the three list settings uses -1000 as its absent marker, just like z
				// order.
				if (count != -1*1000)
				{
					dict.Add("listDirection", count);
				}
				count = reader.ReadInt32();
				if (count != -1*1000)
				{
					dict.Add("horizontalPadding", count);
				}
				count = reader.ReadInt32();
				if (count != -1*1000)
				{
					dict.Add("verticalPadding", count);
				}
			}
			if(className.Equals("COnOffControl"))
			{
				dict.Add("state", reader.ReadBoolean());
			}

			return dict;
		}

		public static byte[] ReadSObjBytes(string file)
		{
			return CFileManager.GetFileContentAsByteArray(file);
		}

		/// <summary>
		/// Reads exactly one root element and wraps it under the key "Scene". Any bytes after the
		/// root element are not read.
		/// </summary>
		Dictionary<string, object> getDictionaryFromBytes(byte[] inBytes)
		{
			Dictionary<string, object> archives = null;

			using (MemoryStream stream = new MemoryStream(inBytes))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					archives = new Dictionary<string, object>();

					Dictionary<string, object> a = new Dictionary<string, object>();
					a = ReadRenderElement(reader);
					archives.Add("Scene", a);
				}
			}
			return archives;
		}

		/// <summary>
		/// The key uses ".sobj", but the file path puts inName and "sobj" in separate segments. For
		/// example, "anims" and "chef" resolve "anims/chef/sobj". Unlike the animation variant, the
		/// resolved path is passed to the reader even when it is empty.
		/// </summary>
		public byte[] GetDataForSegmentedSchema(string inName, string inSchemaPath)
		{
			byte[] ret = null;

			string cacheKey = inName + ".sobj";
			if (mCachedSchemaDictionaries.ContainsKey(cacheKey))
			{
				ret = mCachedSchemaDictionaries[cacheKey];
			}
			if(ret == null)
			{
				string path = CPathUtilities.GetEffectivePathForPath(inSchemaPath + "/" + inName + "/" + "sobj", false);
				ret = ReadSObjBytes(path);
				if (ret != null && ret.Length > 0)
				{
					mCachedSchemaDictionaries.Add(cacheKey, ret);
				}
			}

			return ret;
		}

		/// <summary>
		/// Same lookup pattern as GetContentForSegmentedSchema but with ".sanim", giving
		/// inSchemaPath/inName.sanim.
		/// </summary>
		public string GetContentForSegmentedAnimation(string inName, string inSchemaPath)
		{
			string ret = string.Empty;

			string cacheKey = inName + ".sanim";
			if (mCachedSegAnimSchemas.ContainsKey(cacheKey))
			{
				ret = mCachedSegAnimSchemas[cacheKey];
			}
			if(ret.Length == 0)
			{
				string path = CPathUtilities.GetEffectivePathForPath(inSchemaPath + "/" + cacheKey, false);
				if (path.Length > 0)
				{
					ret = CFileManager.GetFileContent(path,true);
				}
			}

			return ret;
		}

		/// <summary>
		/// Resolves inSchemaPath/inName/sanim. An empty resolved path skips the read and returns
		/// null, and a non-empty result is cached under inName + ".sanim".
		/// </summary>
		public byte[] GetDataForSegmentedAnimation(string inName, string inSchemaPath)
		{
			byte[] ret = null;

			string cacheKey = inName + ".sanim";
			if (mCachedSchemaDictionaries.ContainsKey(cacheKey))
			{
				ret = mCachedSchemaDictionaries[cacheKey];
			}
			if(ret == null)
			{
				string path = CPathUtilities.GetEffectivePathForPath(inSchemaPath + "/" + inName + "/" + "sanim", false);
				if (path.Length > 0)
				{
					ret = ReadSAnim(path);
					if (ret != null && ret.Length > 0)
					{
						mCachedSchemaDictionaries.Add(cacheKey, ret);
					}
				}
			}

			return ret;
		}
		private static byte[] ReadSAnim(string file)
		{
			return CFileManager.GetFileContentAsByteArray(file);
		}

		/// <summary>
		/// Returns a fresh clone on every call, so callers can change loop, selector and receiver
		/// without touching the cached master. Returns null when no data can be read. The flags
		/// come from substrings of the name. For example, "ui/star_blast_anim" gives isUIAnimation
		/// true and isTutorialAnimation false.
		/// </summary>
		public CSegmentedAnimation GetSegmentedAnimation(string inName, string inSchemaPath)
		{
			CSegmentedAnimation anim = null;
			mIsCloningAnim = true;
			// A null cache entry counts as a miss, the same as a missing key.
			if(mCachedAnims.ContainsKey(inName) && mCachedAnims[inName] != null) {
				anim = mCachedAnims[inName].Clone();
			}
			if(null == anim) {
				byte[] data = GetDataForSegmentedAnimation(inName, inSchemaPath);
				if(null != data) {
					bool isTutorialAnimation = inName.Contains("tutorial_");
					bool isUIAnimation = inName.Contains("ui/");
					CSegmentedAnimation a = new CSegmentedAnimation();
					a.Init(data, isUIAnimation, isTutorialAnimation);
					// On the first load the new instance is stored in the cache and this caller,
					// like later ones, receives a clone of it.
					mCachedAnims.Add(inName, a);
					anim = a.Clone();
				}
			}
			// Cleared on both the hit and the miss path, so a later CleanUpCaches can release
			// masters again.
			mIsCloningAnim = false;
			return anim;
		}

		/// <summary>
		/// The size comes from the frame of the schema element held by the animation controller,
		/// not from the schema file. The element returned by GetSchemaElementFromName is used
		/// without a null check.
		/// </summary>
		public CSize GetSizeForSceneSchema(string inName)
		{
			CSize size = CGeometry.CSizeMake(0,0);
			CRenderElement element = SCUnityAnimationController.Instance().GetSchemaElementFromName(inName);
			size.width = element.Frame.size.width;
			size.height = element.Frame.size.height;
			return size;
		}

		/// <summary>
		/// Recursive. A text element whose text contains an underscore gets the config named by
		/// everything after the first underscore. For example, "lbl_title" applies "title". Text
		/// ending in "_" or without an underscore is left alone. Sub-elements are visited whether
		/// or not the parent is a text element.
		/// </summary>
		private void ApplyTextConfig(CRenderElement inElement)
		{
			if(null != inElement) 
			{
				CTextImageElement textElement = inElement.gameObject.GetComponent<CTextImageElement>();
				if(null != textElement)
				{
					string textTag = textElement.GetText();
					int index = textTag.IndexOf("_");
					if(index != -1)
					{
						string tag = textTag.Substring(index+1);
						if(tag.Length > 0)
						{
							SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, tag);
						}
					}
				}
	
				List<CRenderElement> subElements = inElement.GetSubElements();
				for(int i=0;i<subElements.Count; ++i) {
					ApplyTextConfig(subElements[i]);
				}
			}
		}

		/// <summary>
		/// Convenience overload: keep the schema's own frame layout, restore the caller's colour,
		/// and use the default for background loading.
		/// </summary>
		public CRenderElement LoadSceneSchemaForElement(CRenderElement inElement, CRenderScene inScene, string inSchemaName)
		{
			return LoadSceneSchemaForElement(inElement, inScene, inSchemaName, false, true);
		}

		/// <summary>
		/// Same as above but lets the caller choose useElementFrame. Colour is still restored.
		/// </summary>
		public CRenderElement LoadSceneSchemaForElement(CRenderElement inElement, CRenderScene inScene, string inSchemaName, bool useElementFrame)
		{
			return LoadSceneSchemaForElement(inElement, inScene, inSchemaName, useElementFrame, true);
		}

		/// <summary>
		/// The element's own colour, frame and z order are kept and applied again after the schema
		/// is attached, so the schema does not override how the caller placed the element. Schemas
		/// load in place, so background loading takes the same path.
		/// </summary>
		public CRenderElement LoadSceneSchemaForElement(CRenderElement inElement, CRenderScene inScene, string inSchemaName, bool useElementFrame = false, bool useElementColor = true, bool isBackgroundLoading = false)
		{
			// Old children and any previous container are removed first, so loading a second
			// schema replaces the first instead of stacking on it.
			inElement.RemoveAllChilds(false);
			if(null != inElement.m_Container)
				inElement.m_Container.RemoveFromParent();
			
			GameObject gameObje = SCUnityAnimationController.Instance().GetSchemaGameObjectFromName(inSchemaName);
			if(null != gameObje) {

				// Captured before the schema is attached so they can be written back afterwards.
				CRect elementColor	= inElement.GetColor();
				CRect elementFrame	= inElement.GetFrame();
				float zOrder		= inElement.GetZorder();

				// The schema's CRenderElement may sit on the prefab root or on its first child.
				CRenderElement element = gameObje.GetComponent<CRenderElement>();
				if (element == null)
				{
					element = gameObje.transform.GetChild(0).GetComponent<CRenderElement>();
				}

				//This parent game objects is for if it contains animated backgrounds. Since we are going to have other elements called
				// by animator component - they parent them to their first object in existance. We want to avoid that for this case!
				if(element.mParGONeeded)
                {
					element.mParGameObject.transform.SetParent(inElement.gameObject.transform, false);
				}
				else
                {
					element.transform.SetParent(inElement.gameObject.transform, false);
				}

				// The element becomes the container and inherits the caller's sorting layer so it
				// draws in the same layer.
				inElement.m_Container	= element;
				element.SortingLayer	= inElement.SortingLayer;

				element.m_ParentElement	= inElement;
				// Null handlers: no touch callbacks are wired for elements loaded this way.
				element.UpdateChildList(null,null);

				ClearUnknownGraphics(element);

				// The schema root is moved to the origin. When the root has graphics, each
				// sub-frame is shifted by half the caller's size. For example, with a 200x100
				// element a sub-element at (10,10) moves to (-90,-40), and that shifted frame also
				// becomes its original frame.
				if (useElementFrame)
				{
					//For Tutorial,  inElement frame has different frame from the schema
					if (inElement.mSubElements.Count > 0)
					{
						inElement.SetTouchRectCanBeOffset();
					}

					if (element.mSubElements.Count > 0)
					{
						element.SetSubElementsOffset(true);
					}
					element.m_Frame.origin = CGeometry.CPointZero;
					
					for(int i = 0; i < element.mSubElements.Count; i++)
					{
						if (element.Graphics.Count > 0)
						{
							CRect subFrame = element.mSubElements[i].GetFrame();
							subFrame.origin.x -=  elementFrame.size.width * 0.5f;
							subFrame.origin.y -=  elementFrame.size.height * 0.5f;
							
							element.mSubElements[i].SetFrame(subFrame,false);
							
							element.mSubElements[i].m_OriginalFrame = subFrame;
						}
					}
				}
				else if (CGeometry.CRectEqualToRect(elementFrame, CGeometry.CRectZero))
				{
					inElement.SetFrame(element.GetFrame(), false);
				}

				if (useElementColor)
				{
					inElement.SetColor(elementColor);
				}

				// Z order is restored whatever the flags, so the schema never changes where the
				// element sits in draw order.
				inElement.SetZOrder(zOrder);

				ApplyTextConfig(inElement);
			}
			else
			{
				Debug.Log ("Can't Load " +inSchemaName);
			}
			return inElement;
		}

		/// <summary>
		/// Unlike LoadSceneSchemaForElement, returns the schema's own element without parenting it
		/// anywhere, and passes the touch handlers through to UpdateChildList. A root with graphics
		/// is tinted white. Returns null, after logging, when the name is unknown.
		/// </summary>
		public CRenderElement LoadScenePrefab(string inSchemaName, string inSortingLayer="Default", CControlElement.TouchHandler inTouchBeginHandler=null, CControlElement.TouchHandler inTouchEndedHandler=null) 
		{
			CRenderElement element = null;

			GameObject gameObj = SCUnityAnimationController.Instance().GetSchemaGameObjectFromName(inSchemaName);
			if(null != gameObj) {

				element = gameObj.GetComponent<CRenderElement>();
				if(null == element) {
					element = gameObj.transform.GetChild(0).GetComponent<CRenderElement>();
				}
				element.SortingLayer = inSortingLayer;
				element.UpdateChildList(inTouchBeginHandler,inTouchEndedHandler);

				ClearUnknownGraphics(element);
				if (element.Graphics.Count > 0)
				{
					element.SetColor(SCDefaults.SC_WHITE_COLOR);
				}

				ApplyTextConfig(element);
			}
			else
			{
				Debug.Log("Can't Load : " + inSchemaName);
			}
			return element;
		}

		/// <summary>
		/// inLoadParam is a bit set. Bit 1 scales the loaded element to the caller's frame. Bit 2
		/// set keeps the frame from the data. Bit 4 set keeps the alpha from the data. When bit 2
		/// or bit 4 is clear, the caller's frame or alpha captured before Init is written back.
		/// </summary>
		public void LoadSegmentedSchemaForElement(CRenderElement inElement, CRenderScene inScene, string inSchemaName, string inSchemaPath, int inLoadParam)
		{
			byte[] data = GetDataForSegmentedSchema(inSchemaName, inSchemaPath);
			if (data != null && data.Length > 0) {
				CRect targetFrame	= inElement.GetFrame();
				float targetAlpha	= inElement.GetAlpha();

				using (MemoryStream stream = new MemoryStream(data))
				{
					using (BinaryReader reader = new BinaryReader(stream))
					{
						inElement.Init(reader, inScene, ElementType.RenderElement, true);
					}
				}

				// Example: a 100x50 target and a 200x50 loaded frame give scale (0.5, 1). The x
				// scale is outside 0.99–1.01, so the pivot becomes (100, 25), half the loaded
				// size.
				if((inLoadParam & 1) == 1)
				{
					CRect loadedFrame	= inElement.GetFrame();
					CPoint scale		= CGeometry.CPointMake(targetFrame.size.width/loadedFrame.size.width, targetFrame.size.height/loadedFrame.size.height);
					inElement.SetScaleValue(scale);
					// Only the horizontal scale decides whether the pivot is set.
					if(scale.x < 0.99f || scale.x > 1.01f) {
						//need to adjust position as scaling is from pivot
						CPoint adjustment		= CGeometry.CPointMake(0,0);
						adjustment.x			= loadedFrame.size.width * 0.5f;
						adjustment.y			= loadedFrame.size.height * 0.5f;
						inElement.m_SegAnimPivot	= adjustment;
						inElement.mIsSegAnimPivotSet= true;
					}
					// Under bit 1 the target frame is always restored after scaling, even when bit
					// 2 is set.
					inElement.SetFrame(targetFrame, false);
				}

				if((inLoadParam & 2) != 2) {
					inElement.SetFrame(targetFrame, false);
				}
				if((inLoadParam & 4) != 4) {
					inElement.SetAlpha(targetAlpha);
				}
			}
		}

		/// <summary>
		/// Gets a clone, so each element drives its own copy. All existing animations are removed
		/// and every sub-element is hidden before the animation is added. The end selector is
		/// attached only for non-looping playback. When the animation cannot be loaded, null is
		/// returned and the element is left untouched.
		/// </summary>
		public CSegmentedAnimation LoadSegmentedAnimationForElement(CRenderElement inElement, string inSchemaName, string inSchemaPath, bool shouldLoop = false, AniamtionHandler inSelector=null)
		{
			CSegmentedAnimation animation = GetSegmentedAnimation(inSchemaName, inSchemaPath);
			if(null != animation) {
				inElement.RemoveAllAnimations();
				List<CRenderElement> subElements = inElement.GetSubElements();
				for(int i=0;i<subElements.Count;++i) {
					subElements[i].SetIsVisible(false);
				}
				animation.SetLoop(shouldLoop);
				if (false == shouldLoop)
				{
					animation.SetAnimationDidEndSelector(inSelector);
				}
				inElement.AddAnimation(animation);
				animation.SetIsPaused(false);
				animation.SetAnimationReceiver(inElement);
			}
			return animation;
		}

		/// <summary>
		/// Reads the segmented schema from kSCAnimationPath into inElement, clears the root's
		/// graphics, rewrites each sub-element's first graphic according to the tag in its file
		/// name, then starts the animation of the same name. Nested "_anim" and "_schema" graphics
		/// are replaced by a loaded animator or scene schema and keep no graphic of their own.
		/// </summary>
		public CSegmentedAnimation LoadSegAnimationForElement(CRenderElement inElement, CRenderScene inScene, string inSchemaName, string inImagePath, string inAssetPath, bool shouldLoop, int inLoadParam = 1, AniamtionHandler inSelector=null)
		{
			inElement.RemoveAllChilds(false);
			string schemaPath = SCDefaults.kSCAnimationPath;
			Instance.LoadSegmentedSchemaForElement(inElement, inScene, inSchemaName, schemaPath, inLoadParam);

			inElement.ClearGraphics();

			List<CRenderElement> subElements = inElement.GetSubElements();
			for(int i=0;i<subElements.Count;++i) {
				CRenderElement element = subElements[i];
				List<string> gfx = element.GetGraphics();
				// Only the first graphic of each sub-element is inspected. Any others are dropped
				// when gfx is cleared below.
				if(gfx.Count > 0) {
					string path = gfx[0];
					// The tag is the text between the last underscore and the last dot. For
					// example, "steam_anim.png" gives "anim" and "pan_b.png" gives "b". A name
					// without either character gives an empty tag.
					int index = path.LastIndexOf("_");
					int endIndex = path.LastIndexOf(".");
					string tag = string.Empty;
					if (index != -1 && endIndex != -1)
					{
						tag = path.Substring(index + 1, endIndex - index - 1);
					}
					// The nested animation is named after the graphic, with the folder of
					// inSchemaName added in front. For example, inSchemaName "appliances/oven" and
					// graphic "bowl_smoke_anim.png" give "appliances/bowl_smoke_anim". inAssetPath
					// is a parameter, so any override assigned here also applies to the remaining
					// sub-elements in this loop.
					if(tag == "anim") {
						string schema = path.Substring(0, endIndex);
						index = inSchemaName.IndexOf("/");
						if(index != -1)
						{
							tag = inSchemaName.Substring(0,index + 1);
							schema = tag + schema;
						}

						if (schema == "appliances/bowl_smoke_anim")
						{
							inAssetPath = "assets/images/particles/smoke_sequence";
						}
						else if(schema == "ui/ribbon_blast_anim") {
							schema = "terrain/ribbon_blast_anim";
							inAssetPath = string.Empty;
						}
						else if(schema == "ui/star_blast_anim")
						{
							inAssetPath = "assets/images/particles";
						}
						path = string.Empty;
						LoadAnimationForElement(element, inScene, schema, inImagePath, inAssetPath, shouldLoop, inLoadParam, null);
					}
					else if (tag == "schema")
					{
						string schema = path.Substring(0, endIndex);
						index = inSchemaName.IndexOf("/");
						if(index != -1)
						{
							index = schema.IndexOf("schema");

							tag = schema.Substring(0, index-1);
							schema = "main_ui/" + tag;
						}
						path = string.Empty;
						LoadSceneSchemaForElement(element, inScene, schema);
						element.SetIsVisible(true);
						element.SetColor(CGeometry.CRectMake(0,0,0,0));	//hide the element
						element.ClearGraphics();
					}
					else if(inImagePath.Length > 0 && tag.Length == 1) {
						path = inImagePath;
						if(CUtilities.IsAlpha(tag[0])) {
							endIndex = inImagePath.LastIndexOf(".");
							path = path.Insert(endIndex, "_" + tag);
						}
					}
					else if(inImagePath.Length > 0 && tag.Length > 1 && tag == "attribute") {
						path = inImagePath;
					}
					else if(inAssetPath.Length > 0) {
						string fileName = CUtilities.LastPathComponent(path);
						if(fileName.IndexOf("dust_") != -1) {
							string cameraPath = "assets/images/particles";
							path = cameraPath + "/" + fileName;
						} else if(fileName.IndexOf("star_glow")!=-1) {
							string cameraPath = "assets/images/ui_graphics/level_up";
							path = cameraPath + "/" + fileName;
						}
						else {
							path = inAssetPath + "/" + fileName;
						}
						gfx.Clear();
						gfx.Add(path);
						element.SetGraphics(gfx);
					} else if(inAssetPath.Length == 0) {
						string fileName = CUtilities.LastPathComponent(path);

						string assetPath = Instance.GetAssetPathForSchema(inSchemaName, fileName);
						path = assetPath + fileName;
					}
					// A path emptied by the "anim" or "schema" branch leaves the element with no
					// graphics.
					gfx.Clear();
					if(path.Length > 0){
						gfx.Add(path);
					}


					element.SetGraphics(gfx);
					element.UseLocalizedTexture(true);


				}
			}
			// The animation starts only after every sub-element's graphics have been rewritten.
			schemaPath = SCDefaults.kSCAnimationPath;
			CSegmentedAnimation anim = Instance.LoadSegmentedAnimationForElement(inElement, inSchemaName, schemaPath, shouldLoop, inSelector);
			inElement.SetIsVisible(true);

			return anim;
		}


		/// <summary>
		/// Checks direct children only, from last to first, so when several helpers share a tag the
		/// one at the highest child index wins. Returns null when none matches.
		/// </summary>
		public CAnimatorHelper GetAnimatorWithTag(CRenderElement inElement, int inTag)
		{
			GameObject inElementGameObject = inElement.gameObject;
			
			int count = inElementGameObject.transform.childCount;
			CAnimatorHelper animatorHelperBack = null;
			for (int i = count - 1; i >= 0; --i)
			{
				GameObject goChild = inElementGameObject.transform.GetChild(i).gameObject;
				animatorHelperBack = goChild.GetComponent<CAnimatorHelper>();
				if(animatorHelperBack !=null)
				{
					if(animatorHelperBack.Tag == inTag)
					{
						return animatorHelperBack;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// When a matching animator is already running under the element it is reused. Otherwise
		/// the animator prefab is fetched and parented, and its children's graphics are rewritten.
		/// The return value is the CAnimatorHelper of the reused or new animator. It is null when a
		/// new prefab lacks a CRenderElement or an Animator.
		/// </summary>
		public CAnimatorHelper LoadAnimationForElement(CRenderElement inElement, CRenderScene inScene, string inSchemaName, 
			string inImagePath, string inAssetPath, bool shouldLoop = true, int inLoadParam=1, AniamtionSelector inSelector=null)
		{
			inElement.ClearGraphics();
			inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			bool containsAnimationAlready = false;
			
			CAnimatorHelper animatorHelperBack = null;
			
			GameObject inElementGameObject = inElement.gameObject;
			
			int count = inElementGameObject.transform.childCount;
			// Looks for a "PivotGO" child whose first child, after any "(Clone)" suffix is
			// stripped, has the schema's last path component as its name. For example,
			// "appliances/oven_anim" matches a child named "oven_anim(Clone)".
			for (int i = count - 1; i >= 0; --i)
			{
				GameObject goChild = inElementGameObject.transform.GetChild(i).gameObject;
				if (goChild != null && goChild != inElement.mSpriteGameObject)
				{
					string goChildName = goChild.name;
					if (goChildName == "PivotGO")
					{
							GameObject animatorRunningGO = goChild.transform.GetChild(0).gameObject;
						
							goChildName = animatorRunningGO.name;
						
							int cloneIndex = goChildName.LastIndexOf("(Clone)");
							// cloneIndex must be positive, so a name consisting only of "(Clone)"
							// is compared unchanged.
							if (cloneIndex > 0)
							{
								goChildName = goChildName.Remove(cloneIndex, goChildName.Length - cloneIndex);
							}
							
							string animName = SCUtilities.LastPathComponent(inSchemaName);
							if(animName == goChildName)
							{
								containsAnimationAlready = true;
								animatorHelperBack = animatorRunningGO.GetComponent<CAnimatorHelper>();
								// Replaying a non-looping animation re-enables its Animator and
								// helper at normal speed, shows it, and sets the end selector
								// (AnimatonEndWithNoLoop when none is given). A looping animation
								// that is already running is left as it is.
								if(!shouldLoop){ //shouldLoop == false
									CRenderElement animatorRunningRenderElement = animatorRunningGO.GetComponent<CRenderElement>();
									Animator animator = animatorRunningGO.GetComponent<Animator>();
									animator.enabled = true;
									animatorHelperBack.enabled = true;
									animator.speed = 1.0f;
									animatorRunningRenderElement.SetIsVisible(true);
									if(animatorRunningRenderElement != null)
									{
										if(inSelector!= null)
										{
											animatorRunningRenderElement.AnimationDidEndSelector = inSelector;
										}
										else {
											animatorRunningRenderElement.AnimationDidEndSelector = new AniamtionSelector(animatorRunningRenderElement.AnimatonEndWithNoLoop);
										}
									}
								}
							}
					}
				}
			}
			
			if (false == containsAnimationAlready)
			{
				// Frame and alpha are captured before the new prefab can change them, so the load
				// flags can restore them below.
				CRect elementFrame = inElement.GetFrame();
				float elementAlpha = inElement.GetAlpha();
				
				//Destroy any existing children
				if (inElement.m_Container != null)
				{
					Animator animator = inElement.m_Container.gameObject.GetComponent<Animator>();
					animator.Stop();
					CCoroutineCreator.Instance().StartCoroutine(CRenderElement.ReleaseObject(inElement.m_Container));
					inElement.m_Container = null;
				}
				
				GameObject prefab = SCUnityAnimationController.Instance().GetAnimationObjectWithName(inSchemaName);

				string animationZ = inElement.SortingLayer;
				CRenderElement element = prefab.GetComponent<CRenderElement>();
				element.SortingLayer = animationZ;

				CRect animatorFrame = element.GetFrame();

				inElement.m_Container = element;
				inElement.SetIsDirty(true);
				// Flags a frame change so the element refreshes its layout with the new container.
				inElement.mAnyChanges |= Changes.Frame;
				element.m_ParentElement = inElement;
				element.mParGONeeded = true;
				element.SetupPivotObject();
				element.UpdateLayerMask(element.gameObject.transform, inElementGameObject.layer);
				CPoint scaleValue = CGeometry.CPointMake(1.0f,1.0f);
				
				// Bit 1 scales the animation to the element. For example, a 100x100 element and a
				// 50x25 animator frame give scale (2, 4). The pivot is set to zero here, not to
				// half the size as in the segmented loader.
				if((inLoadParam & 1) == 1) {
					
					scaleValue = CGeometry.CPointMake((float)(elementFrame.size.width / animatorFrame.size.width), (float)(elementFrame.size.height / animatorFrame.size.height));
					
					CPoint adjustment = CGeometry.CPointMake(0,0);
					
					adjustment.x = 0.0f;
					adjustment.y = 0.0f;
					
					inElement.m_SegAnimPivot = adjustment;
					inElement.mIsSegAnimPivotSet = true;
				}
				
				// With a pivot object, the scale goes on the pivot and the prefab itself gets a
				// fixed scale of (1, -1, -2). Otherwise the prefab gets the scale directly, with y
				// negated and z set to -2.
				if (element.mParGONeeded)
				{
					element.mParGameObject.transform.localPosition = new Vector3((float)0.0f, (float)0.0f, (float)0.0f);
					element.mParGameObject.transform.SetParent(inElementGameObject.transform, false);
					element.mParGameObject.transform.localScale = new Vector3((float)scaleValue.x, (float)scaleValue.y, (float)1.0f);
					prefab.transform.localScale = new Vector3((float)1.0f, (float)-1.0f, (float)-2.0f);
				}
				else
				{
					prefab.transform.SetParent(inElementGameObject.transform, false);
					prefab.transform.localScale = new Vector3((float)scaleValue.x, (float)-scaleValue.y, (float)-2.0f);
				}
				prefab.transform.localPosition = new Vector3((float)0.0f, (float)0.0f, (float)0.0f);
				
				
				// Same bit meanings as in LoadSegmentedSchemaForElement: bit 2 keeps the
				// animator's frame and bit 4 keeps its alpha. When either bit is clear, the
				// captured value is written back.
				if((inLoadParam & 2) != 2) {
					inElement.SetFrame(elementFrame,false);
				}
				
				if((inLoadParam & 4) != 4) {
					inElement.SetAlpha(elementAlpha);
				}
				
				// Each direct child of the prefab goes through the same tag rules as
				// LoadSegAnimationForElement. Here every graphic is checked, not only the first,
				// and entries emptied by the "anim" or "schema" branch are dropped from the list.
				int subElementCount = prefab.transform.childCount;
				for (int c = 0; c < subElementCount; ++c)
				{
					
					GameObject targetGO = prefab.transform.GetChild(c).gameObject;
					CRenderElement subElement = targetGO.GetComponent<CRenderElement>();
					if(subElement != null)
					{
						if(subElement != null && subElement.Graphics != null && subElement.Graphics.Count >0)
						{
							int index = 0;
							List<string> gfx = new List<string>();
							
							for(;index < subElement.Graphics.Count; ++index)
							{
								string path = subElement.Graphics[index];
								
								int underScoreIndex = path.LastIndexOf("_");
								int endIndex = path.LastIndexOf(".");
								string tag = string.Empty;
								if (underScoreIndex != -1 && endIndex != -1)
								{
									tag = path.Substring(underScoreIndex + 1, endIndex - underScoreIndex - 1);
								}
								if(tag == "anim") {
									string schema = path.Substring(0, endIndex);
									underScoreIndex = inSchemaName.IndexOf("/");
									if(underScoreIndex != -1)
									{
										tag = inSchemaName.Substring(0,underScoreIndex + 1);
										schema = tag + schema;
									}
									
									if (schema == "appliances/bowl_smoke_anim")
									{
										inAssetPath = "assets/images/particles/smoke_sequence";
									}
									else if (schema == "ui/ribbon_blast_anim") {
										schema = "terrain/ribbon_blast_anim";
										inAssetPath = string.Empty;
									}
									else if (schema == "ui/star_blast_anim")
									{
										inAssetPath = "assets/images/particles";
									}
									path = string.Empty;
									LoadAnimationForElement(subElement, inScene, schema, inImagePath, inAssetPath, shouldLoop, inLoadParam);
								}
								else if (tag == "schema")
								{
									string schema = path.Substring(0, endIndex);
									underScoreIndex = inSchemaName.IndexOf("/");
									if(underScoreIndex != -1)
									{
										underScoreIndex = schema.IndexOf("schema");
										
										tag = schema.Substring(0, underScoreIndex-1);
										schema = "main_ui/" + tag;
									}
									path = string.Empty;
									// Unlike the segmented loader, the nested schema is hidden
									// with alpha 0.01, flipped in y, centred on the element, and
									// its sub-elements' z orders are reversed. With three
									// sub-elements, indices 0, 1 and 2 get z orders 3, 2 and 1.
									LoadSceneSchemaForElement(subElement, inScene, schema);
									subElement.SetIsVisible(true);
									subElement.SetColor(CGeometry.CRectMake(0, 0, 0, 0.01f));	//hide the element
									subElement.ClearGraphics();
                                    subElement.m_Container.SetScaleValue(CGeometry.CPointMake(1,-1));
                                    subElement.m_Container.m_SubZorderLevel = -2; // we want this to be on top
                                    CRect frame = subElement.m_Container.GetFrame();
                                    frame.origin.x = -frame.size.width * 0.5f;
                                    frame.origin.y = -frame.size.height * 0.5f;
                                    subElement.m_Container.SetFrame(frame, false);

                                    List<CRenderElement> ceArr = subElement.m_Container.GetSubElements();
                                    for (int e = ceArr.Count - 1; e >= 0; e--){
                                        CRenderElement ce = ceArr[e];
                                        ce.SetZOrder(ceArr.Count-e);
                                    }
                                    
								}
								else if(inImagePath.Length > 0 && tag.Length == 1) {
									path = inImagePath;
									if(CUtilities.IsAlpha(tag[0])) {
										endIndex = inImagePath.LastIndexOf(".");
										path = path.Insert(endIndex, "_" + tag);
									}
								}
								else if(inImagePath.Length > 0 && tag.Length > 1 && tag == "attribute") {
									path = inImagePath;
								}
								else if(inAssetPath.Length > 0) {
									string fileName = CUtilities.LastPathComponent(path);
									if(fileName.IndexOf("dust_") != -1) {
										string cameraPath = "assets/images/particles";
										path = cameraPath + "/" + fileName;
									} else if(fileName.IndexOf("star_glow")!=-1) {
										string cameraPath = "assets/images/ui_graphics/level_up";
										path = cameraPath + "/" + fileName;
									}
									else {
										path = inAssetPath + "/" + fileName;
									}
								} else if(inAssetPath.Length == 0) {
									string fileName = CUtilities.LastPathComponent(path);
									string assetPath = Instance.GetAssetPathForSchema(inSchemaName, fileName);
									path = assetPath + fileName;
								}
								if(path.Length > 0) {
									gfx.Add(path);
								}
							}
							// Graphics are replaced only when at least one path survived.
							// Otherwise the child keeps its original list.
							if (gfx.Count > 0)
							{
								subElement.Graphics = gfx;
								subElement.SetIsDirty(true);
	
								//If we don't change the alpha of the images, they will still take the original colour of the sobj element
								CRect originalColor = subElement.GetColor();
								subElement.SetColor (SCDefaults.SC_LIGHT_FADED_COLOR);
								subElement.SetColor(originalColor);
							}
							
							// Runs for every child that had graphics, even when none of its paths
							// survived.
							subElement.Start ();
							subElement.UpdateGameObejctComponentsBegin();
						}
						// Every child with a CRenderElement takes the parent's sorting layer,
						// whether or not it had graphics.
						subElement.SortingLayer = animationZ;
						subElement.UpdateSortingLayer();
					}
				}
				
				
				CRenderElement animationRunningElement = prefab.GetComponent<CRenderElement>();
				Animator animationRunningAnimator = prefab.GetComponent<Animator>();

				if(animationRunningElement != null && animationRunningAnimator != null)
				{
					// The prefab's own controller becomes the base. The loop override is then
					// replaced by a controller looked up under the schema name plus "_loop", for
					// example "terrain/blast_anim_loop".
					animationRunningElement.BaseController = animationRunningAnimator.runtimeAnimatorController;
					animationRunningElement.OverrideLoopController = animationRunningAnimator.runtimeAnimatorController;
					
					string loopAnimatorName = inSchemaName + "_loop";
					animationRunningElement.OverrideLoopController = SCUnityAnimationController.Instance().GetAnimationControllerWithName(loopAnimatorName);
					
					animationRunningAnimator.updateMode = AnimatorUpdateMode.Normal;
					animationRunningAnimator.cullingMode = AnimatorCullingMode.CullCompletely;
					
					// The helper is added if the prefab lacks one. It is what this method returns
					// on the new-load path.
					animatorHelperBack = animationRunningElement.gameObject.GetComponent<CAnimatorHelper>();
					if(null == animatorHelperBack)
					{
						animatorHelperBack = animationRunningElement.gameObject.AddComponent<CAnimatorHelper>();
					}
				}
				
				// Non-looping playback gets an end selector, defaulting to AnimatonEndWithNoLoop
				// when none is supplied.
				if(!shouldLoop && animationRunningElement != null) { //shouldLoop == false
					
					if(inSelector!= null)
					{
						animationRunningElement.AnimationDidEndSelector = inSelector;
					}
					else {
						animationRunningElement.AnimationDidEndSelector = new AniamtionSelector(animationRunningElement.AnimatonEndWithNoLoop);
					}
				}
			}
			// The element is shown on both the reuse path and the new-load path.
			inElement.SetIsVisible(true);
			return animatorHelperBack;
		}

		/// <summary>
		/// Unlike GetSegmentedAnimation, builds a new instance from the cached bytes on every call,
		/// with no master kept. It is always initialised as a UI, non-tutorial animation, and it
		/// loops over every frame. For example, 12 frames give a loop range of 0 to 11. Returns
		/// null when no data is found.
		/// </summary>
		public CSegmentedAnimation LoadGuideAnimationForElement(CRenderElement inElement, string inSchemaName, bool shouldLoop = false, AniamtionHandler inSelector=null)
		{
			string path = SCDefaults.kSCAnimationPath;
			CSegmentedAnimation animation = null;
			
			byte[] data = Instance.GetDataForSegmentedAnimation(inSchemaName,path);
			if(data != null) {
				animation = new CSegmentedAnimation();
				animation.Init(data, true, false);
				animation.SetLoop(shouldLoop);
				animation.SetIsGuide(true);
				animation.SetLoopStartIndex(0);
				animation.SetLoopEndIndex((int)(animation.GetFrameCount()-1u));
				if(!shouldLoop) {
					animation.SetAnimationDidEndSelector(inSelector);
				}
				inElement.AddAnimation(animation);
				animation.SetAnimationReceiver(inElement);
				animation.AlwaysPlay = true;
				animation.SetIsPaused(false);
			}
			return animation;
		}


		//Should always return a trailing /
		public string GetAssetPathForSchema(string inSchemaPath, string inImageName)
		{
			string assetPath = string.Empty;
			if(inSchemaPath == "terrain/ribbon_blast_anim" || inSchemaPath == "terrain/blast_anim") {
				assetPath = SCDefaults.kSCImagePath +"/particles/";
			} else if(inSchemaPath == "terrain/construction_hammer_anim") {
				//During animator loading we cannot distinguish resources and conform it to extended single sequence
				//Based on the name prefix here we select proper path.
				int index = inImageName.IndexOf("dust_");
				if(-1 == index) {
					assetPath = SCDefaults.kSCImagePath + "/terrain/";
				} else {
					assetPath = SCDefaults.kSCImagePath +"/particles/";
				}
			}
			return assetPath;
		}

		/// <summary>
		/// Loads the map once and applies the scale only on that first load. Later calls return the
		/// same instance until mBaseTileMap is reset.
		/// </summary>
		public CTileMap GetBaseTileMap()
		{
			if(null == mBaseTileMap) {
				mBaseTileMap = CTileMapManager.Instance().LoadTileMapFromFile(SCDefaults.SC_MAP_NAME);
				mBaseTileMap.SetMapScale(SCDefaults.kTileMapTileScale);
			}
			return mBaseTileMap;
		}

	}


}
