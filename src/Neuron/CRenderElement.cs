/*
 * Renders one node of a scene tree in Unity, either as a child SpriteRenderer or as a generated
 * four-vertex mesh, and routes touches, z-ordering and animation callbacks through that tree.
 * Setters record what changed in the mAnyChanges bit mask and mark the element dirty, which
 * enables the component. The next Update runs UpdateLoop, which applies scale, position and
 * rotation, while UpdateGameObejctComponentsBegin and End push sprite, mesh, shader and color
 * changes into Unity components and clear the matching bits. An element may sit under a separate
 * pivot GameObject so that anchoring, scale and rotation act on the pivot, and children are kept
 * in mSubElements (or an optional container's list) sorted by z-order and a global timestamp.
 * Lifetime follows a manual retain count: AddChild retains a child, RemoveChild releases it, and
 * the release that brings the count to zero runs Dispose.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Neuron
{
	/** 
@class CRenderElement
@brief This is a Core Class Every Renderable or UI Element is inherited from this CRenderElement class.

This class will provide similar functionality and property like CCSprite in cocos2d-x

To render a game-object or to show a gameobject on screen we've to derive the object from CRenderElement.
This class has some basic property like alpha,frame,tag and color. Every CRenderElement can have
sub elements or children. 

@var CRenderElement.mSubElements
Holds the list of subelements.

@var CRenderElement.m_Frame
Defines the frame of the element.

@var CRenderElement.m_Graphics
Defines the list of graphics that are used as current texture of the Element.

@var CRenderElement.m_IsVisible
Determines the current visible state of the Element.

@var CRenderElement.m_Color
Represents current color applied to Element.

@var CRenderElement.m_Alpha
Represents current transparent rate of Element. Value is between 0.0 and  1.0.

@var CRenderElement.m_ZOrder
Defines the view stacking order of the current element

@var CRenderElement.m_Tag
Defines the tag of the current Element. Can be used to identify an Element.

@var CRenderElement.m_CurrentGraphicsIndex
Defines the index of the current Graphics texture

@var CRenderElement.m_UsesLocalizedTexture
This flag defines whether current element will extract localized texture found under a separate folder.

@var CRenderElement.m_ParentElement
parent of this element..

@var CRenderElement.m_IsSubElementsClipped
	current element subelement can be clipped inside CRenderElement.m_Frame

@var CRenderElement.m_IsAnimElement
	this flag is used to check if the element is part of the animation.

@fn CRenderElement.Init (BinaryReader reader, CRenderScene inScene, ElementType elementType = ElementType.RenderElement, bool shouldReadClass = true)
This function is called when scene got loaded this will read the properties of render element which is
binded to scene.

@param reader is an input binary stream. 

@fn CRenderElement.Start()
This function is called when its getting added to scene.

@fn CRenderElement.AddChild(CRenderElement inElement, bool isContainer = false)
This function is used to add child into the current render element.
Child may or may not previously attached to current parent.

@param inElement is the element which needs to be added.

@fn CRenderElement.RemoveChild(CRenderElement inElement)
This function is used to remove child from the current render element.

@param inElement is the element which needs to be removed.

@fn CRenderElement.SetZOrder(float inVal)
This function is used to update the zorder of a render element.

@param inVal is the new zorder of the element.

@fn CRenderElement.AddAnimation(CAnimation inAnimation)
This function is used to attach CAnimation to this CRenderElement.

@param inAnimation is a valid CAnimation instance which needs to be attached to current CRenderElement.

@fn CRenderElement.GetTouchRect()
This function is used to get touch area of a CRenderElement.
Each CRenderElement has its own touch area to process touch inputs.

*/

	[Serializable]
	[ExecuteInEditMode]
	public class CRenderElement : MonoBehaviour
	{	
		[SerializeField] protected internal List<string> m_Graphics = new List<string>();
		[SerializeField] protected internal CRect m_Frame;		
		[SerializeField] protected internal int m_ZOrder = 1;
		[SerializeField] protected internal float m_Alpha = 1.0f;
		[SerializeField] protected internal bool m_IsVisible = true;
		/// <summary>
		/// Color channels are packed into a CRect: origin.x is red, origin.y green, size.width blue
		/// and size.height alpha; rendering multiplies that alpha by m_Alpha.
		/// </summary>
		[SerializeField] protected internal CRect m_Color = CGeometry.CRectMake(1.0f, 1.0f, 1.0f, 1.0f);
		[SerializeField] protected internal uint m_Tag;		
		/// <summary>
		/// Degrees about the z axis; UpdateLoop turns it into a quaternion and composes it onto a
		/// transform only on passes where the Scale change bit is set.
		/// </summary>
		[SerializeField] protected internal float m_RotationAngle;
		[SerializeField] protected internal bool m_UsesLocalizedTexture;
		/// <summary>
		/// Child object that carries the SpriteRenderer in sprite mode; Start reuses a serialized
		/// one or creates it, and AddUnityGameObjectToPool hands it back to the pool.
		/// </summary>
		[SerializeField] protected internal GameObject mSpriteGameObject;
		[SerializeField] protected internal List<CRenderElement> mSubElements = new List<CRenderElement>();
		[SerializeField] protected internal bool m_IsAnimElement;
		/// <summary>
		/// Optional pivot object inserted between this GameObject and its parent by
		/// SetupPivotObject; when mParGONeeded is true, anchoring, scale, activation and
		/// reparenting act on it instead of on gameObject.
		/// </summary>
		[SerializeField] protected internal GameObject mParGameObject;
		[SerializeField] protected internal int m_CurrentGraphicsIndex;
		/// <summary>
		/// When set, child operations (adding, removing, sorting, tag search, alpha, sorting layer
		/// and z bounds) use this element's mSubElements list instead of the own one.
		/// </summary>
		protected internal CRenderElement m_Container;
		protected internal Renderer mActiveRenderer;
		/// <summary>
		/// Snapshot of the frame taken in Awake or on the first non-zero frame; SetFrame compares
		/// against it to decide whether a frame change is raised.
		/// </summary>
		protected internal CRect m_OriginalFrame;
		protected internal CRect m_TouchRect;
		/// <summary>
		/// Texture region in texture pixels (origin and size); a zero rect means the whole texture,
		/// which UpdateMesh fills in on the next graphics pass.
		/// </summary>
		protected internal CRect m_TexCoord;
		protected internal string m_SortingLayer = "Default";
		/// <summary>
		/// Pivot offset in frame units, used by UpdatePosition only once m_IsAnchorSet is true.
		/// </summary>
		protected internal CPoint m_AnchorPoint;
		protected internal bool m_IsAnchorSet = false;		
		protected internal CPoint m_ScaleValue = new CPoint(1.0f, 1.0f);
		/// <summary>
		/// World-space scale read back from lossyScale after UpdateScale; the anchored container
		/// branch of UpdatePosition multiplies the position by it.
		/// </summary>
		protected internal CPoint m_FinalScaleValue;
		protected internal CPoint m_SkewValue;
		protected internal List<Texture> mTextures = new List<Texture>();
		protected internal List<Sprite> mSprites = new List<Sprite>();
		protected internal List<Material> mMaterials = new List<Material>();
		protected internal CRenderElement m_ParentElement;
		/// <summary>
		/// Z-order saved by BringToFront so ResetZOrder can restore it.
		/// </summary>
		protected internal int mOldZOrder;
		/// <summary>
		/// Tie-breaker for Compare: siblings with equal z-order are ordered by these stamps, which
		/// come from the shared increasing counter.
		/// </summary>
		protected internal double m_TimeStamp;
		protected internal bool m_IsDirty = false;
		protected internal int mCharID = -1;
		protected internal bool m_IsSubElementsClipped = false;
		protected internal bool m_IsTouchBeginHandled = false;
		protected internal bool m_IsRhombus = false;
		/// <summary>
		/// Set by Sort; the actual sort of mSubElements happens later in UpdateLoop or
		/// LateUpdateGameObejctComponents, so several requests in one frame cost one sort.
		/// </summary>
		protected internal bool m_NeedsSorting = false;
		/// <summary>
		/// Shared counter behind GetCurrentTimeStamp; it only ever grows, by 0.00001 per call.
		/// </summary>
		private static double s_TimeStamp = 0;	
		private object mUserInfo;
		private bool mOffsetTouchRect = true;
		protected internal bool m_SortingLayerChanged = true;
        protected internal string m_ObjectName;
		protected internal int m_SortingOrder = 0;
		protected internal bool m_SortingOrderChanged = true;
		/// <summary>
		/// Z position used by UpdatePosition, derived by UpdateZvalue from m_ZOrder and the two
		/// level counters.
		/// </summary>
		protected internal float m_ZorderValue = 0.0f;
		protected internal int m_SubZorderLevel = 0;
		protected internal bool mIsSprite = true;
		protected internal CPoint m_SegAnimPivot;
		protected internal int m_ZorderLevel = 0;
		protected internal bool mIsSegAnimPivotSet = false;
		protected internal bool mParGONeeded = true;
        protected internal ElementType mElementType;
        protected internal bool mIsProgressElement = false;
        /// <summary>
        /// Tri-state: -1 means never set, so the shader is left as it is; 1 selects the grayscale
        /// shader and 0 the default one.
        /// </summary>
        private int mIsGreyScale = -1;

		/// <summary>
		/// True once AddChild has placed a child in the container transform; UpdateScale then
		/// scales mContainerTransform and UpdatePosition moves the scene camera instead of this
		/// object.
		/// </summary>
		protected internal bool mIsConExist = false;
        protected internal bool mResetOriginalFrame = false;
        private bool mSubElementsOffset = false;
		private Vector2 mSpriteScale = Vector2.one;
		protected internal PoolingState mIsPooledObject = PoolingState.NotPooled;
		/// <summary>
		/// Bit mask of pending changes; setters OR bits in and the update passes clear each bit
		/// once applied, so a bit that could not be applied stays raised for the next pass.
		/// </summary>
		protected internal Changes mAnyChanges;
		/// <summary>
		/// Decided in CreateTextures from the sorting layer or the graphic paths; when true, the
		/// mesh path uses the cached material through sharedMaterial.
		/// </summary>
		private bool mCanBatch = false;
		protected internal Transform mContainerTransform;
		internal bool mShouldCheckVisibility = true;
		private bool mIsInVisibility = true;
		/// <summary>
		/// Manual reference count starting at 1 for the creator; Retain and Release adjust it, and
		/// reaching zero disposes the element.
		/// </summary>
		private int mRetainCount = 1;
		protected internal SpriteRenderer mSpriteRenderer;

		protected internal Quaternion mObjectRotation = Quaternion.identity;

		/// <summary>
		/// Delegates through which a parent dispatches touches to this element; Awake points them
		/// at this class's own handlers and other code can replace them.
		/// </summary>
		protected internal TouchHandlerOverride m_CanHandleTouchBegninOverride;
		protected internal TouchHandlerOverride m_TouchesBeganOverride;
		protected internal TouchHandlerOverride m_TouchesEndedOverride;
		protected internal TouchHandlerOverride m_TouchesMovedOverride;
		protected internal TouchHandlerOverride m_TouchesCancelledOverride;
		protected internal PinchGestureOverride m_PinchGestureOverride;
		internal AniamtionSelector m_OnAnimationDidEnd;
		internal AniamtionSelectorWithIntParam m_OnAnimationDidEndWithIntParam;
		internal RuntimeAnimatorController m_BaseController;
		internal RuntimeAnimatorController m_OverrideLoopController;
		private string lprojExt = ".lproj/";
		protected internal bool mIsStarted = false;

		protected internal Camera mRenderingCamera = null;
		/// <summary>
		/// Each call returns a value 0.00001 larger than the previous one across all elements, e.g.
		/// 0.00001, 0.00002, 0.00003, so a later stamp always compares greater in Compare.
		/// </summary>
		public static double GetCurrentTimeStamp()
		{
			return (s_TimeStamp = s_TimeStamp + 0.00001);
		}

		/// <summary>
		/// Raised at the start of UpdateGameObejctComponentsBegin and UpdateGameObejctComponentsEnd
		/// on every pass, before any change bits are examined.
		/// </summary>
		protected internal event ElementUpdateDelegate m_UpdateComponentBegin;
		protected internal event ElementUpdateDelegate m_UpdateComponentEnd;

		public void Retain(){
			mRetainCount++;
		}

		/// <summary>
		/// Disposes once the count drops to zero or below; with the initial count of 1 plus one
		/// AddChild, two Release calls are needed before Dispose runs.
		/// </summary>
		public void Release(){
			mRetainCount--;
			if (mRetainCount <= 0) {
				Dispose();
			}
		}

		public int GetRetainCount(){
			return mRetainCount;
		}

		public List<string> Graphics{
			get{ return m_Graphics; }
			set{ m_Graphics = value; }
		}

		/// <summary>
		/// Assigns the field directly: unlike SetFrame it raises no change bit and does not dirty
		/// the element, so the new frame shows only once something else dirties it.
		/// </summary>
		public CRect Frame
		{
			get{ return m_Frame; }
			set{ m_Frame = value; }
		}

		public uint Tag{
			get{ return m_Tag; }
			set{ m_Tag = value; }
		}

		/// <summary>
		/// Direct assignment: unlike SetZOrder, the z value is not recomputed and nothing is
		/// dirtied.
		/// </summary>
		public int ZOrder{
			get{ return m_ZOrder;}
			set{ m_ZOrder = value;}
		}

		/// <summary>
		/// Direct assignment: unlike SetAlpha, children are not updated and no change bit is
		/// raised.
		/// </summary>
		public float Alpha{
			get{ return m_Alpha;}
			set{ m_Alpha = value;}
		}

		/// <summary>
		/// The setter flags the sorting layer as changed so the next dirty pass copies it into the
		/// active renderer.
		/// </summary>
		public string SortingLayer{
			get{ return m_SortingLayer;}
			set{ m_SortingLayer = value; m_SortingLayerChanged = true;}
		}

		public bool ParGONeeded{
			get{return mParGONeeded;}
			set{mParGONeeded = value;}
		}

		/// <summary>
		/// Setting goes through SetCurrentGraphicsIndex so the Graphics change bit and the texture
		/// region are updated too.
		/// </summary>
		public int CurrentGraphicsIndex {
			get{ return m_CurrentGraphicsIndex; }
			set { SetCurrentGraphicsIndex(value);}
		}
        
		/// <summary>
		/// Puts every field back to its default so the component starts with all change bits raised
		/// and dirty, then wires the touch delegates to this class's handlers and creates the pivot
		/// object when one is wanted.
		/// </summary>
		void Awake()
		{
			mRetainCount = 1;
			mElementType = ElementType.RenderElement;
			mParGONeeded = true;
			mIsPooledObject = PoolingState.NotPooled;

			m_NeedsSorting = false;
			m_SortingLayerChanged = true;
			
			m_SortingOrder = 0;
			m_SortingOrderChanged = true;

			mTextures = new List<Texture>();
			mSprites = new List<Sprite>();
			mMaterials = new List<Material>();

			m_ParentElement = null;
			
			m_TouchRect = CGeometry.CRectMake(0, 0, 0, 0);			
			m_ScaleValue = CGeometry.CPointMake(1.0f, 1.0f);	
			m_SkewValue = CGeometry.CPointMake(0.0f, 0.0f);	
			m_FinalScaleValue = CGeometry.CPointMake(1.0f, 1.0f);	

			m_AnchorPoint.x = 0;
			m_AnchorPoint.y = 0;
			m_IsAnchorSet = false;

			m_TimeStamp = CRenderElement.GetCurrentTimeStamp();

			m_CurrentGraphicsIndex = 0;

			m_IsDirty = true;
			m_IsTouchBeginHandled = false;
			m_IsSubElementsClipped = false;

			mUserInfo = null;
			mObjectRotation = Quaternion.identity;
			mIsGreyScale = -1;

			m_TexCoord = CGeometry.CRectZero;

			m_ZorderLevel = 0;
			m_ZorderValue = 0.0f;

			// Every change bit is raised so the first update pass builds all renderer state from
			// scratch.
			mAnyChanges = Changes.Frame | Changes.Color | Changes.Alpha | Changes.Visibility | Changes.Scale |Changes.Skew| Changes.Graphics | Changes.Shader | Changes.ZOrder;

			mSubElementsOffset = false;
			mShouldCheckVisibility = true;
			mIsInVisibility = true;

			SetName ("CRenderElement");

			gameObject.SetActive (true);

			m_CanHandleTouchBegninOverride = new TouchHandlerOverride (CanHandleTouchesBegan);			
			m_TouchesBeganOverride = new TouchHandlerOverride (touchesBegan);
			m_TouchesEndedOverride = new TouchHandlerOverride (touchesEnded);
			m_TouchesMovedOverride = new TouchHandlerOverride (touchesMoved);
			m_TouchesCancelledOverride = new TouchHandlerOverride (touchesCancelled);

			m_PinchGestureOverride = new PinchGestureOverride (PinchGestureDetected);		

			m_OnAnimationDidEnd = null;
			m_OnAnimationDidEndWithIntParam = null;
			if(mParGameObject != null){
				mParGONeeded = true;
			}
			// Animation elements get no new pivot object: with the flag false SetupPivotObject
			// creates nothing, and its removal branch skips animation elements.
			if (m_IsAnimElement)
				mParGONeeded = false;
			// Snapshot of the serialized frame; Init and SetFrame replace it later while it is
			// still zero.
			m_OriginalFrame = m_Frame;				

			SetupPivotObject();
		}

		/// <summary>
		/// Returns the sprite child and the pivot object to the shared object pool; if the pool
		/// refuses the sprite child only its SpriteRenderer component is destroyed, while a refused
		/// pivot is destroyed outright.
		/// </summary>
		public void AddUnityGameObjectToPool()
		{			
            if (mSpriteGameObject != null)
            {
                if (SCUnityObjectController.Instance().AddToPool(mSpriteGameObject, ElementType.SpriteObject))
                {
                    if (mSpriteRenderer != null)
                    {
                        // The sprite is cleared and a grayscale shader swapped back to the default
                        // so the pooled object carries no state from this element.
                        mSpriteRenderer.sprite = null;
                    }

                    if (mIsGreyScale == 1)
                    {
                        Shader defaultShader  = Shader.Find("Sprites/Default");
                        if (mSpriteRenderer != null)
                        {
                            mSpriteRenderer.material.shader = defaultShader;
                        }
                    }
                }
                else
                {
                    if (mSpriteRenderer != null)
                    {
                        GameObject.Destroy(mSpriteRenderer);
                    }
                }
            }

			if (mParGONeeded && mParGameObject != null) {
				// Detached and deactivated before pooling so it no longer follows or shows with
				// the old parent.
				mParGameObject.transform.parent = null;
				mParGameObject.SetActive (false);
				if (!SCUnityObjectController.Instance ().AddToPool (mParGameObject, ElementType.ParentObject)) {
					GameObject.Destroy (mParGameObject);
				}
			}			
		}

		/// <summary>
		/// Tears the element down: cancels its animations and timed selectors, detaches and
		/// releases every child and the container, returns named sprites to the texture manager,
		/// clears the caches and destroys the pivot and its own GameObject. Any exception is
		/// swallowed, so once one step throws the remaining steps are skipped silently.
		/// </summary>
		public void Dispose()
		{
			try{				
				RemoveAllAnimations();
				RemoveAllSelectors();
				
				if(mSubElements != null){					
					for(int i = 0; i < mSubElements.Count; i++)
					{
						if(null != mSubElements[i]){
							// The parent link is cut before Release so a child that is disposed
							// now no longer points back at this element.
							mSubElements[i].m_ParentElement = null;
							mSubElements[i].Release();
						}

					}
				}
                if (m_Container != null)
                {
                    m_Container.Release();
                }

				if(mSprites != null){
					
					for (int i = 0; i < mSprites.Count; i++)
					{
						// Sprites are released by name, so sprites without a name are not handed
						// back to the texture manager.
						if(null != mSprites[i] && !string.IsNullOrEmpty(mSprites[i].name))
						{							
							CTextureManager.Instance().Release(mSprites[i].name);
						}
					}					
					mSprites.Clear();
				}
				
				if(m_Graphics != null){
					m_Graphics.Clear();
				}
				
				
				if(mTextures != null){		
					mTextures.Clear();
				}
				
				if(mMaterials != null){
					mMaterials.Clear();
				}

				if(mSubElements != null){
					mSubElements.Clear();
				}
					
                if (mParGONeeded && mParGameObject != null)
                {

                    mParGameObject.transform.parent = null;
                    mParGameObject.SetActive(false);
                    // Here the pivot is destroyed rather than pooled as AddUnityGameObjectToPool
                    // does.
                    GameObject.Destroy(mParGameObject);
                }

                if (gameObject != null)
                {
                    GameObject.Destroy(gameObject);
                }

			}catch(Exception){}
		
		}

		///<summary>
		///Reads the element's properties, sub elements and graphics from the scene data.
		///</summary>
		///<param name="reader">input binary stream</param>
		///<param name="inScene">scene being loaded</param>
		public virtual void Init(BinaryReader reader, CRenderScene inScene, ElementType elementType = ElementType.RenderElement, bool shouldReadClass = true)
		{
            if (mElementType == elementType)
            {
                mElementType = elementType;
            }
			// The class name of this record is read and dropped only when the caller has not
			// already consumed it; children are read with shouldReadClass false because the loop
			// below reads each child's class name first in order to create it.
			string name = string.Empty;
			if(shouldReadClass)
			{
				name = reader.ReadString();
			}
			// Stream layout after the optional class name: child count and child records, frame
			// flag and four int32 values, visibility, color flag and four int32 values, tag,
			// rotation and alpha as doubles around the localization flag, graphic count and names,
			// z-order, and one string that is read and ignored.
			int count = reader.ReadInt32();

			if(count > 0)
			{

				for (int i = 0; i < count; i++)
				{
					name = reader.ReadString();
					// Each child is created from its class name and reads its own record from the
					// same stream before being attached, so the tree is built depth first.
					object tmpObj = CSceneManager.Instance().GetObjectForClassName(name);
					if(tmpObj != null)
					{					
						((CRenderElement)tmpObj).Init(reader, inScene, ElementType.RenderElement, false);						
						AddChild((CRenderElement)tmpObj);
					}
				}
			}

			count = reader.ReadInt32();
			// A count above zero signals that four int32 values follow: x, y, width and height.
			if(count > 0){
				SetFrame(CGeometry.CRectMake(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
			}

			SetIsVisible(reader.ReadBoolean());
			count = reader.ReadInt32();
			if(count > 0){
				SetColor(CGeometry.CRectMake(reader.ReadInt32(), reader.ReadInt32(),  reader.ReadInt32(),  reader.ReadInt32()));
			}

			int tag = reader.ReadInt32();

			// Zero or negative tags leave the current m_Tag untouched.
			if(tag > 0)
			{
				m_Tag = (uint)tag;
			}
				
			m_RotationAngle = (float)reader.ReadDouble();
			bool loc = reader.ReadBoolean();
			m_Alpha = (float)reader.ReadDouble();
					
			count = reader.ReadInt32();

			if(count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					string graphic = reader.ReadString();
					m_Graphics.Add(graphic);
				}				
			}
			
			int zorder = reader.ReadInt32();
			// A stored value of -1000 keeps the current z-order; positive values are halved and
			// rounded up, e.g. 5 becomes 3 and 4 becomes 2, while zero and negatives are used as
			// read.
			if(zorder != -1000)
			{
				m_ZOrder = zorder;
				if(m_ZOrder > 0)
				{
					m_ZOrder = Mathf.CeilToInt(m_ZOrder * 0.5f);
				}
			}

			reader.ReadString();	
			// The field is reset to zero before SetRotationAngle so the comparison inside sees a
			// change and marks the element dirty, unless the stored angle is itself zero.
			float angle = m_RotationAngle;
			m_RotationAngle = 0.0f;
			SetRotationAngle(angle);

			// Applied after the graphics list is read because it rewrites those paths in place.
			UseLocalizedTexture(loc);

			// Only a still-zero original frame is replaced, so one captured earlier survives.
			if(CGeometry.CRectEqualToRect(m_OriginalFrame, CGeometry.CRectZero))
			{
				m_OriginalFrame = m_Frame;
			}
			m_IsDirty = true;
		}	

		/// <summary>
		/// Creates the render components once; later calls only set mIsStarted again. Sprite-mode
		/// render elements get a SpriteRenderer child, other non-text elements a MeshFilter and
		/// MeshRenderer on this GameObject, and text elements neither.
		/// </summary>
		public void Start()
		{
			if (!mIsStarted) {
				gameObject.hideFlags = HideFlags.None;
				
				// A renderer already on this object is kept as mActiveRenderer but disabled with
				// no material, so nothing draws before the first update pass.
				Renderer renderer = gameObject.GetComponent<Renderer> ();
				if (null != renderer) {
					renderer.sortingLayerName = m_SortingLayer;
					renderer.sortingOrder = m_SortingOrder;
					renderer.sharedMaterial = null;
					renderer.enabled = false;
					mActiveRenderer = renderer;
				}
				
				if (mElementType == ElementType.RenderElement && mIsSprite) {
					
					if (mSpriteGameObject != null) {
						mSpriteRenderer = mSpriteGameObject.GetComponent<SpriteRenderer> ();
						// Fully transparent and, for non-animation elements, disabled until the
						// Color pass of UpdateGameObejctComponentsBegin sets the real color and
						// enables it.
						mSpriteRenderer.color = new Color (0f, 0f, 0f, 0f);
						mSpriteGameObject.SetActive (true);
						if (!m_IsAnimElement) {
							mSpriteRenderer.enabled = false;
							mSpriteRenderer.flipY = true;
						}
						mSpriteGameObject.layer = gameObject.layer;
					} else {
						mSpriteGameObject = null;
						
						if (mSpriteGameObject == null) {
							// A new child placed at the local origin with unit scale; its scale is
							// later set from the frame and sprite size.
							mSpriteGameObject = new GameObject ("SpriteGO");
							mSpriteRenderer = mSpriteGameObject.AddComponent<SpriteRenderer> ();
						} else {
							mSpriteRenderer = mSpriteGameObject.GetComponent<SpriteRenderer> ();
							mSpriteRenderer.color = new Color (0f, 0f, 0f, 0f);
							mSpriteGameObject.SetActive (true);
							mSpriteRenderer.enabled = false;
						}
						mSpriteGameObject.transform.SetParent (gameObject.transform);
						mSpriteGameObject.transform.localPosition = Vector3.zero;
						mSpriteGameObject.transform.localScale = Vector3.one;
						mSpriteRenderer.flipY = true;
						mSpriteGameObject.layer = gameObject.layer;
					}
				} else if (mElementType != ElementType.TextElement) {
					MeshFilter filter = gameObject.AddComponent<MeshFilter> ();
					mActiveRenderer = gameObject.AddComponent<MeshRenderer> ();

					Mesh mesh = new Mesh ();
					mesh.name = "ScriptedMesh";
					// Four placeholder vertices; UpdateMesh fills in their positions and UVs once
					// the frame and texture are known.
					mesh.vertices = new Vector3[] {
						Vector3.zero,
						Vector3.zero,
						Vector3.zero,
						Vector3.zero
					};
					
					mesh.uv = new Vector2[] {
						Vector2.zero,
						Vector2.zero,
						Vector2.zero,
						Vector2.zero
					};
					
					// Two triangles, 3-2-1 and 1-0-3, cover the quad whose corners UpdateMesh
					// places at bottom-left, bottom-right, top-right and top-left for indices 0 to
					// 3.
					mesh.triangles = new int[] {
						3, 2, 1, 1, 0, 3
					};
					if (filter != null) {
						filter.mesh = mesh;
					}
				}
			}
			
			mIsStarted = true;
		}

		/// <summary>
		/// Inserts a new PivotGO object between this GameObject and its current parent when a pivot
		/// is wanted and none exists; when no pivot is wanted, an existing one is emptied and
		/// destroyed at once, except on animation elements. Calling it again with the same settings
		/// does nothing.
		/// </summary>
		public void SetupPivotObject()
		{
			if (mParGONeeded && mParGameObject == null)
            {
				mParGameObject = new GameObject();
				mParGameObject.name = "PivotGO";
				mParGameObject.SetActive(true);
				
				Transform parentTransform = gameObject.transform.parent;
				if(parentTransform != null){
					mParGameObject.transform.SetParent(parentTransform);
				}

				gameObject.transform.SetParent(mParGameObject.transform);
				mParGameObject.layer = gameObject.layer;
				
			} else if(!mParGONeeded && mParGameObject != null && !m_IsAnimElement){
			
				if(mParGameObject.transform.childCount > 0)
				{
					// Children are detached first so destroying the pivot does not destroy this
					// GameObject along with it.
					mParGameObject.transform.DetachChildren();
				}
				
				DestroyImmediate(mParGameObject);
				mParGameObject = null;
			}
		}

		/// <summary>
		/// Pushes pending change bits into Unity components while the element is dirty. Sprite-mode
		/// render elements resolve and assign the sprite, name the object after it, and apply
		/// shader, color and frame-derived scale; other non-text elements rebuild the mesh and set
		/// shader, texture and color on its material. Each bit is cleared only after it has been
		/// applied.
		/// </summary>
		protected internal void UpdateGameObejctComponentsBegin()
		{
			if (m_UpdateComponentBegin != null) {
				m_UpdateComponentBegin.Invoke ();
			}
			if(m_IsDirty)
			{
				if(this.mIsSprite && mElementType == ElementType.RenderElement){
				if (null != mSpriteRenderer)
				{
					Sprite sprite = null;
					// With graphics, the sprite comes from the cache built by CreateTextures, or
					// straight from the sprite sheet controller when the cache does not reach the
					// index.
					if(m_Graphics != null && m_Graphics.Count > 0)
					{
						CreateTextures();
						if(mSprites.Count > m_CurrentGraphicsIndex)
						{
							sprite = mSprites[m_CurrentGraphicsIndex];
						}else if(m_CurrentGraphicsIndex < m_Graphics.Count)
						{
							sprite = StarChef.SCSpriteSheetController.SharedInstance().GetSprite(m_Graphics[m_CurrentGraphicsIndex], true, m_IsRhombus);
						}
                    }
                    else if (mActiveRenderer != null && mSpriteRenderer != null)
                    {
                        // Without graphics, a sprite already on the active renderer is mirrored
                        // into the sprite child.
                        sprite = (mActiveRenderer as SpriteRenderer).sprite;
                        mSpriteRenderer.sprite = sprite;
                        mSpriteRenderer.flipY = true;
                    }

					if((mAnyChanges & Changes.Graphics) == Changes.Graphics)
					{
						if(null != sprite)
						{							
							mSpriteRenderer.sprite = sprite;
						}else{
							// A missing sprite is logged and replaced by the cached sprite at the
							// index or else by a one-pixel white sprite, so the renderer does not
							// keep showing the previous image.
							if(m_Graphics.Count > 0){
								DebugLog.Log("Sprite not found :: "+m_Graphics[m_CurrentGraphicsIndex]);
							}else{
								DebugLog.Log("No graphics set :: sprite not found :: ");
							}
							if(mSprites != null && mSprites.Count > 0 && m_CurrentGraphicsIndex < mSprites.Count && mSprites[m_CurrentGraphicsIndex] != null)
                            {
                                sprite = mSprites[m_CurrentGraphicsIndex];
							}else{
								// The white texture is loaded from file when present; otherwise a
								// 1x1 white texture is built in memory.
								Texture2D whiteTexture = CTextureManager.Instance().LoadTextureWithFile("white_texture" , TextureAlpha.TextureAlphaLow);
								if(whiteTexture == null){
									whiteTexture = new Texture2D(1,1);
									whiteTexture.SetPixel(0, 0, Color.white);
									whiteTexture.Apply();
								}
								sprite = Sprite.Create(whiteTexture, new Rect(0,0,1,1), Vector2.one * 0.5f);
							}
							mSpriteRenderer.sprite = sprite;
						}
					}

					if((mAnyChanges & Changes.Frame) == Changes.Frame || (mAnyChanges & Changes.Graphics) == Changes.Graphics)
					{
						sprite = mSpriteRenderer.sprite;
						SetName(sprite.name);
					}
					
					if((mAnyChanges & Changes.Shader) == Changes.Shader || (mAnyChanges & Changes.Graphics) == Changes.Graphics)
					{
						if(null != sprite)
						{
							Shader shader;
							// A grayscale value of -1 leaves the current shader, so elements never
							// toggled keep whatever material they have.
							if(mIsGreyScale == 1)
							{
								shader = Shader.Find("Sprites/GrayScale");
								mSpriteRenderer.material.shader = shader;
							}else if(mIsGreyScale == 0)
                            {
                                shader = Shader.Find("Sprites/Default");
								mSpriteRenderer.material.shader = shader;								
							}
						}
						mAnyChanges &= ~Changes.Shader;
					}

					if((mAnyChanges & Changes.Color) == Changes.Color)
					{
						// Alpha is the color's alpha times m_Alpha; e.g. color alpha 1 with
						// m_Alpha 0.5 gives 0.5, while m_Alpha 0.04 gives 0.04, at or below 0.05,
						// which disables the sprite renderer unless this is an animation element.
						Color spriteColor = new Color(m_Color.origin.x, m_Color.origin.y, m_Color.size.width, m_Color.size.height * m_Alpha);
						mSpriteRenderer.color = spriteColor;
						if (spriteColor.a <= 0.05f && !m_IsAnimElement) {
							mSpriteRenderer.enabled = false;
						} else if (spriteColor.a > 0.05f) {
							mSpriteRenderer.enabled = true;
						}
						mAnyChanges &= ~Changes.Color;
					}
					
					if((mAnyChanges & Changes.Frame) == Changes.Frame || (mAnyChanges & Changes.Graphics) == Changes.Graphics)
					{
						if(null != sprite)
						{
							// The size recorded by the sprite sheet controller is preferred; a
							// zero result falls back to the sprite's own rect.
							Vector2 spriteSize = Vector2.zero;
							if(m_Graphics != null && m_CurrentGraphicsIndex < m_Graphics.Count){
								spriteSize = StarChef.SCSpriteSheetController.SharedInstance().GetSpriteSizeForFileName(m_Graphics[m_CurrentGraphicsIndex]);
							}
							if(spriteSize == Vector2.zero)
							{ 
								Rect size = sprite.rect;
								spriteSize.x = size.width;
								spriteSize.y = size.height;
							}
							
							// The sprite child is scaled so the sprite covers the frame: a 200x100
							// frame over a 100x50 pixel sprite at 100 pixels per unit gives
							// mSpriteScale (2, 2) and a local scale of (200, 200), one unit per
							// frame pixel.
							mSpriteScale.x = m_Frame.size.width / spriteSize.x;
							mSpriteScale.y = m_Frame.size.height / spriteSize.y;
							mSpriteGameObject.transform.localScale = (Vector3)(mSpriteScale * sprite.pixelsPerUnit);
							// Graphics and Frame bits are cleared only here, so when no sprite
							// could be resolved they stay raised and the next pass tries again.
							mAnyChanges &= ~Changes.Graphics;
							mAnyChanges &= ~Changes.Frame;
						}
					}
				}
			}else if (mElementType != ElementType.TextElement)
			{				
				// Mesh path: it acts only when a Renderer exists, which Start adds for non-sprite,
				// non-text elements.
				Renderer renderer = gameObject.GetComponent<Renderer>();
				if(null != renderer)
				{					
					if((mAnyChanges & Changes.Frame) == Changes.Frame || (mAnyChanges & Changes.Graphics) == Changes.Graphics)
					{
						MeshFilter filter = gameObject.GetComponent<MeshFilter>();					
						if(null != filter)
						{
							UpdateMesh(filter.mesh);

							// Shadows and reflection probes are switched off for the flat quad.
							renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;							
							renderer.receiveShadows = false;
							renderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;							
							mAnyChanges &= ~Changes.Frame;
						}
					}

					Material batchMaterial = null;

					// A batchable element looks up the shared material cached by CreateTextures
					// for the current graphic index.
					if(mCanBatch){
						batchMaterial = CurrentMaterial();
					}

					if((mAnyChanges & Changes.Shader) == Changes.Shader || (mAnyChanges & Changes.Graphics) == Changes.Graphics)
					{
						Shader shader;
						if(mIsGreyScale == 1)
						{
							shader = Shader.Find("Sprites/GrayScale");							
						}
						else
						{
							shader = Shader.Find("Sprites/Default");
						}
						
						// Shared materials are changed in place, which affects every renderer
						// using them; the non-batch branch goes through renderer.material, which
						// Unity copies per renderer.
						if(renderer.sharedMaterial != null && mCanBatch)
						{
							renderer.sharedMaterial.shader = shader;
						}else if(batchMaterial != null && mCanBatch)
						{
							renderer.sharedMaterial = batchMaterial;						
							renderer.sharedMaterial.shader = shader;						
						}else{						
							renderer.material.shader = shader;
						}		

						mAnyChanges &= ~Changes.Shader;
					}

					if((mAnyChanges & Changes.Graphics) == Changes.Graphics)
					{
						Texture tex = CurrentTexture();
						// With no texture, the white texture is shown so the quad still draws its
						// color.
						if(null == tex)
						{							
							Texture2D whiteTexture = CTextureManager.Instance().LoadTextureWithFile("white_texture", TextureAlpha.TextureAlphaLow);
							if(whiteTexture == null){
								whiteTexture = new Texture2D(1,1);
								whiteTexture.SetPixel(0, 0, Color.white);
								whiteTexture.Apply();
							}
							renderer.material.mainTexture = whiteTexture;
						}else if(batchMaterial != null && mCanBatch)
						{
							// For a batched element the shared material already holds the texture,
							// so only the material reference is assigned.
							if(renderer.sharedMaterial != batchMaterial)
							{
								renderer.sharedMaterial = batchMaterial;								
							}
						}else{
							renderer.material.mainTexture = tex;

							SetName(tex.name);
						}

						mAnyChanges &= ~Changes.Graphics;
					}
					
					if((mAnyChanges & Changes.Color) == Changes.Color)
					{
						// Color goes to the shared material whenever the renderer has one,
						// otherwise to the renderer's own material.
						if(renderer.sharedMaterial != null)
						{					
							renderer.sharedMaterial.color = new Color(m_Color.origin.x, m_Color.origin.y, m_Color.size.width, m_Color.size.height * m_Alpha);									
						}else{
							renderer.material.color = new Color(m_Color.origin.x, m_Color.origin.y, m_Color.size.width, m_Color.size.height * m_Alpha);					
						}
						mAnyChanges &= ~Changes.Color;
					}
				}
			}
			}
		}

		/// <summary>
		/// Finishes a pass: a pooled object that has come back gets its renderer enabled and its
		/// pooling state reset, an alpha at or below 0.0001 deactivates the element unless it is an
		/// animation element, and the Alpha, Scale and Skew bits are cleared after UpdateLoop has
		/// used the Scale bit earlier in the pass.
		/// </summary>
		protected internal void UpdateGameObejctComponentsEnd()
		{
			if (m_UpdateComponentEnd != null) {
				m_UpdateComponentEnd.Invoke ();
			}			
			if(mIsPooledObject == PoolingState.PooledObject)
			{				
				Renderer renderer = gameObject.GetComponent<Renderer>();				
				if(null != renderer)
				{
					renderer.enabled = true;
				}
				mIsPooledObject = PoolingState.NotPooled;
			}
			
            if ((mAnyChanges & Changes.Alpha) == Changes.Alpha)
			{				
				if(m_Alpha <= 0.0001f && !m_IsAnimElement)
				{					
					SetActive(false);
				}
				mAnyChanges &= ~Changes.Alpha;
			}
			if((mAnyChanges & Changes.Scale) == Changes.Scale)
			{
				mAnyChanges &= ~Changes.Scale;
			}
			if((mAnyChanges & Changes.Skew) == Changes.Skew)
			{
				mAnyChanges &= ~Changes.Skew;
			}
		}

		/// <summary>
		/// The late pass of a frame: children whose order changed during the frame are sorted.
		/// </summary>
		protected internal void LateUpdateGameObejctComponents()
		{
			if(m_NeedsSorting)
			{
				m_NeedsSorting = false;
				// Compare orders by ascending z-order, then by timestamp.
				mSubElements.Sort(Compare);
			}
		}

		/// <summary>
		/// Writes quad corners from the frame and UVs from the current texture and m_TexCoord, each
		/// only when its change bit is set, then recomputes bounds and normals. Vertices lie around
		/// the local origin at z = 1, so the frame's center sits on the transform position.
		/// </summary>
		private void UpdateMesh(Mesh inMesh)
		{			
			if((mAnyChanges & Changes.Frame) == Changes.Frame)
			{							
				Vector3[] vertices = inMesh.vertices;
				float halfWidth = m_Frame.size.width * 0.5f;
				float halfHeight = m_Frame.size.height * 0.5f;
				// A rhombus puts the corners at the middle of each edge, bottom, right, top and
				// left; e.g. a 100x50 frame gives (0, -25), (50, 0), (0, 25) and (-50, 0).
				if(m_IsRhombus)
				{
					vertices[0] = new Vector3(0, -halfHeight, 1);
					vertices[1] = new Vector3(halfWidth, 0, 1);
					vertices[2] = new Vector3(0, halfHeight, 1);
					vertices[3] = new Vector3(-halfWidth, 0, 1);
				}else{
					vertices[0] = new Vector3(-halfWidth, -halfHeight, 1);
					vertices[1] = new Vector3(halfWidth, -halfHeight, 1);
					vertices[2] = new Vector3(halfWidth, halfHeight, 1);
					vertices[3] = new Vector3(-halfWidth, halfHeight, 1);
				}		
				inMesh.vertices = vertices;
			}
			
			if((mAnyChanges & Changes.Graphics) == Changes.Graphics)
			{
				Vector2[] uvCoordinates = inMesh.uv;
				CreateTextures();				
				Texture tex = CurrentTexture();

				if(null != tex)
				{
					float texWidth = tex.width;
					float texHeight = tex.height;
					// A zero texture region is replaced by the full texture, e.g. a 256x128
					// texture gives (0, 0, 256, 128).
					if(CGeometry.CRectEqualToRect(m_TexCoord, CGeometry.CRectZero))
					{
						m_TexCoord = CGeometry.CRectMake(0, 0, texWidth, texHeight);
					}
					CRect uv = CGeometry.CRectMake(0, 0, 1.0f, 1.0f);					
					float absOfExtTex = Mathf.Abs(m_TexCoord.size.width);
					float absOfExtHtTex = Mathf.Abs(m_TexCoord.size.height);
					// A region larger than the texture is shrunk to the texture while its sign is
					// kept: with texture width 128 and region width -256 the scale value is -1 and
					// the width becomes -128; an origin equal to the old extent moves to the
					// texture edge. A rhombus takes its height from half the texture width.
					if(absOfExtTex > texWidth || absOfExtHtTex > texHeight)
					{
						float scaleValue = (m_TexCoord.size.width / absOfExtTex);
						m_TexCoord.size.width = texWidth * scaleValue;
						scaleValue = (m_TexCoord.size.height / absOfExtHtTex);
						if(m_IsRhombus)
							m_TexCoord.size.height = (texWidth / 2) * scaleValue;
						else
							m_TexCoord.size.height = texHeight * scaleValue;
						if(m_TexCoord.origin.x == absOfExtTex)
							m_TexCoord.origin.x = texWidth;
						if(m_TexCoord.origin.y == absOfExtHtTex)
							m_TexCoord.origin.y = texHeight;
					}
					// The resulting rect holds normalized minimum coordinates in origin and
					// normalized maximum coordinates in size, not a width and height: region (64,
					// 32, 64, 32) on a 256x128 texture gives origin (0.25, 0.25) and size (0.5,
					// 0.5).
					uv = CGeometry.CRectMake(m_TexCoord.origin.x / texWidth, m_TexCoord.origin.y / texHeight, 
					                         (m_TexCoord.origin.x + m_TexCoord.size.width) / texWidth, 
					                         (m_TexCoord.origin.y + m_TexCoord.size.height)/ texHeight);					

					if(m_IsRhombus){
						// The rhombus path first shifts v up by one minus the maximum v, then uses
						// the midpoints of the region's edges for the four corner vertices, with
						// each half size reduced by 0.001.
						uv.origin.y += (1.0f - uv.size.height);
						float sizeW = (uv.size.width/2) - 0.001f;
						float sizeH = (uv.size.height)/ 2 - 0.001f;
						uvCoordinates[0] = new Vector2(uv.origin.x + sizeW, uv.origin.y + uv.size.height);//top
						uvCoordinates[1] = new Vector2(uv.size.width, uv.origin.y + sizeH); //right
						uvCoordinates[2] = new Vector2(uv.origin.x + sizeW, uv.origin.y); //bottom
						uvCoordinates[3] = new Vector2(uv.origin.x, uv.origin.y + sizeH); //left
					} else {
						// Vertex 0 (bottom-left) takes the minimum u and the maximum v and vertex
						// 2 (top-right) the maximum u and the minimum v, so v runs opposite to
						// vertex y.
						uvCoordinates[0] = new Vector2(uv.origin.x, uv.size.height);
						uvCoordinates[1] = new Vector2(uv.size.width, uv.size.height);
						uvCoordinates[2] = new Vector2(uv.size.width, uv.origin.y);
						uvCoordinates[3] = new Vector2(uv.origin.x, uv.origin.y);
					}
				}
				inMesh.uv = uvCoordinates;
			}			
			inMesh.RecalculateBounds();
			inMesh.RecalculateNormals();
			inMesh.Optimize();		
		}

		/// <summary>
		/// Switches between sprite and mesh rendering; switching to sprite mode hides the mesh
		/// renderer and shows the sprite child. Every change bit except ZOrder is raised and the
		/// element is updated at once through UpdateElement rather than on the next frame.
		/// </summary>
		public void SetSprite(bool IsSprite)
		{
			if(mIsSprite != IsSprite)
			{
				mIsSprite = IsSprite;
				if(mIsSprite)
				{       
					MeshRenderer renderer = gameObject.GetComponent<MeshRenderer>(); 
					if(null != renderer)
					{
						renderer.enabled = false;
					}

					mSpriteGameObject.SetActive(true);

				}
				
				mAnyChanges = (Changes.Frame | Changes.Color | Changes.Alpha | Changes.Visibility | Changes.Scale | Changes.Skew | Changes.Graphics | Changes.Shader);
				
				SetIsDirty(true);
				UpdateElement(this);
			}
		}

		public void SetInfo(object inInfo)
		{
			mUserInfo = inInfo;
		}

		public object GetInfo()
		{
			return mUserInfo;
		}

		/// <summary>
		/// Returns the live list, the container's when one is set, not a copy.
		/// </summary>
		public List<CRenderElement> GetSubElements()
		{
			List<CRenderElement> subElements = mSubElements;
			if(m_Container != null){
				subElements = m_Container.mSubElements;
			}
			return subElements; 
		}

		public bool IsSubElementsClipped()
		{
			return m_IsSubElementsClipped;
		}

		public void SetSubElementsClipped(bool inVal)
		{
			m_IsSubElementsClipped = inVal;
		}

		public int GetCurrentGraphicsIndex()
		{
			return m_CurrentGraphicsIndex;
		}

		/// <summary>
		/// Acts only on a new value. It raises the Graphics bit and, when the name at the index is
		/// found on a sprite sheet, copies that sprite's pixel region into m_TexCoord and names the
		/// object after it; otherwise the region is reset to zero (full texture), except on rhombus
		/// elements, which keep theirs. An index at or past the end of m_Graphics skips the lookup.
		/// </summary>
		public void SetCurrentGraphicsIndex(int val)
		{
			if(m_CurrentGraphicsIndex != val)				
			{				
				m_CurrentGraphicsIndex = val;
				mAnyChanges |= Changes.Graphics;
				SetIsDirty(true);
				
				Rect uv = new Rect(0,0,0,0);	

				string subName = "Sprite";
				
				if(m_CurrentGraphicsIndex < m_Graphics.Count && StarChef.SCSpriteSheetController.SharedInstance().GetSpriteNameAndUVForTextureName(m_Graphics[m_CurrentGraphicsIndex], out subName, out uv))
				{
					m_TexCoord.origin.x = uv.position.x;
					m_TexCoord.origin.y = uv.position.y;                    
                    m_TexCoord.size.width = uv.size.x;
					m_TexCoord.size.height = uv.size.y;
					SetName(subName);
				}else if(!m_IsRhombus)
				{
					m_TexCoord = CGeometry.CRectZero;
				}
			}
		}

		/// <summary>
		/// The float is truncated toward zero, e.g. 2.9 becomes 2 and -1.5 becomes -1, and nothing
		/// happens when that equals the current z-order; the parent's list is not re-sorted here.
		/// </summary>
		public void SetZOrder(float inVal)
		{
            int floatVal = (int)inVal;
			if(m_ZOrder != floatVal)
			{
				m_ZOrder = floatVal;
				UpdateZvalue();
                SetIsDirty (true);
				mAnyChanges |= Changes.ZOrder;
			}
		}

		public int GetZorder()
		{
			return m_ZOrder;
		}

		public bool IsRhombus()
		{
			return m_IsRhombus;
		}

		/// <summary>
		/// Negative values wrap into large unsigned tags, and GetTag casts back, so -1 round-trips
		/// as -1.
		/// </summary>
		public void SetTag(int inTag)
		{
			m_Tag = (uint)inTag;
		}

		public void SetTag(uint inTag)
		{
			m_Tag = inTag;
		}

		public int GetTag()
		{
            return (int) m_Tag;
		}

		/// <summary>
		/// Moves the pivot object, or this GameObject when there is none, under the new parent's
		/// GameObject and copies the parent's layer onto this subtree; a null parent detaches it to
		/// the scene root. The parent's child list and the retain count are not changed here.
		/// </summary>
		public void SetParentElement(CRenderElement inEle)
		{
			m_ParentElement = inEle;
            GameObject go = gameObject;
			if(mParGONeeded){
				go = mParGameObject;
			}
			if(null != inEle && !object.ReferenceEquals(go, null) && !object.ReferenceEquals(inEle.gameObject, null))
			{
				SetLayer(this, LayerMask.LayerToName(inEle.gameObject.layer));
				go.transform.SetParent(inEle.gameObject.transform);
			}else if(!object.ReferenceEquals(go, null))
			{				
				go.transform.parent = null;
			}
			SetIsDirty(true);
		}

		public CRenderElement GetParentElement()
		{
			return m_ParentElement;
		}

		/// <summary>
		/// Raises the Scale bit only on a real change; UpdateLoop then resets the transform and
		/// reapplies scale and rotation.
		/// </summary>
		public void SetScaleValue(CPoint inScaleValue)
		{
			if(!CGeometry.CPointEqualToPoint(m_ScaleValue, inScaleValue))
			{
				m_ScaleValue = inScaleValue;

				SetIsDirty(true);
				mAnyChanges |= Changes.Scale;				
			}
		}

		/// <summary>
		/// Also raises the Scale bit so the transform is rebuilt; in this class the skew value is
		/// stored and returned by GetSkewValue.
		/// </summary>
		public void SetSkewValue(CPoint inSkewValue)
		{
			if(!CGeometry.CPointEqualToPoint(m_SkewValue, inSkewValue))
			{
				m_SkewValue = inSkewValue;

				SetIsDirty(true);
				mAnyChanges |= Changes.Skew;
				mAnyChanges |= Changes.Scale;	
			}
		}

		public CPoint GetSkewValue()
		{
			return m_SkewValue;
		}

		public void SetIsRhombus(bool inVal)
		{
			m_IsRhombus = inVal;		
			SetIsDirty(true);
		}
		
		/// <summary>
		/// Ignored while the element sits in the pool. Shows or hides this GameObject and, when
		/// showing, also reactivates an inactive pivot so the element can appear; hiding leaves the
		/// pivot active.
		/// </summary>
		public void SetIsVisible(bool isVisible)
		{
			if(mIsPooledObject == PoolingState.AddedToPool){
				return;
			}
			if(isVisible != m_IsVisible && null != gameObject)
			{					
				m_IsVisible = isVisible;
				SetIsDirty(true);
				gameObject.SetActive(m_IsVisible);

				if(m_IsVisible && mParGONeeded && mParGameObject != null && !mParGameObject.activeSelf)
				{					
					mParGameObject.SetActive(true);
				}
            }
		}

		public bool IsVisible()
		{
			return m_IsVisible;
		}
        
		public void SetColor(CRect inColor)
		{
			if(!CGeometry.CRectEqualToRect(m_Color, inColor))
			{
				m_Color = inColor;				
				mAnyChanges |= Changes.Color;
				SetIsDirty(true);
			}
		}

		/// <summary>
		/// Records the mode only when it differs, raising the Shader bit, but always recurses into
		/// every child and the container so the whole subtree ends up in the same mode.
		/// </summary>
		public void SetGrayScale(bool greyScale)
		{
			if(greyScale == true && mIsGreyScale != 1 || greyScale == false && mIsGreyScale != 0)
			{
				mIsGreyScale = greyScale ? 1 : 0;
				
				mAnyChanges |= Changes.Shader;				
				SetIsDirty(true);
			}

			for(int i = 0; i < mSubElements.Count; i++)
			{
				mSubElements[i].SetGrayScale(greyScale);
			}

			if(m_Container != null)
			{
				m_Container.SetGrayScale(greyScale);
			}
		}
		
		public CRect GetColor()
		{
			return m_Color;
		}

		public void SetTextureAlphaLevel(TextureAlpha inAlphaLevel)
		{
		}

		/// <summary>
		/// Compared with FloatEquals so tiny differences do not dirty the element; the angle is
		/// applied in UpdateLoop.
		/// </summary>
		public void SetRotationAngle(float inAngle)
		{		
			if(!CGeometry.FloatEquals(inAngle, m_RotationAngle))
			{
				m_RotationAngle = inAngle;				
				SetIsDirty(true);
			}
		}

		/// <summary>
		/// Anchoring needs a pivot object, so one is created first when missing and the Frame bit
		/// is raised so placement is redone; UpdatePosition then offsets the pivot and the element
		/// by the anchor.
		/// </summary>
		public void SetAnchorPoint(CPoint inPt)
		{
			if(!mParGONeeded){
				mParGONeeded = true;
				SetupPivotObject();
				mAnyChanges |= Changes.Frame;
			}
			m_AnchorPoint = inPt;
			m_IsAnchorSet = true;
			SetIsDirty(true);
		}

		public void SetTextureSizeToTex(bool inVal = true)
		{
			SetIsDirty(true);
		}
		
		/// <summary>
		/// Sets the texture region in texture pixels; a zero rect selects the full texture on the
		/// next mesh update.
		/// </summary>
		public void SetTex(CRect inTex)
		{
			if(!CGeometry.CRectEqualToRect(inTex, m_TexCoord))
			{
				m_TexCoord = inTex;					
				mAnyChanges |= Changes.Graphics;
				SetIsDirty(true);
			}
		}
		
		/// <summary>
		/// Compares against the current frame with FloatPrecisionEquals, unlike SetFrame, which
		/// compares exactly against the original frame; on a change it raises the Frame bit and can
		/// shift the children as SetFrame does.
		/// </summary>
		public void SetAnimFrame(CRect inFrame, bool updateSubelements = false)
		{
			if(!CGeometry.FloatPrecisionEquals(inFrame.size.width, m_Frame.size.width) || 
			   !CGeometry.FloatPrecisionEquals(inFrame.size.height, m_Frame.size.height) || 
			   !CGeometry.FloatPrecisionEquals(inFrame.origin.x, m_Frame.origin.x) || 
			   !CGeometry.FloatPrecisionEquals(inFrame.origin.y, m_Frame.origin.y))
			{
				m_Frame = inFrame;		
				mAnyChanges |= Changes.Frame;
				SetIsDirty(true);

				if(updateSubelements)
				{
					UpdateSubElementsFrame();
					mResetOriginalFrame = true;
					mSubElementsOffset = true;
				}

				if(CGeometry.CRectEqualToRect(m_OriginalFrame, CGeometry.CRectMake(0,0,0,0)) || mResetOriginalFrame)
				{						
					m_OriginalFrame = new CRect(m_Frame.origin.x, m_Frame.origin.y, m_Frame.size.width, m_Frame.size.height);
					mResetOriginalFrame = false;
				}
			}
		}
				
		/// <summary>
		/// A change is raised when the size differs from the original frame or the origin differs
		/// from the original or the current frame. A frame equal to the original at the current
		/// origin is only stored: with original (0, 0, 100, 50) and current (0, 0, 200, 50),
		/// setting (0, 0, 100, 50) copies the rect but raises no Frame bit and does not dirty the
		/// element.
		/// </summary>
		public void SetFrame(CRect inFrame, bool updateSubelements = false)
		{			
			if(inFrame.size.width != m_OriginalFrame.size.width || 
			   inFrame.size.height != m_OriginalFrame.size.height || 
			   inFrame.origin.x != m_OriginalFrame.origin.x || 
			   inFrame.origin.y != m_OriginalFrame.origin.y 
			   || inFrame.origin.x != m_Frame.origin.x || inFrame.origin.y != m_Frame.origin.y)
			{
				m_Frame = new CRect(inFrame.origin.x, inFrame.origin.y, inFrame.size.width, inFrame.size.height);
				mAnyChanges |= Changes.Frame;
				SetIsDirty(true);

				// Children are shifted by half this frame's size and the original frame is
				// recaptured from the new frame.
				if(updateSubelements)
				{
					UpdateSubElementsFrame();
					mResetOriginalFrame = true;
					mSubElementsOffset = true;
				}

				if(CGeometry.CRectEqualToRect(m_OriginalFrame, CGeometry.CRectMake(0,0,0,0)) || mResetOriginalFrame)
				{
					m_OriginalFrame = new CRect(m_Frame.origin.x, m_Frame.origin.y, m_Frame.size.width, m_Frame.size.height);
					mResetOriginalFrame = false;
				}
			}
			else
			{
				m_Frame = new CRect(inFrame.origin.x, inFrame.origin.y, inFrame.size.width, inFrame.size.height);
			}
		}
				
		/// <summary>
		/// Moves each child's origin by minus half of this frame's size, e.g. a 100x60 frame moves
		/// a child at (70, 40) to (20, 10), and makes each child take its new frame as its original
		/// frame.
		/// </summary>
		public void UpdateSubElementsFrame()
		{
			List<CRenderElement> subElements = mSubElements;
			if(m_Container != null){
				subElements = m_Container.mSubElements;
			}

			for(int cnt = 0; cnt < subElements.Count; cnt++)
			{
				CRect subFrame = subElements[cnt].GetFrame();
				subFrame.origin.x -= m_Frame.size.width * 0.5f;
				subFrame.origin.y -= m_Frame.size.height * 0.5f;
				
				// Set before SetFrame so the child's original frame is replaced by the shifted
				// frame.
				subElements[cnt].mResetOriginalFrame = true;
				subElements[cnt].SetFrame(subFrame);
			}
		}

		public void UpdateSubElementsFrameOffset()
		{
			UpdateSubElementsFrame();
			mSubElementsOffset = true;
		}

		public void SetTimeStamp(double val)
		{
			m_TimeStamp = val;
		}

		public double GetTimeStamp()
		{
			return m_TimeStamp;
		}
		
		public void SetSortingOrder(int inOrder)
		{
			m_SortingOrder = inOrder;
			m_SortingOrderChanged = true;
		}

		public int GetSortingOrder()
		{
			return m_SortingOrder;
		}

		/// <summary>
		/// The component's enabled state follows the dirty flag, so Unity calls Update only while
		/// something is pending; UpdateLoop and Update disable it again once clean.
		/// </summary>
		public void SetIsDirty(bool dirty)
		{			
			if(dirty != m_IsDirty){
				m_IsDirty = dirty;	
				enabled = m_IsDirty;
			}
		}

		/// <summary>
		/// Starts from 0, so the result is never above 0: children at 3 and 5 give 0, children at
		/// -2 and 4 give -2, and no children give 0.
		/// </summary>
		public int MinZOrder()
		{
			int zrder = 0;
			List<CRenderElement> subElements = mSubElements;
			if(m_Container != null){
				subElements = m_Container.mSubElements;
			}
			for(int i=0; i<subElements.Count; i++){
				CRenderElement child = subElements[i];
				zrder = ((zrder > child.GetZorder()) ? child.GetZorder() : zrder); 
			}
			return zrder;
		}
		
		/// <summary>
		/// Starts from 0, so the result is never below 0: children at -3 and -1 give 0, children at
		/// 2 and 7 give 7; AddChild uses it to put a child with z-order 0 one above the rest.
		/// </summary>
		public int MaxZOrder()
		{
			int zrder = 0;
			List<CRenderElement> subElements = mSubElements;
			if(m_Container != null){
				subElements = m_Container.mSubElements;
			}
			for(int i=0; i<subElements.Count; i++){
				CRenderElement child = subElements[i];
				zrder = ((zrder < child.GetZorder()) ? child.GetZorder() : zrder); 
			}
			return zrder;
		}

		/// <summary>
		/// Ascending z-order and, for equal z-orders, ascending timestamp, so the sorted list ends
		/// with the topmost child, which touch dispatch visits first.
		/// </summary>
		public int Compare(CRenderElement element1, CRenderElement element2)
		{
			int compareResult;
			int zOrder1 = element1.m_ZOrder; 
			int zOrder2 = element2.m_ZOrder;

			compareResult = zOrder1.CompareTo(zOrder2);
			if(compareResult == 0)
			{
				compareResult = element1.GetTimeStamp().CompareTo(element2.GetTimeStamp());
			}
			return compareResult;
		}

		/// <summary>
		/// Only requests a sort; it runs on the next UpdateLoop or late pass.
		/// </summary>
		public void Sort()
		{			
			m_NeedsSorting = true;		
		}

		/// <summary>
		/// On a real change, raises the Alpha and Color bits and passes the same alpha to every
		/// child. The element is reactivated when its alpha rises from at most 0.01 to above 0.01
		/// while visible, undoing the deactivation done by UpdateGameObejctComponentsEnd; m_Alpha
		/// is written last because that check reads the old value.
		/// </summary>
		public void SetAlpha(float inAlpha)
		{
			if(!CGeometry.FloatEquals(m_Alpha, inAlpha))
			{
				// A pooled element ignores alpha changes, and so does its subtree, since
				// propagation comes after this return.
				if(mIsPooledObject == PoolingState.AddedToPool){
					return;
				}
				mAnyChanges |= Changes.Alpha;
				mAnyChanges |= Changes.Color;

				List<CRenderElement> subElements = mSubElements;
				if(m_Container != null){
					subElements = m_Container.mSubElements;
				}

				for(int i=0; i<subElements.Count; i++){
					CRenderElement child = subElements[i];
					if(child != null)
						child.SetAlpha(inAlpha);
				}
				if(m_IsVisible == true && inAlpha > 0.01f && inAlpha != m_Alpha && m_Alpha <= 0.01f)
				{
					SetActive(true);
				}
				SetIsDirty (true);
				m_Alpha = inAlpha;
			}
		}
		
		public float GetAlpha()
		{
			return m_Alpha;
		}

		public CPoint GetScaleValue()
		{
			return m_ScaleValue;
		}

		public CRect GetFrame()
		{
			return m_Frame;
		}

		public CRect GetOriginalFrame()
		{
			return m_OriginalFrame;
		}
		
		/// <summary>
		/// Attaches inElement under this element's transform, or under the first child of the
		/// container transform when isContainer is true, retains it once and records it in this
		/// element's list or the container's. A child with z-order 0 is placed above its siblings,
		/// its z levels are recomputed, and it inherits the sorting layer while it still has
		/// Default or Untagged.
		/// </summary>
		public void AddChild(CRenderElement inElement, bool isContainer = false)
		{
			if(null != inElement && null != gameObject)
			{					
				SetupPivotObject();
				inElement.SetupPivotObject();

				// Balanced by the Release in RemoveChild or in this element's Dispose.
				inElement.Retain();
				inElement.UpdateZOrderLevels();				
				Transform transform = gameObject.transform;


				if(isContainer)
				{
					// Container mode takes mContainerTransform's first child as the parent
					// transform and moves this element and its pivot to the local origin.
					transform = mContainerTransform.GetChild(0);
					mIsConExist = isContainer;
					mAnyChanges |= Changes.Scale;
					if(mParGONeeded){
						mParGameObject.transform.localPosition = Vector3.zero;
					}
					gameObject.transform.localPosition = Vector3.zero;
				}


                // The child's outermost object is moved: its pivot when it has one, otherwise its
                // GameObject.
                if (inElement.mParGONeeded)
                {
                    inElement.mParGameObject.transform.SetParent(transform);
                }
                else
                {
                    inElement.gameObject.transform.SetParent(transform);
                }

                mAnyChanges |= Changes.Scale;
				SetLayer(inElement, LayerMask.LayerToName(transform.gameObject.layer));
				
				if(m_Container != null)
				{					
					m_Container.mSubElements.Add(inElement);
					inElement.m_ParentElement = m_Container;
					m_Container.Sort();
					m_Container.SetIsDirty(true);
				}
				else
				{
					mSubElements.Add(inElement);
					inElement.m_ParentElement = this;
				}
				if(inElement.GetZorder() == 0)
				{
					inElement.SetZOrder(MaxZOrder() + 1);
				}

				if(inElement.GetZorder() == 0)
				{
					inElement.SetZOrder(MaxZOrder() + 1);
				}

				inElement.UpdateZOrderLevels();

                if (inElement.m_SortingLayer.Equals("Default") || inElement.m_SortingLayer.Equals("Untagged"))
                {
                    inElement.SortingLayer = this.m_SortingLayer;
                }
				
				Sort();
				SetIsDirty(true);
			}
		}

		/// <summary>
		/// Derives the z level from the parent: one deeper than the parent, the same level when
		/// this element is the parent's container, and always 2 under a list element; the sub level
		/// is copied from the parent. The new levels are pushed down the whole subtree, and nothing
		/// happens for an element without a parent.
		/// </summary>
		private void UpdateZOrderLevels()
		{
			if(m_ParentElement != null)
			{		
				int zorderLevel = m_ParentElement.m_ZorderLevel + 1;
				if(m_ParentElement.m_Container != null && m_ParentElement.m_Container == this)
				{
					zorderLevel = m_ParentElement.m_ZorderLevel;
				}

				if(m_ParentElement.mElementType == ElementType.ListElement){
					zorderLevel = 2;
				}
				
				m_ZorderLevel = zorderLevel;
				m_SubZorderLevel = m_ParentElement.m_SubZorderLevel;
				UpdateZvalue();
				
				List<CRenderElement> subElements = mSubElements;
				if(m_Container != null){
					subElements = m_Container.mSubElements;
				}
				
				for(int i = 0; i < subElements.Count; i++)
				{
					subElements[i].UpdateZOrderLevels();
				}
				
				SetIsDirty(true);
			}
		}

		/// <summary>
		/// Z = -m_ZOrder * 50^(-(level + subLevel - 3) / 2). For z-order 4, level 1 gives -200,
		/// level 3 gives -4 and level 5 gives -0.08, so deeper levels spread over a smaller z
		/// range. A level of 0 keeps the previous value.
		/// </summary>
		private void UpdateZvalue()
		{						
			if(m_ZorderLevel > 0){
				m_ZorderValue = m_ZOrder * (-Mathf.Pow(50f, (-(m_ZorderLevel + m_SubZorderLevel - 3)*0.5f)));
			}
		}

		/// <summary>
		/// Lowers the sub level by one, then ResetZOrder restores the saved z-order and recomputes
		/// the z value with the new level; without a parent only the counter changes.
		/// </summary>
		public void ReduceSubZorderLevel(){
			m_SubZorderLevel -= 1;
			ResetZOrder();
		}

		/// <summary>
		/// Removes inElement from this element's list or the container's and releases it once,
		/// whether or not it was in the list; its transform parent and m_ParentElement are left as
		/// they are.
		/// </summary>
		public void RemoveChild(CRenderElement inElement)
		{
			if(null != inElement)
			{				
				if(m_Container != null)
				{
					m_Container.mSubElements.Remove(inElement);
				}else{					
					mSubElements.Remove(inElement);
				}


						
				inElement.Release();
			}
		}

		public void RemoveFromParent()
		{
			if(null != m_ParentElement)
			{
				m_ParentElement.RemoveChild(this);
			}
		}

		public void RemoveAllChilds(bool shouldDisable = false)
		{
			List<CRenderElement> subElements = mSubElements;
			if(m_Container != null){
				subElements = m_Container.mSubElements;
			}

			// Walks from the end because RemoveChild removes from this same list; afterwards both
			// lists are cleared and the container itself is released and dropped.
			for(int cnt = subElements.Count - 1; cnt >= 0 ; cnt--)
			{
				if(shouldDisable){
					subElements[cnt].SetIsVisible(false);
				}
				RemoveChild(subElements[cnt]);
			}
			
			mSubElements.Clear();			
			if(m_Container != null){
				m_Container.mSubElements.Clear();
				m_Container.Release();
				m_Container = null;
			}
        }

		public CRenderElement ChildWithTag(uint inTag)
		{
			return ChildWithTag(inTag, true);
		}

		public CRenderElement ChildWithTag(int inTag)
		{
			return ChildWithTag((uint)inTag, true);
		}

		public CRenderElement ChildWithTag(int inTag, bool shouldSearchDepth)
		{
			return ChildWithTag((uint)inTag, shouldSearchDepth);
		}

		/// <summary>
		/// Depth-first search: each child is checked, then its whole subtree, before the next
		/// sibling, so if tag 7 sits on a grandchild under the first child and on the second child,
		/// the grandchild is returned.
		/// </summary>
		public CRenderElement ChildWithTag(uint inTag, bool shouldSearchDepth)
		{
			CRenderElement childElement = null;
			
			CRenderElement container = this;

			if(m_Container != null){
				container = m_Container;
			}

			for(int cnt = 0; cnt < container.mSubElements.Count; cnt++)
			{
				CRenderElement subElement = container.mSubElements[cnt];
				if(subElement.GetTag() == inTag)
				{
					childElement = subElement;
					break;
				}

				if(shouldSearchDepth)
				{
					childElement = subElement.ChildWithTag(inTag, shouldSearchDepth);
					if(childElement != null)
					{
						break;
					}
				}
			}
			
			return childElement;
		}

		/// <summary>
		/// Only direct children are searched, unlike ChildWithTag.
		/// </summary>
		public List<CRenderElement> ChildsWithTag(uint inTag)
		{
			List<CRenderElement> elements = new List<CRenderElement>();

			List<CRenderElement> subElements = mSubElements;
			if(m_Container != null){
				subElements = m_Container.mSubElements;
			}
			for(int cnt = 0; cnt < subElements.Count; cnt++)
			{
				CRenderElement subElement = subElements[cnt];
				if(subElement.GetTag() == inTag)
				{
					elements.Add(subElement);
				}
			}			
			return elements;
		}
		
		/// <summary>
		/// Animations are held by the animation manager keyed by this element; Dispose removes them
		/// through RemoveAllAnimations.
		/// </summary>
		public void AddAnimation(CAnimation inAnimation)
		{	
			CAnimationManager.Instance().AddAnimation(inAnimation, this);
		}
		
		public List<CAnimation> Animations()
		{
			return CAnimationManager.Instance().GetAnimationsForReceiver(this);
		}
		
		public void RemoveAllAnimations()
		{
			CAnimationManager.Instance().RemoveAllAnimationsForReceiver(this);
		}
		
		public void RemoveAnimation(CAnimation inAnimation)
		{
			CAnimationManager.Instance().RemoveAnimation(inAnimation, this);
		}
		
		/// <summary>
		/// Materials are dropped only when textures were cached.
		/// </summary>
		public void RemoveAllTextures()
		{
			if(mTextures.Count > 0)
			{
				mTextures.Clear();
				RemoveAllMaterials();
			}

			if(mSprites.Count > 0)
			{
				mSprites.Clear();
			}
		}
		
		public void RemoveAllMaterials()
		{			
			if(mMaterials.Count > 0)
			{
				mMaterials.Clear();
			}
		}
		
		/// <summary>
		/// Moves the child to the end of the list and gives it a fresh timestamp, so among siblings
		/// with the same z-order it sorts last and is offered touches first; the Retain and Release
		/// pair leaves its count unchanged.
		/// </summary>
		public void BringChildToTop(CRenderElement subElement)
		{
			if(null != subElement)
			{
				subElement.Retain();
				if(m_Container != null)
				{
					m_Container.mSubElements.Remove(subElement);
					m_Container.mSubElements.Add(subElement);
				}else{
					mSubElements.Remove(subElement);
					mSubElements.Add(subElement);
				}
				subElement.SetTimeStamp(CRenderElement.GetCurrentTimeStamp());
				subElement.Release();
			}
		}

		/// <summary>
		/// Saves the z-order for ResetZOrder and sets it to one above the largest sibling z-order,
		/// requesting a parent sort; if it already equals that value, the element is moved to the
		/// end of the parent's list instead.
		/// </summary>
		public void BringToFront()
		{
			mOldZOrder = m_ZOrder;
			if(null != m_ParentElement)
			{				
				int maxZOrder = m_ParentElement.MaxZOrder()+1;
				if(maxZOrder != m_ZOrder)
				{
					m_ZOrder = maxZOrder;
					m_ParentElement.Sort();
				}else{
					m_ParentElement.BringChildToTop(this);
				}
			}
			UpdateZvalue();
			SetIsDirty(true);
			
			mAnyChanges |= Changes.ZOrder;
		}
		
		/// <summary>
		/// Takes the smallest sibling z-order, never above 0 because MinZOrder starts from 0, so it
		/// can tie with a sibling and then falls back on timestamps.
		/// </summary>
		public void SendToBack()
		{
			if(null != m_ParentElement)
			{				
				m_ZOrder = m_ParentElement.MinZOrder();
				UpdateZvalue();	
				m_ParentElement.Sort();
				SetIsDirty(true);
				mAnyChanges |= Changes.ZOrder;
			}
		}

		/// <summary>
		/// Restores the value saved by BringToFront; before any BringToFront that value is 0.
		/// </summary>
		public void ResetZOrder()
		{
			if(null != m_ParentElement)
			{				
				m_ZOrder = mOldZOrder;
				UpdateZvalue();	
				m_ParentElement.Sort();
				SetIsDirty(true);
				mAnyChanges |= Changes.ZOrder;
			}
		}
		
		/// <summary>
		/// Pauses every animation the manager holds for this element; ResumeAnimations undoes it.
		/// </summary>
		public void PauseAnimations()
		{
			List<CAnimation> animations = Animations();
			for (int i = 0; i < animations.Count; i++)
			{
				CAnimation tmpAnim = animations[i];
				tmpAnim.SetIsPaused(true);
			}
		}
		
		public void ResumeAnimations()
		{
			List<CAnimation> animations = Animations();
			for (int i = 0; i < animations.Count; i++)
			{
				CAnimation tmpAnim = animations[i];
				tmpAnim.SetIsPaused(false);
			}
		}

		/// <summary>
		/// Makes the texture the element's only graphic in sprite form: a sprite cached under the
		/// texture's name is reused, otherwise one covering the whole texture with a centered pivot
		/// is created and registered with the texture manager.
		/// </summary>
		public void UseTexture(Texture inTexture)
        {
			bool useAsSprite = false;
			useAsSprite = true;
			m_Graphics.Clear();
			m_Graphics.Add(inTexture.name);
			mTextures.Clear();
			mSprites.Clear();
			if(useAsSprite)
			{
				Sprite sprite = CTextureManager.Instance().GetSpriteByName(inTexture.name);
				if(null == sprite){
					sprite = Sprite.Create(inTexture as Texture2D, new Rect(0,0, inTexture.width, inTexture.height), Vector2.one * 0.5f);
					sprite.name = inTexture.name;					
					CTextureManager.Instance().AddSprite(sprite);
				}
				mSprites.Add(sprite);
			}else{
				mTextures.Add(inTexture);
			}
			mAnyChanges |= Changes.Graphics;
			SetIsDirty(true);
		}

		/// <summary>
		/// Resets the index to 0 and the region to zero directly, without SetCurrentGraphicsIndex,
		/// and raises the Graphics bit so the renderers fall back on the next pass.
		/// </summary>
		public void ClearGraphics()
		{
			m_Graphics.Clear();
			mTextures.Clear();
			mSprites.Clear();
			mMaterials.Clear();
			
			m_CurrentGraphicsIndex = 0;
			mAnyChanges |= Changes.Graphics;
			
			m_TexCoord = CGeometry.CRectZero;
			
			SetIsDirty(true);
		}
		
		/// <summary>
		/// Returns a copy; changing it does not affect the element.
		/// </summary>
		public List<string> GetGraphics()
		{
			List<string> copiedFiles = new List<string>();

			copiedFiles.AddRange(m_Graphics.ToArray());
			
			return copiedFiles;
		}
		
		/// <summary>
		/// An empty list keeps the current graphics but still dirties the element; otherwise the
		/// caches are cleared and rebuilt from the new names on the next CreateTextures.
		/// </summary>
		public void SetGraphics(List<string> inGraphics)
		{
			if(inGraphics.Count > 0){
				ClearGraphics();
				
				for (int i = 0; i < inGraphics.Count; i++)
				{
					string graphicFile = inGraphics[i];
					m_Graphics.Add(graphicFile);
				}
				
				mAnyChanges |= Changes.Graphics;
			}
			
			SetIsDirty(true);
		}		
		
		/// <summary>
		/// When localization is on, every graphic the localization manager reports as localized
		/// gets the selected language and ".lproj/" prepended, so icons/play.png becomes the
		/// language followed by .lproj/icons/play.png. The flag becomes true only when a path was
		/// rewritten, otherwise keeps its value, and a false argument resets it.
		/// </summary>
		public void UseLocalizedTexture(bool inVal)
		{						
			if(inVal && StarChef.CLocalizationManager.Instance().IsLocalized())
			{
				string localizedPath = StarChef.CLocalizationManager.Instance().GetSelectedLanguage();
				localizedPath += lprojExt;
				for (int i = 0; i < m_Graphics.Count; i++) {
					if(StarChef.CLocalizationManager.Instance().IsFileLocalized(m_Graphics[i])){
						m_UsesLocalizedTexture = inVal;
						m_Graphics[i] = localizedPath+m_Graphics[i];	
					}
				}
			}else{
				m_UsesLocalizedTexture = false;
			}
		}

		public GameObject GetPivotGameObject()
		{
			return mParGameObject;
		}

		/// <summary>
		/// Sub level 1 adds one to the level sum in UpdateZvalue, shrinking z spacing by a factor
		/// of about 7 (the square root of 50) once levels are recomputed; children copy it in
		/// UpdateZOrderLevels.
		/// </summary>
		public void SetIsObjectBaseElement(bool enable)
		{
			if(enable)
			{
				m_SubZorderLevel = 1;
			}else{
				m_SubZorderLevel = 0;
			}
			SetIsDirty(true);
		}

		public void SetSubElementsOffset(bool val)
		{
			mSubElementsOffset = val;
		}

		/// <summary>
		/// The flag is true exactly when the element has children in its own list; the container's
		/// list is not consulted.
		/// </summary>
		public void SetTouchRectCanBeOffset()
		{
			if(mSubElements.Count == 0)
			{
				mOffsetTouchRect = false;
			}else{
				mOffsetTouchRect = true;
			}
		}

		/// <summary>
		/// Computes the hit area in design-screen coordinates with y growing downwards: the
		/// transform position is projected through the rendering camera, flipped on y, scaled from
		/// device pixels to the game's screen size and offset by the main camera's local position.
		/// The size is the frame size times the absolute world scale, and the rect is centered on
		/// that point while the renderer is enabled or alpha is 0; otherwise the point becomes the
		/// rect's corner.
		/// </summary>
		public CRect GetTouchRect()
		{
			if (null != gameObject) {
				int layer = gameObject.layer;
				
				Vector3 positionInPixel = Vector3.zero;
				// Falls back to the main camera when none is set or the set camera is on a
				// different layer.
				if(mRenderingCamera != null && mRenderingCamera.gameObject.layer != gameObject.layer || mRenderingCamera == null ){
					mRenderingCamera = Camera.main;
				}
				bool shouldRevertLayer = (mRenderingCamera.gameObject.layer != gameObject.layer);
				Vector3 tmpPos = mRenderingCamera.WorldToScreenPoint (transform.position);

				if(shouldRevertLayer){
					UpdateLayerMask(gameObject.transform, layer);
				}
				CSize screenSize = CGameManagerWrapper.GetScreenSize();
				tmpPos.y = Screen.height - tmpPos.y;
				// E.g. a 1080-pixel-wide device with a 540-wide design screen halves x: device x
				// 600 becomes 300.
				positionInPixel.x = tmpPos.x * (screenSize.width / Screen.width);
				positionInPixel.y = tmpPos.y * (screenSize.height / Screen.height);
				
				positionInPixel.x += Camera.main.transform.localPosition.x;
				positionInPixel.y += Camera.main.transform.localPosition.y;
				
				m_TouchRect.size.width = m_Frame.size.width * Mathf.Abs(transform.lossyScale.x);
				m_TouchRect.size.height = m_Frame.size.height * Mathf.Abs(transform.lossyScale.y);
				// With a negative world scale, x is first moved back by the width and later
				// forward by half of it, so in the centered case the origin still ends at x minus
				// half the width.
				if(transform.lossyScale.x < 0)
					positionInPixel.x -= m_TouchRect.size.width;
				if(transform.lossyScale.y < 0)
					positionInPixel.y -= m_TouchRect.size.height;
				
				Renderer renderer = null;
				if(mIsSprite && mElementType == ElementType.RenderElement){
					renderer = mSpriteRenderer;
				}else{
					renderer = mActiveRenderer;
				}
				// By operator precedence this reads as (renderer present and enabled) or (alpha
				// exactly 0).
				if(null != renderer && renderer.enabled || m_Alpha == 0){
					if(transform.lossyScale.x < 0)
						m_TouchRect.origin.x = positionInPixel.x + m_TouchRect.size.width * 0.5f;
					else
						m_TouchRect.origin.x = positionInPixel.x - m_TouchRect.size.width * 0.5f;
					if(transform.lossyScale.y < 0)
						m_TouchRect.origin.y = positionInPixel.y + m_TouchRect.size.height * 0.5f;
					else
					   m_TouchRect.origin.y = positionInPixel.y - m_TouchRect.size.height * 0.5f;
				}else{
					m_TouchRect.origin.x = positionInPixel.x;
					m_TouchRect.origin.y = positionInPixel.y;
				}
			}
			
			return m_TouchRect;
		}

		/// <summary>
		/// Builds texture caches for this element and, recursively, for its own children; hidden
		/// elements and everything under them are skipped, and CreateTextures does nothing unless
		/// the element is dirty.
		/// </summary>
		public void LoadTextures()
		{
			if(m_IsVisible)
			{
				CreateTextures();
				
				for (int cnt = 0; cnt < mSubElements.Count; cnt++)
				{
					CRenderElement element = mSubElements[cnt];
					element.LoadTextures();
				}
			}
		}

		/// <summary>
		/// Path substring test: sprites/character/chef.png matches, anything containing
		/// "deliveryboy" is rejected even if it also matches, and appliance paths are rejected when
		/// they contain "smoke".
		/// </summary>
		private bool IsBatchableImage(string path){
			bool canBatch = false;

			canBatch = (path.Contains("character") || path.Contains("park_tile") || 
			            path.Contains("fence") || path.Contains("/tables/") || path.Contains("wall") ||
			            path.Contains("lamp") || path.Contains("hedge") || path.Contains("delivery_box") || 
			            (path.Contains("/appliances/") && !path.Contains("smoke")) ||
			            path.Contains("house") || path.Contains("/outside/") || 
			            path.Contains("/special_objects/") || path.Contains("restaurant_seperator") || path.Contains ("/decorative/"));

			if(canBatch && path.Contains("deliveryboy")){
				canBatch = false;
			}

			return canBatch;
		}
		
		/// <summary>
		/// Rebuilds the sprite or texture cache from m_Graphics when the element is dirty and the
		/// cache length differs from the graphics count. Sprite mode asks the sprite sheet
		/// controller per name and skips missing ones, so a shorter cache is rebuilt again on the
		/// next dirty call. Mesh mode marks the element batchable on the Ground or ObjectBase
		/// layers or for a matching path; a batchable graphic found on a sprite sheet switches to
		/// sprite mode, otherwise the texture is loaded with its shared material.
		/// </summary>
		public void CreateTextures()
		{
			if(m_IsDirty)
			{

				if(!mIsSprite && m_Graphics.Count != mTextures.Count || mIsSprite && m_Graphics.Count != mSprites.Count)
				{	
					if(mIsSprite)
					{
						mSprites.Clear();
						for (int cnt = 0; cnt < m_Graphics.Count; cnt++) 
						{
							Sprite tmpSprite = null;
							tmpSprite = StarChef.SCSpriteSheetController.SharedInstance().GetSprite(m_Graphics[cnt], true, m_IsRhombus);
							if(tmpSprite)
							{
								mSprites.Add(tmpSprite);
							}
						}
					}else{
						mTextures.Clear();
						mCanBatch = false;
						if(m_SortingLayer.Equals("Ground") || m_SortingLayer.Equals("ObjectBase")){
							mCanBatch = true;
						}
						for (int cnt = 0; cnt < m_Graphics.Count; cnt++) {
							if(!mCanBatch && m_Graphics[cnt] != null && IsBatchableImage(m_Graphics[cnt])){
								mCanBatch = true;
							}
							Texture2D texture = null;
							if(mCanBatch){
								if(m_Graphics != null && m_Graphics.Count > 0 && 
								   null != StarChef.SCSpriteSheetController.SharedInstance().GetSprite(m_Graphics[m_CurrentGraphicsIndex],false, false)){
									SetSprite(true);
								}else if(mCharID == -1){
									texture = CTextureManager.Instance().LoadTextureWithFile(m_Graphics[cnt], ref mMaterials, TextureAlpha.TextureAlphaHigh);
								}else{
									texture = CTextureManager.Instance().LoadTextureWithFile(m_Graphics[cnt], ref mMaterials, mCharID.ToString (), TextureAlpha.TextureAlphaHigh);
								}
							}else{
								texture = CTextureManager.Instance().LoadTextureWithFile(m_Graphics[cnt], TextureAlpha.TextureAlphaHigh);
							}
						
							if(null != texture)
							{
								mTextures.Add(texture);
							}
						}
					}					

					// Setting -1 first forces SetCurrentGraphicsIndex past its equality check, so
					// the texture region and name are refreshed for the rebuilt cache.
					int tmpCurIndex = m_CurrentGraphicsIndex; 
					m_CurrentGraphicsIndex = -1;
					SetCurrentGraphicsIndex(tmpCurIndex);
				}
			}
		}		

		/// <summary>
		/// Clears the caches of this element and of every descendant in its own list; unlike
		/// Dispose it does not release sprites to the texture manager.
		/// </summary>
		public void ReleaseTextures()
		{
			for (int cnt = 0; cnt < mSubElements.Count; cnt++)
			{
				CRenderElement element = mSubElements[cnt];
				element.ReleaseTextures();
			}			

			mTextures.Clear();
			mSprites.Clear();
			mMaterials.Clear();
		}

		/// <summary>
		/// Returns null when the cache does not reach the current index, e.g. before CreateTextures
		/// has run; the mesh path then shows the white texture.
		/// </summary>
		public Texture CurrentTexture()
		{
			Texture tex = null;
			if(mTextures.Count > 0 && mTextures.Count > m_CurrentGraphicsIndex)
			{
				tex = mTextures[m_CurrentGraphicsIndex];				
			}
			return tex;
		}

		public Sprite CurrentSprite()
		{
			Sprite currentSprite = null;
			
			if(mSprites.Count > 0 && mSprites.Count > m_CurrentGraphicsIndex)
			{                
				currentSprite = mSprites[m_CurrentGraphicsIndex]; 
			}			
			return currentSprite;
		}

		public Material CurrentMaterial()
		{
			Material tmpMaterial = null;
			if(mMaterials.Count > 0 && mMaterials.Count > m_CurrentGraphicsIndex)
			{
				return mMaterials[m_CurrentGraphicsIndex];				
			}
            return tmpMaterial;
        }
       
		/// <summary>
		/// Offers the touch to children from the end of the list, i.e. from the highest z-order
		/// down: the first child whose hit test passes and whose began handler returns true takes
		/// it and ends the search. The result is kept in m_IsTouchBeginHandled, which gates the
		/// moved, ended and cancelled handlers.
		/// </summary>
		public bool touchesBegan(List<CTouch> inTouches, CEvent inEvent)
		{		
			m_IsTouchBeginHandled = false;
			if(m_IsVisible)
			{
				
				List<CRenderElement> subElements = GetSubElements();
				for(int cnt = subElements.Count - 1; cnt >= 0; cnt--)
				{	
					CRenderElement element = subElements[cnt];	
					
					if(element != null && null != element.m_CanHandleTouchBegninOverride && element.m_CanHandleTouchBegninOverride(inTouches, inEvent))
					{						
						m_IsTouchBeginHandled = element.m_TouchesBeganOverride(inTouches, inEvent);
						if(m_IsTouchBeginHandled)
						{						
							break;						
						}		
					}
				}			
			}			
			
			return m_IsTouchBeginHandled;
		}
		
		/// <summary>
		/// No hit test here: every child's moved handler is called, topmost first, until one
		/// returns true; with the default handlers each child then checks its own began flag.
		/// </summary>
		public bool touchesMoved(List<CTouch> inTouches, CEvent inEvent)
		{
			bool isTouchHandled = false;
			if(m_IsVisible && m_IsTouchBeginHandled)
			{
				
				List<CRenderElement> subElements = GetSubElements();
				for(int cnt = subElements.Count - 1; cnt >= 0; cnt--)
				{	
					CRenderElement element = subElements[cnt];				
					isTouchHandled = element.m_TouchesMovedOverride(inTouches, inEvent);
					if(isTouchHandled)
					{						
						break;						
					}		
				}
			}			
			return isTouchHandled;
		}
		
		/// <summary>
		/// Ends go to children topmost first until one reports handling; as with moves there is no
		/// hit test.
		/// </summary>
		public bool touchesEnded(List<CTouch> inTouches, CEvent inEvent)
		{
			bool isTouchHandled = false;
			if(m_IsVisible && m_IsTouchBeginHandled)
			{				
				
				List<CRenderElement> subElements = GetSubElements();
				for(int cnt = subElements.Count - 1; cnt >= 0; cnt--)
				{	
					CRenderElement element = subElements[cnt];				
					// An element hidden since its view was loaded has not woken: it has no handler.
					isTouchHandled = element.m_TouchesEndedOverride != null && element.m_TouchesEndedOverride(inTouches, inEvent);
					if(isTouchHandled)
					{
						break;						
					}	
				}
			}			
			return isTouchHandled;
		}
		
		/// <summary>
		/// A child without a cancel handler leaves the previous child's result in place.
		/// </summary>
		public bool touchesCancelled(List<CTouch> inTouches, CEvent inEvent)
		{
			bool isTouchHandled = false;
			if(m_IsVisible && m_IsTouchBeginHandled)
			{				
				
				List<CRenderElement> subElements = GetSubElements();
				for(int cnt = subElements.Count - 1; cnt >= 0; cnt--)
				{	
					CRenderElement element = subElements[cnt];
					if(element != null && element.m_TouchesCancelledOverride != null)
					{
						isTouchHandled = element.m_TouchesCancelledOverride(inTouches, inEvent);
					}
					if(isTouchHandled)
					{
						break;						
					}	
				}
			}			
			return isTouchHandled;
		}

		/// <summary>
		/// Default handler: the gesture is never consumed.
		/// </summary>
		public bool PinchGestureDetected(CGestureState inState, CPoint inTouchPoint, float inScale, float inVelocity)
		{
			bool handled = false;
			return handled;
		}
		
		/// <summary>
		/// Only the first touch is tested, against a freshly computed touch rect; hidden elements
		/// and empty touch lists never qualify.
		/// </summary>
		public bool CanHandleTouchesBegan(List<CTouch> inTouches, CEvent inEvent)
		{	
			bool handleTouch = false;
			if(inTouches.Count > 0 && m_IsVisible)
			{	
				CRect touchRect = GetTouchRect();
				handleTouch = CGeometry.CRectContainsPoint(touchRect, inTouches[0].currentPoint);
			}
			return handleTouch;
		}
		
		/// <summary>
		/// Timed callbacks are registered with this element as owner, so RemoveAllSelectors, which
		/// Dispose calls, cancels them.
		/// </summary>
		public void PerformSelectorAfterDelay(CSelector inSelector, float inTime)
		{
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(inSelector, this, inTime);
		}
		
		public void PerformSelectorAfterDelay(CSelectorWithParam inSelector, float inTime)
		{
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(inSelector, this, inTime);
		}
		
		public void PerformSelectorWithObjectAfterDelay(CSelector inSelector, 
		                                                object inObject, float inTime)
		{
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject(inSelector, 
			                                                                    this, inTime, inObject);
		}
		
		public void PerformSelectorWithObjectAfterDelay(CSelectorWithParam inSelector, 
		                                                object inObject, float inTime)
		{
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelayWithObject(inSelector, 
			                                                                    this, inTime, inObject);
		}
		
		public void RemoveSelector(CSelector inSelector)
		{
			CTimeManager.Instance().RemoveSelectorWithObject(inSelector, this);
		}
		
		public void RemoveSelector(CSelectorWithParam inSelector)
		{
			CTimeManager.Instance().RemoveSelectorWithObject(inSelector, this);
		}
		
		public void RemoveAllSelectors()
		{
			CTimeManager.Instance().RemoveAllSelectorsForObject(this);
		}
		
		/// <summary>
		/// Cancels callbacks for the given owner, which need not be this element.
		/// </summary>
		public void RemoveAllSelectorsForTarget(object inTarget)
		{
			CTimeManager.Instance().RemoveAllSelectorsForObject(inTarget);
		}
		
		/// <summary>
		/// Maps a screen point into this element's frame: the camera offset is removed unless
		/// noCamOffset is set, the point is scaled by 1/scale about the visible rect's center, and
		/// the frame origin is subtracted. With a 1000x600 visible rect, point (700, 300), scale 2
		/// and frame origin (100, 50): offset (200, 0) becomes (100, 0), giving (600, 300), and the
		/// result is (500, 250).
		/// </summary>
		public CPoint GetTransformedPoint(CPoint inPoint, bool noCamOffset = false)
		{
			if(!noCamOffset){
				inPoint.x -= Camera.main.transform.localPosition.x;
				inPoint.y -= Camera.main.transform.localPosition.y;
			}
			CRect frame = GetFrame();
			CPoint scaleValue = GetScaleValue();

			float centerX, centerY, scaleX, scaleY, halfWidth, halfHeight, offsetX, offsetY, resultX, resultY;
			
			CPoint returnValue = CGeometry.CPointMake(0.0f, 0.0f);		
			CRect visibleRect = CSceneManager.Instance().GetVisibleRect();

			scaleX = scaleValue.x;
			scaleY = scaleValue.y;
			halfWidth = visibleRect.size.width * 0.5f;
			halfHeight = visibleRect.size.height * 0.5f;			
			offsetX = inPoint.x - halfWidth;
			offsetY = inPoint.y - halfHeight;
			centerX = halfWidth;
			centerY = halfHeight;
			
			resultX = (offsetX * (1 / scaleX)) + centerX;
			resultY = (offsetY * (1 / scaleY)) + centerY;

			returnValue.x = resultX - frame.origin.x;
			returnValue.y = resultY - frame.origin.y;
			return returnValue;
		}
		
		/// <summary>
		/// Animation elements keep their object name, and empty names are ignored.
		/// </summary>
		public void SetName(string name){
			if(!m_IsAnimElement && !string.IsNullOrEmpty(name)){
				m_ObjectName = name; 			
				gameObject.name = m_ObjectName;
			}
		}
		
		/// <summary>
		/// Activates the pivot when there is one, otherwise this GameObject, and always re-enables
		/// the component so a pending update still runs; pooled elements are left alone.
		/// </summary>
		public void SetActive(bool active)
		{
			if(mIsPooledObject == PoolingState.AddedToPool){
				return;
			}
			if(mParGONeeded && null != mParGameObject)
			{
				mParGameObject.SetActive(active);
			}else if(null != gameObject){
				gameObject.SetActive(active);
			}
			enabled = true;
		}

		/// <summary>
		/// Draws the rect's edges for one frame; the first two edges are green and the last two use
		/// DrawLine's default color.
		/// </summary>
		public void DebugDrawRectangle(CRect inTouchRect)
		{
			float inOriginX = inTouchRect.origin.x;
			float inOriginY = inTouchRect.origin.y;
			float inWidth = inTouchRect.size.width;
			float inHeight = inTouchRect.size.height;
			
			Debug.DrawLine(new Vector3(inOriginX, inOriginY, 0), new Vector3(inOriginX + inWidth, inOriginY, 0), Color.green);
			Debug.DrawLine(new Vector3(inOriginX + inWidth, inOriginY, 0), new Vector3(inOriginX + inWidth, inOriginY + inHeight, 0), Color.green);
			Debug.DrawLine(new Vector3(inOriginX + inWidth, inOriginY + inHeight, 0), new Vector3(inOriginX, inOriginY + inHeight, 0));
			Debug.DrawLine(new Vector3(inOriginX, inOriginY + inHeight, 0), new Vector3(inOriginX, inOriginY, 0));
		}

		/// <summary>
		/// The property setter flags the change for the next dirty pass; with forceUpdateChildren
		/// the same layer is pushed to every descendant, through the container's list when one is
		/// set.
		/// </summary>
		public void UpdateSortingLayer(string inLayerName, bool forceUpdateChildren = false)
		{
			SortingLayer = inLayerName;
			SetIsDirty(true);

			if(forceUpdateChildren)
			{
				List<CRenderElement> subElements = mSubElements;
				if(m_Container != null){
					subElements = m_Container.mSubElements;
				}
				for(int i=0; i<subElements.Count; i++){
					subElements[i].UpdateSortingLayer(inLayerName, forceUpdateChildren);
				}
			}
		}
		
		/// <summary>
		/// Same recursion as UpdateSortingLayer, for the sorting order.
		/// </summary>
		public void UpdateSortingOrder(int inOrder, bool forceUpdateChildren = false)
		{
			SetSortingOrder(inOrder);
			SetIsDirty(true);
			
			if(forceUpdateChildren)
			{
				List<CRenderElement> subElements = mSubElements;
				if(m_Container != null){
					subElements = m_Container.mSubElements;
				}
				for(int i=0; i<subElements.Count; i++){
					subElements[i].UpdateSortingOrder(inOrder, forceUpdateChildren);
				}
			}
		}

		/// <summary>
		/// Re-adopts the children already in the list without retaining them: sets their parent
		/// link and layer, moves children at z-order 0 above their siblings, recomputes levels,
		/// inherits the sorting layer and hooks the given begin and end handlers into any control
		/// element among them.
		/// </summary>
		public void UpdateChildList(CControlElement.TouchHandler inTouchBeginHandler = null, CControlElement.TouchHandler inTouchEndedHandler = null)
		{
			UpdateZOrderLevels();
			List<CRenderElement> subElements = GetSubElements();
			for(int i = 0; i < subElements.Count; i++)
			{
				CRenderElement element = subElements[i];
				SetLayer(element, LayerMask.LayerToName(gameObject.layer));
				element.m_ParentElement = this;				

				if(element.GetZorder() == 0)
				{
					element.SetZOrder(MaxZOrder() + 1);
				}

				if(element.GetZorder() == 0)
				{
					element.SetZOrder(MaxZOrder() + 1);
				}
				element.UpdateZOrderLevels();

				if(element.m_SortingLayer.Equals("Default") || element.m_SortingLayer.Equals("Untagged"))
				{
					element.SortingLayer = this.m_SortingLayer;
				}				
				
				CControlElement controlElement = element.gameObject.GetComponent<CControlElement>();				
				if(controlElement != null)
				{
					controlElement.AddTarget(inTouchBeginHandler, CTouchEventType.CTouchBegin);
					controlElement.AddTarget(inTouchEndedHandler, CTouchEventType.CTouchEnd);
				}
			}

			Sort();
			SetIsDirty(true);
		}

		/// <summary>
		/// Renders the element into a new texture: its subtree moves to the RenderTexture layer,
		/// renderers without graphics on it and its parent are disabled, the element is shown, and
		/// the capture rect is the parent's frame (or its own) with size times inScale. After a
		/// forced update the helper renders at density 2 on retina devices, the texture is named
		/// and registered with the texture manager, and the subtree is put on layer 0.
		/// </summary>
		public static Texture2D GetTextureForRenderElement(CRenderElement inElement, CRect inCameraRect, string inName, float inScale, bool inNeedGrayScale)
		{
			Texture2D texture = null;

			GameObject gameObject = inElement.gameObject;
			Transform gameObjectTransform = gameObject.transform;
			inElement.UpdateLayerMask(gameObjectTransform, LayerMask.NameToLayer ("RenderTexture"));
			
			CRect inRect = inCameraRect;
			
			DisableRenderer(inElement);
			inElement.SetIsVisible(true);
			
			if(null != inElement.m_ParentElement)
			{
				DisableRenderer(inElement.m_ParentElement);
				if(inElement.m_ParentElement.mParGONeeded){
					// The parent's scale is set to one so the capture is taken at unit scale.
					inElement.m_ParentElement.mParGameObject.transform.localScale = Vector3.one;
				}else{
					inElement.m_ParentElement.gameObject.transform.localScale = Vector3.one;
				}
				inRect = inElement.m_ParentElement.GetFrame();
			}else{
				inRect = inElement.GetFrame();
			}
			
			Rect rect = new Rect(inRect.origin.x, inRect.origin.y, inRect.size.width * inScale, inRect.size.height * inScale);
			
			UpdateElement(inElement);
			float textureDensity = 1;
			if(SCDeviceManager.Instance.IsRetina()){
				textureDensity = 2f;
			}
			texture = RenderTextureHelper.Instance.GetTexture(rect, textureDensity);
			// Only an extension after the first character is cut: "badge.png" becomes "badge"
			// while ".png" stays as it is.
			int pos = inName.LastIndexOf('.');
			if(pos > 0)
			{
				inName = inName.Substring(0, pos);
			}
			texture.name = inName;
			CTextureManager.Instance().AddTexture(texture);
			
			inElement.UpdateLayerMask(gameObjectTransform, 0);

			return texture;
		}	
	
		private static void DisableRenderer(CRenderElement inElement)
		{
			Renderer renderer = inElement.gameObject.GetComponent<Renderer>();
			if(null != renderer && inElement.m_Graphics != null && inElement.m_Graphics.Count == 0)
			{
				renderer.enabled = false;
			}
		}

		/// <summary>
		/// Applies the named layer to the element's outermost object (pivot or GameObject) and
		/// every object below it; "Default" is ignored, so this cannot move a subtree back to
		/// Default.
		/// </summary>
		public void SetLayer(CRenderElement inElement, string layer, bool allChilds = true)
		{
            if (layer.Equals("Default"))
            {
                return;
            }
			GameObject mainGO = inElement.gameObject;
			if(inElement.mParGONeeded){
				mainGO = inElement.mParGameObject;
			}
			mainGO.layer = LayerMask.NameToLayer(layer);

			Transform transform = mainGO.transform;
			int layerValue = LayerMask.NameToLayer(layer);

			UpdateLayerMask(transform, layerValue);
		}

		/// <summary>
		/// Recursive: sets the layer on the transform and on all of its descendants.
		/// </summary>
		public void UpdateLayerMask(Transform transfrm, int layer)
		{
			transfrm.gameObject.layer = layer;
			
			for(int cnt = 0; cnt < transfrm.childCount; cnt++)
			{
				Transform childTransform = transfrm.GetChild(cnt);
				UpdateLayerMask(childTransform, layer);
			}		
		}

		/// <summary>
		/// Forces an immediate update of an element and its whole subtree, starting any element not
		/// yet started; animation elements and everything below them are skipped, and the container
		/// is updated after the own children.
		/// </summary>
		public static void UpdateElement(CRenderElement ele)
		{
			if(ele != null && !ele.m_IsAnimElement) {			
				if(!ele.mIsStarted){
					ele.Start();
				}
				ele.UpdateLoop();
				for(int i = 0; i < ele.mSubElements.Count; i++)
				{
					UpdateElement(ele.mSubElements[i]);
				}
				if(ele.m_Container != null)
					UpdateElement(ele.m_Container);
			}
		}

		/// <summary>
		/// Tests the screen position of the pivot, or of this GameObject, against the screen
		/// widened by a quarter of the frame on each side; e.g. a 200-wide frame on a 1080-pixel
		/// screen passes for x from -50 to 1130. Hidden or inactive elements return false.
		/// </summary>
		public bool IsInVisibleArea()
		{			
			mIsInVisibility = false;
			if(m_IsVisible && gameObject.activeInHierarchy)
			{				
				Vector3 tmpPos = Vector3.zero;
				if(mParGONeeded){
					tmpPos = mParGameObject.transform.position;
				}else{					
					tmpPos = gameObject.transform.position;
				}
				tmpPos = CSceneManager.MainCamera.WorldToScreenPoint(tmpPos);
				float minX = -m_Frame.size.width * 0.25f;
				float maxX = Screen.width+m_Frame.size.width * 0.25f;
				float minY = -m_Frame.size.height * 0.25f;
				float maxY = Screen.height+m_Frame.size.height * 0.25f;
				mIsInVisibility = tmpPos.x >= minX && tmpPos.x <= maxX && tmpPos.y >= minY && tmpPos.y <= maxY;
			}
			return mIsInVisibility;
		}

		//! called on every frame
		void Update()
		{
			if(!m_IsAnimElement)
			{
				UpdateLoop();
			}

			// Animation elements skip UpdateLoop, so their transform is left untouched; while
			// dirty they only refresh renderer state and sorting, and once clean they disable the
			// component.
			if(m_IsAnimElement)
			{
				if(m_IsDirty)
				{
					UpdateGameObejctComponentsBegin();
					m_IsDirty = false;

					Renderer renderer = null;
					if(mIsSprite && mElementType == ElementType.RenderElement){
						renderer = mSpriteRenderer;
					} else {
						renderer = mActiveRenderer;
					}

					// A color alpha of zero or less hides the renderer of a visible element.
					if(m_Color.size.height <= 0 && m_IsVisible && renderer != null)
					{	
						renderer.enabled = false;
					}
					
					if(m_SortingLayerChanged && renderer != null)
					{
						renderer.sortingLayerName = m_SortingLayer;
						m_SortingLayerChanged = false;
					}
					
					if(m_SortingOrderChanged && renderer != null)
					{
						renderer.sortingOrder = m_SortingOrder;
						m_SortingOrderChanged = false;
					}

					UpdateGameObejctComponentsEnd();
				}else{
					enabled = false;
				}
			}
		}	

		/// <summary>
		/// One update pass, skipped for pooled or unstarted elements. When dirty it resets scale
		/// and rotation if the Scale bit is set, applies component changes, scale, position and the
		/// rotation angle, clears the dirty flag and pushes a changed sorting layer and order to
		/// the active renderer; when clean it disables the component. A pending child sort runs
		/// next, then the end-of-pass component step.
		/// </summary>
		public void UpdateLoop(){
			if(mIsPooledObject == PoolingState.AddedToPool || !mIsStarted){
				return;
			}

			if(m_IsDirty)
			{
				if((mAnyChanges & Changes.Scale) == Changes.Scale)
				{
					gameObject.transform.localScale = Vector3.one;
					gameObject.transform.localRotation = Quaternion.identity;
					mObjectRotation = Quaternion.identity;
				}
			}else{
				enabled = false;
			}
			UpdateGameObejctComponentsBegin();
			if(m_IsDirty)
			{
				UpdateScale();
				UpdatePosition();
				// The angle is composed onto mObjectRotation, which is reset to identity only when
				// the Scale bit is set.
				Quaternion angleRotation = Quaternion.AngleAxis(m_RotationAngle, Vector3.forward);
				mObjectRotation *= angleRotation;
				if((mAnyChanges & Changes.Scale) == Changes.Scale)
				{
					// An anchored element with a pivot rotates its pivot, so it turns around the
					// anchor, except under parents with the two listed tags; all others rotate
					// their own GameObject.
					if(m_IsAnchorSet && mParGONeeded && m_ParentElement != null && m_ParentElement.Tag != 11206u && m_ParentElement.Tag != 11207u)
					{
						mParGameObject.transform.rotation *= mObjectRotation;
					}else{						
							gameObject.transform.rotation *= mObjectRotation;
					}
				}
				m_IsDirty = false;

				Renderer renderer = null;
				if(mIsSprite && mElementType == ElementType.RenderElement){
					renderer = mSpriteRenderer;
				} else {
					renderer = mActiveRenderer;
				}

				if(m_SortingLayerChanged && renderer != null)
				{
					renderer.sortingLayerName = m_SortingLayer;
					m_SortingLayerChanged = false;
				}
				
				if(m_SortingOrderChanged && renderer != null)
				{
					renderer.sortingOrder = m_SortingOrder;
					m_SortingOrderChanged = false;
				}
							
					}else{
				enabled = false;
			}
			if(m_NeedsSorting)
			{				
				m_NeedsSorting = false;
				mSubElements.Sort(Compare);
			}
			UpdateGameObejctComponentsEnd();
			mShouldCheckVisibility = true;
		}

		/// <summary>
		/// Applies m_ScaleValue when the Scale bit is set, choosing the transform by layout: the
		/// container transform in container mode, the pivot for elements with children or with an
		/// anchor when a pivot exists (anchored text elements scale their own GameObject), and the
		/// GameObject otherwise. The pivot's rotation and scale are reset first, and the resulting
		/// world scale is stored in m_FinalScaleValue.
		/// </summary>
		internal void UpdateScale()
		{
			Vector3 scale = Vector3.one;
			if((mAnyChanges & Changes.Scale) == Changes.Scale)
			{
				scale = new Vector3(m_ScaleValue.x, m_ScaleValue.y, 1);
				if(mParGONeeded){					
					mParGameObject.transform.localEulerAngles = Vector3.zero;
					mParGameObject.transform.localScale = Vector3.one;
				}
				if(mSubElements != null && mSubElements.Count > 0){
					if(!mIsConExist && mParGONeeded)
					{
						mParGameObject.transform.localScale = scale;
					}else if(mIsConExist){
						mContainerTransform.localScale = scale;
					}else{
						gameObject.transform.localScale = scale;
					}
				}else if(!mIsConExist && m_IsAnchorSet && mParGONeeded){
					if(mElementType == ElementType.TextElement){
						gameObject.transform.localScale = scale;
					}else{
						mParGameObject.transform.localScale = scale;
					}
				}else if(mIsConExist){
					mContainerTransform.localScale = scale;
				}else{				
					gameObject.transform.localScale = scale;
				}
				if(mIsConExist){					
					Vector3 contScale = mContainerTransform.lossyScale;
					m_FinalScaleValue = CGeometry.CPointMake(contScale.x, contScale.y);
				}else{
					Vector3 contScale = gameObject.transform.lossyScale;
					m_FinalScaleValue = CGeometry.CPointMake(contScale.x, contScale.y);
				}				
			}
		}

		/// <summary>
		/// Places the element from its frame: half the size is added to the frame origin, except
		/// for root elements or a zero-alpha color, where no offset is added. With a pivot, the
		/// pivot gets the base position and the element the negated offset; without one, the offset
		/// is subtracted directly. E.g. frame (10, 20, 100, 50) with a parent and no anchor puts
		/// the pivot at (110, 70) and the element at (-50, -25), centering it at (60, 45); a root
		/// element with that frame is centered at (10, 20).
		/// </summary>
		internal void UpdatePosition()
		{
			Renderer renderer = null;
			if(mIsSprite && mElementType == ElementType.RenderElement){
				renderer = mSpriteRenderer;
			}else{
				renderer = mActiveRenderer;
			}

			bool texValid = false;
			// A zero-alpha color also clears the child offset flag.
			if(m_Color.size.height <= 0 && m_IsVisible && renderer != null)
			{				
				texValid = true;
				renderer.enabled = false;
				SetSubElementsOffset(false);
			}

			if(m_Color.size.height > 0.01f && renderer != null && renderer.enabled == false)
			{
				renderer.enabled = true;
			}

			Vector3 pos = new Vector3(m_Frame.size.width * 0.5f, m_Frame.size.height * 0.5f, 0);
			Vector3 orginalPos = new Vector3(pos.x, pos.y, 0);


			if(m_ParentElement == null || texValid)
			{
				pos.x = 0;
				pos.y = 0;
			}

			float zValue = m_ZorderValue;
			if(mIsProgressElement || mElementType == ElementType.TextElement)
			{
				// Progress and text elements sit one unit lower on z than their z-order gives.
				zValue = zValue - 1;
			}
			Vector3 position = new Vector3((float)m_Frame.origin.x,(float)m_Frame.origin.y, zValue);
			Vector3 postionBase = position + pos;
			Vector3 origFactor = Vector3.zero;
			Vector3 orgFactorOld = Vector3.zero;
			if(m_IsAnchorSet)
			{				
				origFactor.x = m_AnchorPoint.x;
				origFactor.y = m_AnchorPoint.y;
				// Anchored container mode scales the position about the anchor by the world scale.
				if(mIsConExist){
					postionBase -= origFactor;
					orgFactorOld = origFactor - orginalPos;
					postionBase.x = postionBase.x * m_FinalScaleValue.x;
					postionBase.y = postionBase.y * m_FinalScaleValue.y;
					postionBase += origFactor;
				}else 
				if((mSubElements != null && mSubElements.Count > 0) || m_Container != null){
					postionBase += origFactor;
					orgFactorOld += origFactor;
				}else{
					// For a leaf the element's center stays at the frame center and the pivot
					// moves to frame origin plus anchor: anchor (0, 0) on frame (10, 20, 100, 50)
					// puts the pivot at (10, 20) and the element at (50, 25).
					postionBase += origFactor - orginalPos;
					orgFactorOld = origFactor - orginalPos;
				}
			}else
			{
				if(mIsSegAnimPivotSet)
				{
					origFactor.x = m_SegAnimPivot.x;
					origFactor.y = m_SegAnimPivot.y;
					orgFactorOld = origFactor;
				}else
				{
					orgFactorOld = orginalPos;
				}
				postionBase += orginalPos;
			}
			if(mParGONeeded)
			{
				if(mIsConExist)
				{
					// Container mode moves the game scene's camera to the negated position instead
					// of moving this object.
					StarChef.SCTileMapScene skScene = StarChef.SCUserInterfaceManager.Instance().GetGameScene();
					skScene.SetCameraPos(postionBase * -1);
				}else{
					mParGameObject.transform.localPosition = postionBase;
					gameObject.transform.localPosition = -orgFactorOld;
				}
			}else{
				if(mIsConExist)
				{
					StarChef.SCTileMapScene skScene = StarChef.SCUserInterfaceManager.Instance().GetGameScene();
					skScene.SetCameraPos(postionBase * -1);
				}else{
					postionBase -= orgFactorOld;
					gameObject.transform.localPosition = postionBase;
				}
			}
		}

		/// <summary>
		/// Applies a pending sorting layer to the sprite renderer only; mesh renderers get it in
		/// UpdateLoop.
		/// </summary>
		public void UpdateSortingLayer()
		{
			if(mIsSprite && mElementType == ElementType.RenderElement && m_SortingLayerChanged && mSpriteRenderer != null)
			{
				mSpriteRenderer.sortingLayerName = m_SortingLayer;
				m_SortingLayerChanged = false;
			}
		}

		public AniamtionSelector AnimationDidEndSelector{
			get{return m_OnAnimationDidEnd;}
			set{m_OnAnimationDidEnd = value;}
		}

		public AniamtionSelectorWithIntParam AnimationDidEndSelectorWithIntParam{
			get{return m_OnAnimationDidEndWithIntParam;}
			set{m_OnAnimationDidEndWithIntParam = value;}
		}

		public RuntimeAnimatorController BaseController{
			get{return m_BaseController;}
			set{m_BaseController = value;}
		}

		public RuntimeAnimatorController OverrideLoopController{
			get{return m_OverrideLoopController;}
			set{m_OverrideLoopController = value;}
		}

		/// <summary>
		/// When a callback is set, freezes the animator (speed 0), disables the animator helper and
		/// then calls back with this element.
		/// </summary>
		public void AnimationDidEnd()
		{
			if(m_OnAnimationDidEnd  != null)
			{
				Animator animator = gameObject.GetComponent<Animator>();
				animator.speed = 0;
				CAnimatorHelper helper = gameObject.GetComponent<CAnimatorHelper>();
				helper.enabled = false;
				m_OnAnimationDidEnd(gameObject.GetComponent<CRenderElement>());
			}
		}

		public void AnimatonEndWithNoLoop(UnityEngine.Object inObj)
		{
			Animator animator = gameObject.GetComponent<Animator>();
			animator.enabled = false;
		}		

		/// <summary>
		/// Scans child objects from the last and destroys the first whose animator helper differs
		/// from inHelper, including a child with no helper, then stops, so at most one child is
		/// removed.
		/// </summary>
		public void RemoveAnimator(CAnimatorHelper inHelper)
		{
			
			int childCount = gameObject.transform.childCount;
			CAnimatorHelper helper = null;
			for(int i = childCount - 1; i >= 0; i--)
			{
				GameObject tmpObj = gameObject.transform.GetChild(i).gameObject;				
				helper = tmpObj.GetComponent<CAnimatorHelper>();
				if(helper != inHelper)
				{
					DestroyObject(tmpObj);
					break;
				}
			}
		}	
		
		/// <summary>
		/// Coroutine that releases the element at the end of the current frame instead of during
		/// the caller's code; a destroyed element compares equal to null and is skipped.
		/// </summary>
		public static IEnumerator ReleaseObject(CRenderElement inEle)
		{			
			yield return new WaitForEndOfFrame();
			if(inEle != null){
				inEle.Release();
			}			
			yield return null;
		}	

		public void AnimationDidEndWithIntParam(int param)
		{
			if(m_OnAnimationDidEndWithIntParam  != null)
			{
				m_OnAnimationDidEndWithIntParam(param);				
			}
		}		
	}
}
