/*
 * Keeps five lists of reusable GameObjects, one per ElementType, behind a singleton created under
 * the interface utility parent. Instance creates the holder and runs Init, which allocates each
 * list with room for 5000 entries. Here only the ParentObject list is filled, with inactive empty
 * objects parented under the singleton. Spawn removes the front object of the requested list,
 * resets its transform and returns it, and ReleasePool destroys everything still pooled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Neuron;


public class SCUnityObjectController: MonoBehaviour
{
	List<GameObject> mGameObjectsPool;
	List<GameObject> mRenderElementPool;
	List<GameObject> mTextElementPool;
	List<GameObject> mListElementPool;
	List<GameObject> mSpriteObjectPool;
	
	float mNextSpawn = 0.0f;
	bool mCanSpawnNewObjectInUpdate = false;
	/// <summary>
	/// Target count for GenerateAndAddToPool; the Update fill stops at mMaxPoolSize, and mCapacity
	/// only preallocates list storage.
	/// </summary>
	int mInitialPoolSize = 5000;
	int mMaxPoolSize = 3000;
	int mCapacity = 5000;
	
	//-------------------------------------
	static SCUnityObjectController s_globalRef = null;
	/// <summary>
	/// No scene search is made: the first call always creates a new holder object, adds the
	/// component and calls Init.
	/// </summary>
	public static SCUnityObjectController Instance()
	{
		if(s_globalRef == null)
		{
			GameObject lInterfaceUtilityParent = InterfaceUtility.GetInterfaceUtilityParent();
			GameObject lGameObject = new GameObject();
			lGameObject.name = "SCUnityObjectController";           
			lGameObject.transform.parent = lInterfaceUtilityParent.transform;
			s_globalRef = lGameObject.AddComponent<SCUnityObjectController>();
			s_globalRef.Init();
		}
		return s_globalRef;
	}
	
	//-------------------------------------
	void Init()
	{
		if (mGameObjectsPool == null)
		{
			mGameObjectsPool = new List<GameObject>(mCapacity);
		}
		
		if (mRenderElementPool == null)
		{
			mRenderElementPool = new List<GameObject>(mCapacity);
		}
		
		if (mTextElementPool == null)
		{
			mTextElementPool = new List<GameObject>(mCapacity);
		}
		
		if (mListElementPool == null)
		{
			mListElementPool = new List<GameObject>(mCapacity);
		}
        
		if (mSpriteObjectPool == null)
		{
			mSpriteObjectPool = new List<GameObject>(mCapacity);
		}
		mIsJustAwaked = true;
	}
	
	bool mCanAddToPool = false;
	/// <summary>
	/// Adds up to mInitialPoolSize objects and yields after every hundredth one, since j is the
	/// count added so far: the pause comes after items 100, 200 and so on. After each pause it
	/// stops if mCanAddToPool has been cleared, and either way it ends by clearing both flags.
	/// </summary>
	IEnumerator GenerateAndAddToPool()
	{
		int i = 0;
		while (i < mInitialPoolSize)
		{
			AddAnItemToPool();
			var j = i + 1;
			if (j % 100 == 0)
			{
				yield return new WaitForSeconds(0.0001f);
				if (!mCanAddToPool) break;
			}
			i++;
		}
		mCanAddToPool = false;
		mIsJustAwaked = false;
	}
	
	bool mIsJustAwaked;
	/// <summary>
	/// Records the request only while mIsJustAwaked is true, before GenerateAndAddToPool has
	/// finished.
	/// </summary>
	public void GenerateInitialGameObjects(bool shouldAddToPool = true)
	{
		if (mIsJustAwaked)
		{
			mCanAddToPool = shouldAddToPool;
			if (shouldAddToPool)
			{
			}
		}
	}
	
	public void AddAnItemToPool()
	{
		GameObject nGo = new GameObject("ParamGo");	       
		nGo.SetActive(false);
		// Parents to s_globalRef, so Instance must have run first.
		nGo.transform.parent = s_globalRef.transform;
		mGameObjectsPool.Add(nGo);
	}
	
	//-------------------------------------
	void Update()
	{
		// When enabled, adds one ParentObject item per 0.075 seconds while that pool holds fewer
		// than 3000; the timer moves only when an item is added.
		if (mCanSpawnNewObjectInUpdate)
		{
			if (Time.time > mNextSpawn)
			{
				if (mGameObjectsPool.Count < mMaxPoolSize)
				{
					AddAnItemToPool();
					mNextSpawn = Time.time + 0.075f;
				}
			}
		}
	}
	
	/// <summary>
	/// Spawn and return the Object from pool of Objects.
	/// </summary>
	/// <returns> Object. </returns>
	public GameObject Spawn(ElementType inType = ElementType.ParentObject)
	{
		GameObject outGo =null;
		
		switch(inType)
		{
		case ElementType.ParentObject:
			if (mGameObjectsPool.Count > 0)
			{
				outGo = mGameObjectsPool[0];
				mGameObjectsPool.RemoveAt(0);
			}
			break;
            
		case ElementType.RenderElement:
			if (mRenderElementPool.Count > 0)
			{
				outGo = mRenderElementPool[0];
				mRenderElementPool.RemoveAt(0);
			}
			break;
			
		case ElementType.TextElement:
			if (mTextElementPool.Count > 0)
			{
				outGo = mTextElementPool[0];
				mTextElementPool.RemoveAt(0);
			}
			break;
	                    
		case ElementType.ListElement:
			if (mListElementPool.Count > 0)
			{
				outGo = mListElementPool[0];
				mListElementPool.RemoveAt(0);
			}
			break;
			
		case ElementType.SpriteObject:
			if (mSpriteObjectPool.Count > 0)
			{
				outGo = mSpriteObjectPool[0];
				mSpriteObjectPool.RemoveAt(0);
			}
			break;
		}
		
		// A pooled object that has gained children is destroyed and the next one tried. The
		// recursion continues until it reaches a childless object or an empty list.
		if (outGo != null && outGo.transform.childCount > 0)
		{
			Destroy(outGo);
			return Spawn(inType);
		}
		
		// Unity's bool test on outGo is false for null. The object stays inactive as it was in the
		// pool; only parent, position, layer, scale and rotation are reset.
		if (outGo)
		{
			outGo.transform.parent = null;
			Transform thisTransform = outGo.transform;
			thisTransform.position = Vector3.zero;
			thisTransform.gameObject.layer = 0;
			thisTransform.localScale = Vector3.one;
			thisTransform.rotation = Quaternion.identity;
		}
		return outGo;
	}
	
	//-------------------------------------
	public void ReleasePool()
	{
		foreach (GameObject go in mGameObjectsPool)
		{
			Destroy(go);
		}
		mGameObjectsPool.Clear();
		
		foreach (GameObject go in mRenderElementPool)
		{
			Destroy(go);
		}
		mRenderElementPool.Clear();
		
		foreach (GameObject go in mTextElementPool)
		{
			Destroy(go);
		}
		mTextElementPool.Clear();
		
		foreach (GameObject go in mListElementPool)
		{
			Destroy(go);
		}
		mListElementPool.Clear();
		
		foreach (GameObject go in mSpriteObjectPool)
		{
			Destroy(go);
		}
		mSpriteObjectPool.Clear();

    }
	/// <summary>
	/// Add the specified Object to the pool of Objects.
	/// </summary>
	/// <param name="inObject">Object.</param>
	public bool AddToPool(GameObject inObject, ElementType inType = ElementType.ParentObject)
	{
		bool lReturnBool = true;
		switch(inType)
		{
		case ElementType.ParentObject:
			lReturnBool = false;
			break;
            
		case ElementType.RenderElement:
			lReturnBool = false;
			break;
			
		case ElementType.TextElement:
			lReturnBool = false;
			break;
	                    
		case ElementType.ListElement:
			lReturnBool = false;
			break;
			
		case ElementType.SpriteObject:
			lReturnBool = false;
			break;
		}
		if (lReturnBool)
		{
			inObject.SetActive(false);
			inObject.transform.parent = s_globalRef.transform;
			AddToPoolAfterDelay(inObject, inType);
		}
		return lReturnBool;
	}
	
	/// <summary>
	/// Appends at once to the list matching inType; a type outside the five cases is stored
	/// nowhere.
	/// </summary>
	private void AddToPoolAfterDelay(GameObject inObject, ElementType inType)
	{
		switch(inType)
		{
		case ElementType.ParentObject:
			mGameObjectsPool.Add(inObject);
			break;
            
		case ElementType.RenderElement:
			mRenderElementPool.Add(inObject);
			break;
			
		case ElementType.TextElement:
			mTextElementPool.Add(inObject);
			break;
			
		case ElementType.ListElement:
			mListElementPool.Add(inObject);
			break;
			
		case ElementType.SpriteObject:
			mSpriteObjectPool.Add(inObject);
			break;
		}
	}
}
