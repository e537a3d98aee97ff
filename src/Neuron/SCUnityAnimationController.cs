/*
 * Keeps named lookups of prefabs and animator controllers, filled in the Inspector as parallel
 * name and object lists, and hands out copies of them by name. Awake turns each pair of lists into
 * a dictionary and starts a warm-up. Update then clones the stored render and control templates
 * into two hidden pools, one of each per 0.075 seconds, until the caps of 1000 and 200 are
 * reached. GetClonedRenderElement and GetClonedControlElement take from the front of those pools
 * first and instantiate only when a pool is empty. Schema lookups pick a device-specific UI prefab
 * for names containing "main_ui/" and a general prefab for all other names.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	public class SCUnityAnimationController:MonoBehaviour
	{
		/// <summary>
		/// Each object list is paired by index with the names list below it. Awake reads name i for
		/// object i, so the names list must be at least as long and in the same order.
		/// </summary>
		public List<GameObject> m_PrefabList = new List<GameObject>();
		public List<string> m_PrefabNames = new List<string>();
		public List<RuntimeAnimatorController> m_AnimatorControllerList = new List<RuntimeAnimatorController>();
		public List<string> m_AnimatorControllerNames = new List<string>();
		public List<GameObject> m_SchemaPrefabList = new List<GameObject>();
		public List<string> m_SchemaPrefabNames = new List<string>();
		public List<GameObject> m_SchemaiPadUIPrefabList = new List<GameObject>();
		public List<string> m_SchemaiPadUIPrefabNames = new List<string>();
		public List<GameObject> m_SchemaiPhoneUIPrefabList = new List<GameObject>();
		public List<string> m_SchemaiPhoneUIPrefabNames = new List<string>();
		public List<GameObject> m_SchemaiPhone5UIPrefabList = new List<GameObject>();
		public List<string> m_SchemaiPhone5UIPrefabNames = new List<string>();
		/// <summary>
		/// Template cloned for render elements when the pool is empty; its CRenderElement must sit
		/// on the first child, not the root.
		/// </summary>
		public GameObject m_StoredRenderElement;
		public GameObject m_StoredControlElement;
		/// <summary>
		/// Name-to-object maps rebuilt from the Inspector lists in Awake. Every lookup reads these
		/// maps, so changes to the public lists after Awake are not seen.
		/// </summary>
		Dictionary<string, GameObject> m_PrefabNameMap = new Dictionary<string, GameObject>();
		Dictionary<string, RuntimeAnimatorController> m_AnimatorControllerNameMap = new Dictionary<string, RuntimeAnimatorController>();
		Dictionary<string, GameObject> m_SchemaPrefabNameMap = new Dictionary<string, GameObject>();
		Dictionary<string, GameObject> m_SchemaiPadUIPrefabNameMap = new Dictionary<string, GameObject>();
		Dictionary<string, GameObject> m_SchemaiPhoneUIPrefabNameMap = new Dictionary<string, GameObject>();
		Dictionary<string, GameObject> m_SchemaiPhone5UIPrefabNameMap = new Dictionary<string, GameObject>();
		
		//-------------------------------------
		static SCUnityAnimationController s_GlobalRef = null;
		/// <summary>
		/// Returns the shared controller, finding it on a scene object named "AnimationHolder" or
		/// creating that object under the interface utility parent. Once s_GlobalRef is set, here
		/// or in Awake, no further search is made.
		/// </summary>
		public static SCUnityAnimationController Instance()
		{
			if (s_GlobalRef == null)
			{
				GameObject lInterfaceUtilityParent = InterfaceUtility.GetInterfaceUtilityParent();
				GameObject lSCUnityAnimationControllerObject = GameObject.Find("AnimationHolder");
				if (lSCUnityAnimationControllerObject == null)
				{
					lSCUnityAnimationControllerObject = new GameObject("AnimationHolder");
					lSCUnityAnimationControllerObject.transform.parent = lInterfaceUtilityParent.transform;
					s_GlobalRef = lSCUnityAnimationControllerObject.AddComponent<SCUnityAnimationController>();
				}
				else
				{
					// An existing AnimationHolder is reused as it is; if it carries no
					// SCUnityAnimationController, s_GlobalRef stays null and the next call
					// searches again.
					s_GlobalRef = lSCUnityAnimationControllerObject.GetComponent<SCUnityAnimationController>();
				}
			}
			return s_GlobalRef;
		}
		
		void Awake()
		{
			// Awake overwrites the static reference, so the controller that wakes last is the one
			// Instance returns.
			s_GlobalRef = this;
			m_PrefabNameMap.Clear();
			m_AnimatorControllerNameMap.Clear();
			m_SchemaPrefabNameMap.Clear();
			m_SchemaiPadUIPrefabNameMap.Clear();
			m_SchemaiPhoneUIPrefabNameMap.Clear();
			m_SchemaiPhone5UIPrefabNameMap.Clear();
			// Dictionary.Add throws on a duplicate or null name, and an index past the end of a
			// names list throws. Either one stops Awake before the later maps and the pool
			// settings are set up.
			for (int i = 0; i < m_PrefabList.Count; ++i)
			{
				GameObject lPrefab = m_PrefabList[i];
				string lPrefabName = m_PrefabNames[i];
				m_PrefabNameMap.Add(lPrefabName, lPrefab);
			}
			for (int i = 0; i < m_AnimatorControllerList.Count; ++i)
			{
				RuntimeAnimatorController lAnimatorController = m_AnimatorControllerList[i];
				string lAnimatorControllerName = m_AnimatorControllerNames[i];
				m_AnimatorControllerNameMap.Add(lAnimatorControllerName, lAnimatorController);
			}
			for (int i = 0; i < m_SchemaPrefabList.Count; ++i)
			{
				GameObject lPrefab = m_SchemaPrefabList[i];
				string lPrefabName = m_SchemaPrefabNames[i];
				m_SchemaPrefabNameMap.Add(lPrefabName, lPrefab);
			}
			for (int i = 0; i < m_SchemaiPadUIPrefabList.Count; ++i)
			{
				GameObject lPrefab = m_SchemaiPadUIPrefabList[i];
				string lPrefabName = m_SchemaiPadUIPrefabNames[i];
				m_SchemaiPadUIPrefabNameMap.Add(lPrefabName, lPrefab);
			}
			for (int i = 0; i < m_SchemaiPhoneUIPrefabList.Count; ++i)
			{
				GameObject lPrefab = m_SchemaiPhoneUIPrefabList[i];
				string lPrefabName = m_SchemaiPhoneUIPrefabNames[i];
				m_SchemaiPhoneUIPrefabNameMap.Add(lPrefabName, lPrefab);
			}
			for (int i = 0; i < m_SchemaiPhone5UIPrefabList.Count; ++i)
			{
				GameObject lPrefab = m_SchemaiPhone5UIPrefabList[i];
				string lPrefabName = m_SchemaiPhone5UIPrefabNames[i];
				m_SchemaiPhone5UIPrefabNameMap.Add(lPrefabName, lPrefab);
			}
			
			// Template presence is checked only once, here; assigning a template after Awake does
			// not enable cloning for that pool.
			mHasStoredRenderElement = m_StoredRenderElement != null;
			mHasStoredControlElement = m_StoredControlElement != null;
			// Pool warm-up in Update begins at once; set CanCloneNewObjectInUpdate to false to
			// pause it.
			m_CanCloneNewObjectInUpdate = true;
			// Capacity is sized to the cap up front so the list does not reallocate while Update
			// fills it.
			m_RenderElementPool.Capacity = m_MaxRenderElementPoolSize;
			m_RenderElementPool.Clear();
			m_ControlElementPool.Capacity = m_MaxControlElementPoolSize;
			m_ControlElementPool.Clear();
		}
		
		/// <summary>
		/// Upper bounds for the Update warm-up only. When callers take elements out, Update adds
		/// more until the bound is reached again.
		/// </summary>
		private const int m_MaxRenderElementPoolSize = 1000;
		private const int m_MaxControlElementPoolSize = 200;
		private bool mHasStoredRenderElement;
		private bool mHasStoredControlElement;
		
		public bool CanCloneNewObjectInUpdate
		{
			get { return m_CanCloneNewObjectInUpdate; }
			set { m_CanCloneNewObjectInUpdate = value; }
		}
		
		/// <summary>
		/// Returns a fresh instance of the prefab registered under inAnimName, or null for an
		/// unknown name; a null name makes ContainsKey throw.
		/// </summary>
		public GameObject GetAnimationObjectWithName(string inAnimName)
		{
			GameObject lReturnedObject = null;
			if (m_PrefabNameMap.ContainsKey(inAnimName))
			{
				lReturnedObject = Instantiate(m_PrefabNameMap[inAnimName]);
			}
			return lReturnedObject;
		}
		
		/// <summary>
		/// Instantiates a copy of the registered controller asset, so changes to the result leave
		/// the shared asset untouched; returns null for an unknown name.
		/// </summary>
		public RuntimeAnimatorController GetAnimationControllerWithName(string inName)
		{
			RuntimeAnimatorController lReturnedObject = null;
			if (m_AnimatorControllerNameMap.ContainsKey(inName))
			{
				lReturnedObject = Instantiate(m_AnimatorControllerNameMap[inName]);
			}
			return lReturnedObject;
		}
		
		public GameObject GetSchemaGameObjectFromName(string inSchemaName)
		{
			GameObject lReturnedObject = null;
			// Any name containing "main_ui/" is treated as device UI and never falls back to the
			// general schema map; all other names use only that map.
			if (inSchemaName.IndexOf("main_ui/") >= 0)
			{
				bool lIsSet = false;
				// UI fallback order: the iPhone5 map only when the schema type is iPhone5, then
				// the iPhone map for iPhone or iPhone5, then the iPad map for any type. For
				// example, with type iPhone5 and a name held only in the iPad map, both phone
				// checks miss and the iPad prefab is instantiated.
				if (StarChef.SCSchemaManager.GetSchemaType() == StarChef.SCSchemaType.eSCSchemaTypeIPhon5 && m_SchemaiPhone5UIPrefabNameMap.ContainsKey(inSchemaName))
				{
					lReturnedObject = Instantiate(m_SchemaiPhone5UIPrefabNameMap[inSchemaName]);
					lIsSet = true;
				}
				if (!lIsSet)
				{
					if (StarChef.SCSchemaManager.GetSchemaType() == StarChef.SCSchemaType.eSCSchemaTypeIPhone || StarChef.SCSchemaManager.GetSchemaType() == StarChef.SCSchemaType.eSCSchemaTypeIPhon5)
					{
						if (m_SchemaiPhoneUIPrefabNameMap.ContainsKey(inSchemaName))
						{
							lReturnedObject = Instantiate(m_SchemaiPhoneUIPrefabNameMap[inSchemaName]);
							lIsSet = true;
						}
					}
				}
				if (!lIsSet)
				{
					if (m_SchemaiPadUIPrefabNameMap.ContainsKey(inSchemaName))
					{
						lReturnedObject = Instantiate(m_SchemaiPadUIPrefabNameMap[inSchemaName]);
					}
				}
			}
			else
			{
				if (m_SchemaPrefabNameMap.ContainsKey(inSchemaName))
				{
					lReturnedObject = Instantiate(m_SchemaPrefabNameMap[inSchemaName]);
				}
			}
			return lReturnedObject;
		}
		
		/// <summary>
		/// Same selection rules as GetSchemaGameObjectFromName, but nothing is instantiated. The
		/// CRenderElement returned belongs to the stored prefab itself and is searched for on the
		/// root, then on its first child.
		/// </summary>
		public CRenderElement GetSchemaElementFromName(string inSchemaName)
		{
			CRenderElement lReturnedElement = null;
			
			if (inSchemaName.IndexOf("main_ui/") >= 0)
			{
				bool lIsSet = false;
				if (StarChef.SCSchemaManager.GetSchemaType() == StarChef.SCSchemaType.eSCSchemaTypeIPhon5 && m_SchemaiPhone5UIPrefabNameMap.ContainsKey(inSchemaName))
				{
					GameObject lObj = m_SchemaiPhone5UIPrefabNameMap[inSchemaName];
					lReturnedElement = lObj.GetComponent<CRenderElement>();
					if (lReturnedElement == null)
					{
						// GetChild(0) needs the prefab to have a child when the root lacks the
						// component; the result is still null if that child lacks it too.
						lReturnedElement = lObj.transform.GetChild(0).GetComponent<CRenderElement>();
					}
					lIsSet = true;
				}
				
				if (!lIsSet)
				{
					if (StarChef.SCSchemaManager.GetSchemaType() == StarChef.SCSchemaType.eSCSchemaTypeIPhone || StarChef.SCSchemaManager.GetSchemaType() == StarChef.SCSchemaType.eSCSchemaTypeIPhon5)
					{
						if (m_SchemaiPhoneUIPrefabNameMap.ContainsKey(inSchemaName))
						{
							GameObject lObj = m_SchemaiPhoneUIPrefabNameMap[inSchemaName];
							lReturnedElement = lObj.GetComponent<CRenderElement>();
							if (lReturnedElement == null)
							{
								lReturnedElement = lObj.transform.GetChild(0).GetComponent<CRenderElement>();
							}
							lIsSet = true;
						}
					}
				}
				if (!lIsSet)
				{
					if (m_SchemaiPadUIPrefabNameMap.ContainsKey(inSchemaName))
					{
						GameObject lObj = m_SchemaiPadUIPrefabNameMap[inSchemaName];
						lReturnedElement = lObj.GetComponent<CRenderElement>();
						if (lReturnedElement == null)
						{
							lReturnedElement = lObj.transform.GetChild(0).GetComponent<CRenderElement>();
						}
					}
				}
			}
			else
			{
				if (m_SchemaPrefabNameMap.ContainsKey(inSchemaName))
				{
					GameObject lObj = m_SchemaPrefabNameMap[inSchemaName];
					lReturnedElement = lObj.GetComponent<CRenderElement>();
					if (lReturnedElement == null)
					{
						lReturnedElement = lObj.transform.GetChild(0).GetComponent<CRenderElement>();
					}
				}
			}
			return lReturnedElement;
		}
		
		/// <summary>
		/// Pools hold root objects of clones, inactive and parented under this controller, with the
		/// element component on each root's first child. Within this class, entries are added only
		/// through the inGenerateForPool path.
		/// </summary>
		List<GameObject> m_RenderElementPool = new List<GameObject>();
		List<GameObject> m_ControlElementPool = new List<GameObject>();
		/// <summary>
		/// With inGenerateForPool false, this takes the oldest pooled clone, activates it and moves
		/// it to the scene root, or instantiates one if the pool is empty. With true, it always
		/// instantiates, stores the clone in the pool and still returns its element. It returns
		/// null when the pool is empty and no template was present at Awake.
		/// </summary>
		public CRenderElement GetClonedRenderElement(bool inGenerateForPool = false)
		{
			CRenderElement lReturnedElement = null;
			if (m_RenderElementPool.Count > 0 && !inGenerateForPool)
			{
				GameObject lObj = m_RenderElementPool[0];
				lObj.SetActive(true);
				lObj.transform.SetParent(null);
				lReturnedElement = lObj.transform.GetChild(0).GetComponent<CRenderElement>();
				m_RenderElementPool.RemoveAt(0);
			}
			else if (mHasStoredRenderElement)
			{
				GameObject lObj = Instantiate(m_StoredRenderElement);
				lReturnedElement = lObj.transform.GetChild(0).GetComponent<CRenderElement>();
				// Set on every new clone, pooled or not; clones taken from the pool at the top are
				// not marked again.
				lReturnedElement.mAnyChanges = Changes.Frame | Changes.Color | Changes.Alpha | Changes.Visibility | Changes.Scale | Changes.Skew | Changes.Graphics | Changes.Shader | Changes.ZOrder;
				if (inGenerateForPool)
				{
					lObj.transform.SetParent(gameObject.transform);
					lObj.SetActive(false);
					m_RenderElementPool.Add(lObj);
				}
				else
				{
				}
			}
			return lReturnedElement;
		}
		
		/// <summary>
		/// Mirrors GetClonedRenderElement for control elements, without setting change flags on new
		/// clones.
		/// </summary>
		public CControlElement GetClonedControlElement(bool inGenerateForPool = false)
		{
			CControlElement lReturnedElement = null;
			if (m_ControlElementPool.Count > 0 && !inGenerateForPool)
			{
				GameObject lObj = m_ControlElementPool[0];
				lObj.SetActive(true);
				lObj.transform.SetParent(null);
				lReturnedElement = lObj.transform.GetChild(0).GetComponent<CControlElement>();
				m_ControlElementPool.RemoveAt(0);
			}
			else if (mHasStoredControlElement)
			{
				GameObject lObj = Instantiate(m_StoredControlElement);
				lReturnedElement = lObj.transform.GetChild(0).GetComponent<CControlElement>();
				if (inGenerateForPool)
				{
					lObj.transform.SetParent(gameObject.transform);
					lObj.SetActive(false);
					m_ControlElementPool.Add(lObj);
				}
				else
				{
				}
			}
			return lReturnedElement;
		}
		
		float m_NextCloneTime = 0.0f;
		bool m_CanCloneNewObjectInUpdate = false;
		/// <summary>
		/// Each time Time.time passes the next clone time, this adds at most one clone to each
		/// pool, then waits 0.075 seconds. Starting empty, the control pool reaches 200 after about
		/// 200 × 0.075 = 15 seconds and the render pool reaches 1000 after about 75 seconds, if
		/// nothing is taken meanwhile.
		/// </summary>
		void Update()
		{
			if (m_CanCloneNewObjectInUpdate)
			{
				if (Time.time > m_NextCloneTime)
				{
					if (m_RenderElementPool.Count < m_MaxRenderElementPoolSize)
					{
						GetClonedRenderElement(true);
					}
					if (m_ControlElementPool.Count < m_MaxControlElementPoolSize)
					{
						GetClonedControlElement(true);
					}
					// The timer advances even when both pools are full or a template is missing,
					// so the checks recur at the same rate.
					m_NextCloneTime = Time.time + 0.075f;
				}
			}
		}
	}
}
