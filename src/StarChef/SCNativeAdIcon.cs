/*
 * Gives a native-ad icon a fixed rotation and local scale whenever its CRenderElement begins
 * updating its components. The pose depends on the entity id passed to SetGameEntityId and on the
 * signs of the element's scale and skew x values. Awake caches the required CRenderElement and
 * subscribes the pose handler. Until SetGameEntityId runs, mEntityId keeps its default enum value.
 * The ad type and placement id are only stored and returned, and changing either clears the
 * attached-to-view flag.
 */
using UnityEngine;

using Neuron;


namespace StarChef
{
    [RequireComponent(typeof(CRenderElement))]
    [ExecuteInEditMode]
    public class SCNativeAdIcon : MonoBehaviour
    {
        /// <summary>
        /// Opaque ad type value. Awake sets it to 0, and only SetNativeAdType changes it after
        /// that.
        /// </summary>
        protected int                   mNativeAdType;
        protected string                mPlacementId;
        /// <summary>
        /// Cleared whenever the ad type or placement id changes. No code in this class sets it to
        /// true.
        /// </summary>
        protected bool                  mHasAttachedToView;
        /// <summary>
        /// Selects the pose branch in UpdateGameObejctComponentsBegin. Any id other than the three
        /// ad entities leaves the transform untouched.
        /// </summary>
        protected SCGameEntityId        mEntityId;
        internal CRenderElement         renderElement;

        #region Unity_Methods
        private void Awake()
        {
            renderElement           = GetComponent<CRenderElement>();

            mNativeAdType           = 0;
            mPlacementId            = string.Empty;
            mHasAttachedToView      = false;

            // From here on, the handler runs on every component update of the element. Because of
            // ExecuteInEditMode, this includes updates in the editor.
            renderElement.m_UpdateComponentBegin += new ElementUpdateDelegate(UpdateGameObejctComponentsBegin);
        }

        public void SetGameEntityId(SCGameEntityId entityId)
        {
            mEntityId   = entityId;
        }
       
        /// <summary>
        /// Rewrites world rotation and local scale on every call, so a transform set elsewhere is
        /// overwritten. For building and billboard, a negative scale x selects the first pose. A
        /// billboard that also has a negative skew x gets x scale -1.2 instead of 1.2. A scale x of
        /// exactly 0 counts as non-negative and takes the second pose.
        /// </summary>
        protected internal void UpdateGameObejctComponentsBegin()                                                               // Updated After Rendering Element And Its Components
        {
            // FBNCornerContextButton SetRotation And Scale          
            if(mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdBuilding || mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdBillboard)
            {
                if (renderElement.m_ScaleValue.x < 0f)
                {
                    gameObject.transform.rotation   = Quaternion.Euler(342f, 310f, 20.6f);
                    if (mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdBillboard && renderElement.m_SkewValue.x < 0f)
                        gameObject.transform.localScale = new Vector3(-1.2f, 1.1f, 1f);
                    else
                        gameObject.transform.localScale = new Vector3(1.2f, 1.1f, 1f);
                }
                else
                {
                    gameObject.transform.rotation   = Quaternion.Euler(18.4f, 310f, 339f);
                    gameObject.transform.localScale = new Vector3(1.3f, 1.13f, 1f);
                }                
            }
            else if(mEntityId == SCGameEntityId.eSCGameEntityIdFBNAdSmallBoard)
            {
                gameObject.transform.rotation       = Quaternion.Euler(5f, 310f, 17f);
               // The small board mirrors its x scale only when skew x is negative. Its rotation is
               // the same either way.
               if (renderElement.m_SkewValue.x < 0f)
               {
                   gameObject.transform.localScale = new Vector3(-1.35f, 1f, 1f);
               }
                else
                {
                    gameObject.transform.localScale = new Vector3(1.35f, 1f, 1f);
                }
            }
        }
        #endregion      // Unity_Methods        
        public void SetNativeAdType(int inType)
        {
            mNativeAdType   = inType;
            mHasAttachedToView  = false;
        }
        public int GetNativeAdType()
        {
            return mNativeAdType;
        }
        public void SetPlacementId(string inPlacementId)
        {
            mPlacementId    = inPlacementId;            
            mHasAttachedToView  = false;
        }
            
        public string GetPlacementId()
        {
            return mPlacementId;
        }
    }
}
