using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// Knows the screens: finds a screen class by name in the registered namespaces, makes its
	/// GameObject and scene component, builds it and makes it the current screen. Also holds
	/// the schema search paths and the visible rect.
	/// </summary>
	public class CSceneManager
	{
		private static CSceneManager _instance = null;

		private List<string> mNameSpaces = new List<string>();
		private List<string> mSchemaPaths = new List<string>();
		private Dictionary<string, CRenderScene> mScenes = new Dictionary<string, CRenderScene>();
		private CRenderScene mCurrentScene;
		private CRect mVisibleRect;
		private bool mIsVisibleRectSet;

		public static CSceneManager Instance()
		{
			if (_instance == null)
			{
				_instance = new CSceneManager();
			}
			return _instance;
		}

		public static Camera MainCamera
		{
			get { return Camera.main; }
		}

		public void RegisterNameSpace(string inNameSpace)
		{
			if (!mNameSpaces.Contains(inNameSpace))
			{
				mNameSpaces.Add(inNameSpace);
			}
		}

		/// <summary>
		/// The class named inName in the registered namespaces (then the Neuron namespace, then
		/// no namespace), or null.
		/// </summary>
		public Type GetClassForName(string inName)
		{
			Assembly assembly = typeof(CSceneManager).Assembly;
			for (int i = 0; i < mNameSpaces.Count; i++)
			{
				Type type = assembly.GetType(mNameSpaces[i] + "." + inName);
				if (type != null)
				{
					return type;
				}
			}
			return assembly.GetType("Neuron." + inName) ?? assembly.GetType(inName);
		}

		/// <summary>
		/// A new element of the named class on its own GameObject, as its CRenderElement
		/// (a control gets a CRenderElement with a CControlElement beside it), or null for an
		/// unknown class.
		/// </summary>
		public object GetObjectForClassName(string inClassName)
		{
			Type type = GetClassForName(inClassName);
			if (type == null || !typeof(Component).IsAssignableFrom(type))
			{
				DebugLog.Log("CSceneManager: unknown element class " + inClassName);
				return null;
			}
			GameObject go = new GameObject(inClassName);
			Component component = go.AddComponent(type);
			CRenderElement element = component as CRenderElement;
			if (element == null)
			{
				element = go.GetComponent<CRenderElement>();
			}
			return element;
		}

		/// <summary>
		/// Makes the screen class named inScreenName (searched in the registered namespaces) on
		/// a new GameObject and navigates to it. A class that is not a CRenderScene itself gets
		/// one beside it.
		/// </summary>
		public void NavigateToScreen(string inScreenName)
		{
			Type type = GetClassForName(inScreenName);
			if (type == null || !typeof(Component).IsAssignableFrom(type))
			{
				DebugLog.Log("CSceneManager: no screen class " + inScreenName);
				return;
			}
			GameObject go = new GameObject(inScreenName);
			CRenderScene scene = go.AddComponent(type) as CRenderScene;
			if (scene == null)
			{
				scene = go.GetComponent<CRenderScene>();
				if (scene == null)
				{
					scene = go.AddComponent<CRenderScene>();
				}
			}
			NavigateToScreen(scene, true);
		}

		/// <summary>
		/// Makes inScene, a screen its maker has built, the current screen.
		/// </summary>
		public void NavigateToScreen(CRenderScene inScene)
		{
			NavigateToScreen(inScene, false);
		}

		/// <summary>
		/// Makes inScene the current screen, building it when inBuild is set, with its forward
		/// transition callbacks around the build.
		/// </summary>
		private void NavigateToScreen(CRenderScene inScene, bool inBuild)
		{
			if (inScene == null)
			{
				return;
			}
			string name = inScene.gameObject.name;
			mScenes[name] = inScene;
			mCurrentScene = inScene;
			if (inScene.m_ScreenForwardTransitionWillBegin != null)
			{
				inScene.m_ScreenForwardTransitionWillBegin();
			}
			if (inBuild)
			{
				inScene.BuildUIFromSchema(name);
			}
			if (inScene.m_ScreenForwardTransitionDidEnd != null)
			{
				inScene.m_ScreenForwardTransitionDidEnd();
			}
			// A screen of several scenes passes the transition on to each of its scenes.
			CRenderMultipleScene multiple = inScene.GetComponent<CRenderMultipleScene>();
			for (int i = 0; multiple != null && i < multiple.mRenderSceneList.Count; i++)
			{
				CRenderScene scene = multiple.mRenderSceneList[i].GetComponent<CRenderScene>();
				scene.m_ScreenForwardTransitionWillBegin?.Invoke();
				scene.m_ScreenForwardTransitionDidEnd?.Invoke();
			}
		}

		public CRenderScene CurrentScene()
		{
			return mCurrentScene;
		}

		public CRenderScene SceneNamed(string inName)
		{
			CRenderScene scene;
			return mScenes.TryGetValue(inName, out scene) ? scene : null;
		}

		public void SetSchemaPaths(List<string> inPaths)
		{
			mSchemaPaths = new List<string>(inPaths);
		}

		/// <summary>
		/// The path of the first schema file "&lt;schema path&gt;/&lt;name&gt;.json" that exists,
		/// searching the schema paths in order ("assets/schemas_u" when none are set), or "".
		/// </summary>
		public string GetEffectiveSchemaPath(string inSchemaName)
		{
			List<string> paths = mSchemaPaths.Count > 0 ? mSchemaPaths : new List<string> { "assets/schemas_u" };
			for (int i = 0; i < paths.Count; i++)
			{
				string path = CPathUtilities.GetEffectivePathForPath(paths[i] + "/" + inSchemaName + ".json", false);
				if (path.Length > 0)
				{
					return path;
				}
			}
			return string.Empty;
		}

		public void SetVisibleRect(CRect inRect)
		{
			mVisibleRect = inRect;
			mIsVisibleRectSet = true;
		}

		/// <summary>
		/// The visible rect; until one is set, the whole screen.
		/// </summary>
		public CRect GetVisibleRect()
		{
			if (!mIsVisibleRectSet)
			{
				CSize size = CGameManagerWrapper.GetScreenSize();
				return CGeometry.CRectMake(0, 0, size.width, size.height);
			}
			return mVisibleRect;
		}
	}
}
