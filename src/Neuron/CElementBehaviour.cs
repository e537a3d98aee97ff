/*
 * Applies one CRenderElement's state to its Unity objects. Start runs UpdateLoop once, and Update
 * runs it again on each frame. UpdateLoop reads the element's dirty flag, frame, anchor, scale,
 * skew and z-order, and writes position, scale and rotation to whichever transform stands for the
 * element: its own game object, its parent game object, its container transform or the scene
 * camera. When the element is not dirty, the component disables itself. On each unpooled pass the
 * element's calls run in this order: Begin, transform work, sorting properties, sub-element sort,
 * End. The matrix helpers split a Matrix4x4 into translation, rotation and scale.
 */
using System;
using UnityEngine;

namespace Neuron
{
	public class CElementBehaviour : MonoBehaviour
	{
		/// <summary>
		/// SetBaseElement must assign this before Start, because Start and LateUpdate read its
		/// fields without a null check.
		/// </summary>
		public CRenderElement  mBaseElement;
		public CElementBehaviour()
		{
		}

		public void SetBaseElement(CRenderElement inElement)
		{
			mBaseElement = inElement;
		}

		private void Start()
		{
			// A general element that is not a sprite hides its sprite object, so only the active
			// renderer shows.
			if (ElementType.GeneralElement == mBaseElement.mElementType && !mBaseElement.mIsSprite)
			{
                if (null!=mBaseElement.mSpriteGameObject)
                {
				mBaseElement.mSpriteGameObject.SetActive(false);
                }
			}
			UpdateLoop();
		}

		void LateUpdate()
		{
            mBaseElement.LateUpdateGameObejctComponents();
		}

		private void Update ()
		{
			UpdateLoop ();
		}

		public void UpdateLoop()
		{
			if (mBaseElement != null)
			{
				// Pooled elements skip the whole pass, including the Begin and End calls.
				if(mBaseElement.mIsPooledObject == PoolingState.AddedToPool)
				{
					return;
				}

				// if element is dirty, update
				if(mBaseElement.m_IsDirty)
				{
					// A pending scale change resets local scale, local rotation and the cached
					// mObjectRotation to identity. The skew rotation applied below then starts
					// fresh instead of compounding on the previous one.
					if( (mBaseElement.mAnyChanges & Changes.Scale) == Changes.Scale )
					{
						mBaseElement.gameObject.transform.localScale = Vector3.one;
						mBaseElement.gameObject.transform.localRotation = Quaternion.identity;
						mBaseElement.mObjectRotation = Quaternion.identity;
					}
				}
				else
				{
					// A disabled behaviour gets neither Update nor LateUpdate, so the element is
					// left as it is until the component is enabled again.
					enabled = false;
					GameObject tempGO = mBaseElement.gameObject;
					if(mBaseElement.mParGONeeded)
					{
						tempGO = mBaseElement.mParGameObject;
					}
					// Only an object at the scene root is deactivated; both that object and the
					// element's own object are hidden.
					if( tempGO.transform.parent == null )   // Only deactivate game object when it's not container or if it's not child of any
					{
						tempGO.SetActive(false);
						mBaseElement.gameObject.SetActive(false);
						mBaseElement.m_IsVisible = false;
					}
				}

				mBaseElement.UpdateGameObejctComponentsBegin();

				if(mBaseElement.m_IsDirty)
				{
					Renderer activeRenderer = null;
					if(mBaseElement.mIsSprite && mBaseElement.mElementType == ElementType.GeneralElement)
					{
						activeRenderer = mBaseElement.mSpriteRenderer;
					}
					else
					{
						activeRenderer = mBaseElement.mActiveRenderer;
					}

					bool textureApplied = false;
					// Check svisibility before appying texture
					if( mBaseElement.m_Color.size.height <= 0.00f && mBaseElement.m_IsVisible)
					{
						textureApplied = true;
						if (activeRenderer != null)
							activeRenderer.enabled =false;
						mBaseElement.SetSubElementsOffset(false);
					}
					if( mBaseElement.m_Color.size.height > 0.01f && activeRenderer != null && !activeRenderer.enabled)
					{
						activeRenderer.enabled = true;
					}
					
					// Half the frame size: a 100x40 frame gives (50,20,0). currentAnchorOffset
					// keeps this value even when the tap offset is zeroed.
					Vector3 currentTapOffset = new Vector3(mBaseElement.m_Frame.size.width * 0.5f, mBaseElement.m_Frame.size.height * 0.5f, 0.0f);
					Vector3 currentAnchorOffset = new Vector3(currentTapOffset.x, currentTapOffset.y, 0.0f);
					// if render element do not have any parient, tasp/anchor point will be in the middle of element that's why offset should be set to zero
					if (mBaseElement.m_ParentElement == null || textureApplied)
					{
						currentTapOffset.x =currentTapOffset.y =  0.0f;
					}
					
					Vector3 Scale = Vector3.one;
					float zOrder = mBaseElement.m_ZorderValue;
					if(mBaseElement.mIsProgressElement || mBaseElement.mElementType == ElementType.TextElement)
					{
						// Progress and text elements sit one z step lower, so a z-order of 5
						// becomes 4.
						zOrder = zOrder-1;
					}
					Vector3 CurrentPosition = new Vector3(mBaseElement.m_Frame.origin.x, mBaseElement.m_Frame.origin.y, zOrder);
					Vector3 Offset = CurrentPosition + currentTapOffset;
					
					if( (mBaseElement.mAnyChanges & Changes.Scale) == Changes.Scale)
					{
						// directions for x and y
						Vector3 forward = new Vector3(0,0,1);  // Native use [0][2][1][1] as the transform matrix. Unity have switched 2 and 1 to create a valid behavior
						// With no skew and a positive y scale, up is straight along +y and the
						// skew rotation is identity. A negative y scale turns up downward, which
						// gives a 180 degree turn about z.
						Vector3 up = new Vector3(mBaseElement.m_SkewValue.y, mBaseElement.m_ScaleValue.y, 0);
						Quaternion skewRotation = Quaternion.LookRotation(forward, up);
						// apply to existing object rotation
						mBaseElement.mObjectRotation *= skewRotation;
						
						Vector4 objx = new Vector4(mBaseElement.m_ScaleValue.x, mBaseElement.m_SkewValue.x, 0, 0);
						Vector4 objy = new Vector4(mBaseElement.m_SkewValue.y, mBaseElement.m_ScaleValue.y, 0, 0);
						// Each axis scale is the length of its scale/skew pair; for example, objx
						// (3,4) gives 5. If the pair's cross product does not point along +z, as
						// with a mirrored or degenerate pair, x is negated.
						Scale = new Vector3(objx.magnitude, objy.magnitude, 1);
						// Unity dont need a negative scale, it will produce wrong normals.
						if (Vector3.Cross(objx, objy).normalized != forward)
							Scale.x *= -1;
						
						// reset local euler angles and local scale before appying values to object
						if(mBaseElement.mParGONeeded)
						{
							mBaseElement.mParGameObject.transform.localEulerAngles = Vector3.zero;
							mBaseElement.mParGameObject.transform.localScale = Vector3.one;
						}
						
						// Elements with sub-elements put the scale on the parent object, the
						// container or the element's own object. Anchored leaf elements with a
						// parent object use their own object for text and the parent object
						// otherwise.
						if( mBaseElement.mSubElements!=null && mBaseElement.mSubElements.Count > 0)
						{
							if (!mBaseElement.mIsConExist && mBaseElement.mParGONeeded)
							{
								mBaseElement.mParGameObject.transform.localScale = Scale;
							}
							else if (mBaseElement.mIsConExist)
							{
								mBaseElement.mContainerTransform.localScale = Scale;
							}
							else
							{
								mBaseElement.gameObject.transform.localScale = Scale;
							}
						}
						else if(!mBaseElement.mIsConExist && mBaseElement.m_IsAnchorSet && mBaseElement.mParGONeeded)
						{
							if(ElementType.TextElement == mBaseElement.mElementType)
							{
								mBaseElement.gameObject.transform.localScale = Scale;
							}
							else
							{
								mBaseElement.mParGameObject.transform.localScale = Scale;
							}
						}
						else if (mBaseElement.mIsConExist)
						{
							mBaseElement.mContainerTransform.localScale = Scale;
						}
						else
						{
							mBaseElement.gameObject.transform.localScale = Scale;
						}
						
						// The resulting world scale is stored here because the anchored container
						// branch below multiplies the offset by it.
						if(mBaseElement.mIsConExist)
						{
							Vector3 finalScale = mBaseElement.mContainerTransform.lossyScale;
							mBaseElement.m_FinalScaleValue = CGeometry.CPointMake(finalScale.x, finalScale.y);
						}
						else
						{
							Vector3 finalScale = mBaseElement.gameObject.transform.lossyScale;
							mBaseElement.m_FinalScaleValue = CGeometry.CPointMake(finalScale.x, finalScale.y);
						}
					}
					
					Vector3 anchorOffset, anchorPos;
					anchorOffset = Vector3.zero;
					anchorPos = Vector3.zero;
					if(mBaseElement.m_IsAnchorSet)
					{
						// get raw anchir point, loss the precision after sforsting with Unity
						anchorPos.x = mBaseElement.m_AnchorPoint.x;
						anchorPos.y = mBaseElement.m_AnchorPoint.y;
						if (mBaseElement.mIsConExist)
						{
							// The offset is scaled about the anchor. With offset (60,20), anchor
							// (10,0) and scale 2, the result is (50,20)*2 + (10,0) = (110,40). The
							// anchorOffset from the next line is overwritten with -anchorPos.
							Offset -= anchorPos;
							anchorOffset = anchorPos - currentAnchorOffset;
							Offset.x = Offset.x * mBaseElement.m_FinalScaleValue.x;  // when anchor point is in middle, scale changes current offset value
							Offset.y = Offset.y * mBaseElement.m_FinalScaleValue.y;
							Offset += anchorPos;
							
							float minusOne = -1;
							anchorOffset.x = anchorPos.x * minusOne;   // set both anchors to negative so element will directly inilise in its posstion other wise posstion will always be at zero, zero
							anchorOffset.y = anchorPos.y * minusOne;   // even you need to move it to correct posstion in RE
						}
						else if(mBaseElement.mSubElements!=null && mBaseElement.mSubElements.Count > 0)
						{
							// anchorOffset was zero here, so it becomes anchorPos.
							Offset += anchorPos;
							anchorOffset += anchorPos;
						}
						else
						{
							Offset += anchorPos - currentAnchorOffset;
							anchorOffset = anchorPos - currentAnchorOffset;
						}
					}
					else
					{
						// Without an anchor, Offset receives the tap offset a second time. A
						// 100x40 frame at the origin with a parent element therefore ends at
						// (100,40).
						if(mBaseElement.mIsSegAnimPivotSet)
						{
							anchorOffset.x = mBaseElement.m_SegAnimPivot.x;
							anchorOffset.y = mBaseElement.m_SegAnimPivot.y;
						}
						else
						{
							anchorOffset = anchorOffset + currentTapOffset;
						}
						Offset = Offset + currentTapOffset;
					}
					
					// finally transform raw position to unity game object
					{
						if(mBaseElement.mParGONeeded)
						{
							if (mBaseElement.mIsConExist)
							{
								// For a container with a parent object, the negated offset moves
								// the game scene's camera instead of a transform.
								StarChef.SCTileMapScene scene = StarChef.SCUserInterfaceManager.Instance().GetGameScene();
								scene.SetCameraPos(Offset*-1);
							}
							else
							{
								mBaseElement.mParGameObject.transform.localPosition = Offset;
								// The parent object holds the offset and the child sits at
								// -anchorOffset, so turning or scaling the parent pivots about the
								// anchor.
								mBaseElement.gameObject.transform.localPosition = -anchorOffset;
							}
						}
						else
						{
							if (mBaseElement.mIsConExist)
							{
								mBaseElement.gameObject.transform.localPosition = Vector3.zero;
							}
							else
							{
								Offset = Offset - anchorOffset;
								mBaseElement.gameObject.transform.localPosition = Offset;
							}
						}
					}
					if( (mBaseElement.mAnyChanges & Changes.Scale) == Changes.Scale)
					{						
						
						if(mBaseElement.m_IsAnchorSet && mBaseElement.mParGONeeded )
						{
							// Rotation goes to the parent object only when a parent element exists
							// and its tag is neither listed value; otherwise it goes to the
							// element's own object.
							if( mBaseElement.m_ParentElement != null 
							   && mBaseElement.m_ParentElement.m_Tag != 11206 
							   && mBaseElement.m_ParentElement.m_Tag !=11207 )
							{
								mBaseElement.mParGameObject.transform.rotation *= mBaseElement.mObjectRotation;
							}
							else
							{
								mBaseElement.gameObject.transform.rotation *= mBaseElement.mObjectRotation;
							}
						}
						else
						{
							mBaseElement.gameObject.transform.rotation *= mBaseElement.mObjectRotation;
						}
					}
					
					// Cleared here, so the next pass takes the not-dirty branch unless the element
					// is marked dirty again.
					mBaseElement.m_IsDirty = false;
					
					//update properties
					if( mBaseElement.m_SortingLayerChanged && activeRenderer != null)
					{
						activeRenderer.sortingLayerName = mBaseElement.m_SortingLayer;
						mBaseElement.m_SortingLayerChanged = false;
					}
					if( mBaseElement.m_SortingOrderChanged && activeRenderer != null )
					{
						activeRenderer.sortingOrder = mBaseElement.m_SortingOrder;
						mBaseElement.m_SortingOrderChanged = false;
					}
				}  // if(mBaseElement.m_IsDirty)
				if(mBaseElement.m_NeedsSorting)
				{
					mBaseElement.m_NeedsSorting = false;
					// Runs whether or not the element was dirty; mSubElements must be non-null
					// whenever this flag is set.
					mBaseElement.mSubElements.Sort(mBaseElement.Compare);
				}
				mBaseElement.UpdateGameObejctComponentsEnd();
				mBaseElement.mShouldCheckVisibility = true;
			}
			else
			{
				mBaseElement.gameObject.SetActive(false);
				mBaseElement.m_IsVisible = false;
			}
		}

		
		/// <summary>
        /// Math functions for Matrix decompose, these are exist in XNA as a tried-tested-working method, but does not exist in de facto unity
        /// Inspired from XNA Matrix class and quaternion.cs
		/// </summary>
		public Vector3 ExtractTranslationFromMatrix(ref Matrix4x4 matrix)
		{
			Vector3 translate;
			// Translation is the matrix's fourth column.
			translate.x = matrix.m03;
			translate.y = matrix.m13;
			translate.z = matrix.m23;
			return translate;
		}
		
		public Quaternion ExtractRotationFromMatrix(ref Matrix4x4 matrix)
		{
			Vector3 forward;
			// The third column is taken as forward and the second as up.
			forward.x = matrix.m02;
			forward.y = matrix.m12;
			forward.z = matrix.m22;
			
			Vector3 upwards;
			upwards.x = matrix.m01;
			upwards.y = matrix.m11;
			upwards.z = matrix.m21;
			
			return Quaternion.LookRotation(forward, upwards);
		}
		
		public Vector3 ExtractScaleFromMatrix(ref Matrix4x4 matrix)
		{
			// Each scale factor is the length of a full column. The identity matrix gives (1,1,1).
			// An x column of (-1,0,0) gives a cross product of (0,0,-1), which differs from the z
			// column, so the scale becomes (-1,1,1).
			Vector4 objx = new Vector4(matrix.m00, matrix.m10, matrix.m20, matrix.m30);
			Vector4 objy = new Vector4(matrix.m01, matrix.m11, matrix.m21, matrix.m31);
			Vector4 objz = new Vector4(matrix.m02, matrix.m12, matrix.m22, matrix.m32);
			
			Vector3 scale = new Vector3(objx.magnitude, objy.magnitude, objz.magnitude);
			// Unity dont need a negative scale, it will produce wrong normals.
			if (Vector3.Cross(objx, objy).normalized != (Vector3)objz.normalized)
				scale.x *= -1;
			
			return scale;
		}
		
		public void DecomposeMatrix (ref Matrix4x4 matrix, out Vector3 localPosition, out Quaternion localRotation, out Vector3 localScale)
		{
			localPosition = ExtractTranslationFromMatrix(ref matrix);
			localRotation = ExtractRotationFromMatrix(ref matrix);
			localScale = ExtractScaleFromMatrix(ref matrix);
		}

		public void SetTransformFromMatrix(Transform transform, ref Matrix4x4 matrix)
		{
			// Values are written into local space, so the matrix is taken as relative to the
			// transform's parent.
			transform.localPosition = ExtractTranslationFromMatrix(ref matrix);
			transform.localRotation = ExtractRotationFromMatrix(ref matrix);
			transform.localScale = ExtractScaleFromMatrix(ref matrix);
		}

	}

}
