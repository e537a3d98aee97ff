/*
 * Drives a Unity Animator on the same GameObject for a CRenderElement. Update turns the animator
 * on or off by the element's visibility at most every 0.1 s, unless AlwaysPlay keeps it running.
 * OnDisable saves the layer-0 state and OnEnable replays it. Frame rate, speed and manual stepping
 * are exposed to callers.
 */
using UnityEngine;

namespace Neuron
{
	public class CAnimatorHelper : MonoBehaviour
	{
		Animator m_AnimatorComponent;
		CRenderElement m_BaseComponent;
		/// <summary>
		/// Starts true so the first throttled tick of an always-play animator applies its settings.
		/// Setting AlwaysPlay raises it again.
		/// </summary>
		private bool m_HasChanges = true;
	    protected bool mAlwaysPlay = false;
	    /// <summary>
	    /// Reset only when a throttled check runs. While the first branch of Update keeps the
	    /// animator off, this keeps growing, so a check runs on the first frame that branch stops
	    /// applying.
	    /// </summary>
	    private float mUpdateTimeDelta = 0;
		
		int m_AnimatorTag = 0;
		
		AnimatorStateInfo m_AnimatorStateInfo;
		private bool m_Saved = false;

		public CAnimatorHelper()
		{
		}
		
		void Awake()
		{
			m_AnimatorComponent = gameObject.GetComponent<Animator>();
			m_BaseComponent = gameObject.GetComponent<CRenderElement>();
			mAlwaysPlay = false;

		    m_AnimatorTag = 0;
		}
		
		void OnEnable()
		{
			// Resumes the layer-0 state saved at disable, by its short name hash only.
			if (m_Saved && m_AnimatorComponent != null)
			{
				m_AnimatorComponent.Play(m_AnimatorStateInfo.shortNameHash);
			}
		}
		
		void OnDisable()
		{
			if (m_AnimatorComponent != null)
			{
				// Only the layer-0 state is captured. Other layers and parameters are not saved.
				m_AnimatorStateInfo = m_AnimatorComponent.GetCurrentAnimatorStateInfo(0);
				m_Saved = true;
			}
		}
		
		public bool AlwaysPlay
		{
		    set
		    {
		        mAlwaysPlay = value;
		        m_HasChanges = true;
		    }
		    
		    get
		    {
		        return mAlwaysPlay;
		    }
		}

		public int Tag
		{
			set
			{
				m_AnimatorTag = value;
			}

			get 
			{
				return m_AnimatorTag;
			}
		}
		
		public uint GetFrameRate()
		{
			uint rate = 0;
			if (m_AnimatorComponent != null)
			{
				AnimatorStateInfo info = m_AnimatorComponent.GetCurrentAnimatorStateInfo(0);
				// Derived as clip length divided by normalized time. For example, a 2 s clip at
				// normalized time 0.5 gives 4.
				rate = (uint)(info.length/info.normalizedTime);
				
			}
			return rate;
		}
		
		public void SetFrameRate(uint inRate)
		{
			if (m_AnimatorComponent != null)
			{
				AnimatorStateInfo info = m_AnimatorComponent.GetCurrentAnimatorStateInfo(0);
				if (info.normalizedTime > 0)
				{
					// For example, length 2 and normalized time 0.5 give 4. An inRate of 8 then
					// sets speed to 2. The uint cast truncates, so a rate below 1 gives 0 and
					// speed is left unchanged.
					uint currentRate = (uint)(info.length/info.normalizedTime);
					
					if (currentRate > 0)
					{
						m_AnimatorComponent.speed = (float)inRate/currentRate;
					}
				}
			}
		}
		
		public void UpdateAnimation(float inTime)
		{
			if (m_AnimatorComponent != null)
			{
				// Steps the animator by inTime seconds, separately from Unity's own update.
				m_AnimatorComponent.Update(inTime);
			}
		}
		
		public void SetDelay(float inDelay)
		{	
		}
		
		public void SetPaused(bool isPause)
		{
		}

		void Update()
		{
		    mUpdateTimeDelta += Time.deltaTime;
			
			// Runs every frame, but visibility checks run at most once per 0.1 s.
			if (m_AnimatorComponent != null)
			{
				// While segmented animations are off and the animator is not always-play, it stays
				// disabled every frame.
				if (!CAnimationManager.Instance().PlaySegmentedAnims && !mAlwaysPlay)
				{
					m_AnimatorComponent.enabled = false;
				}
				else if(mUpdateTimeDelta >= 0.1f)
				{
                    mUpdateTimeDelta = 0f;

                    // Visibility-driven animators keep the culling mode in step with the enabled
                    // flag.
                    if (!mAlwaysPlay)
                    {
                        bool isVisible = m_BaseComponent.IsInVisibleArea();

                        if (isVisible)
                        {
                            m_AnimatorComponent.enabled = true;
                            m_AnimatorComponent.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                        }
                        else
                        {
                            m_AnimatorComponent.enabled = false;
                            m_AnimatorComponent.cullingMode = AnimatorCullingMode.CullCompletely;
                        }
                    }
                    else if (m_HasChanges)
                    {
                        // Always-play animators are set up once per AlwaysPlay change, not on
                        // every tick.
                        m_AnimatorComponent.enabled = true;
                        m_AnimatorComponent.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                        m_AnimatorComponent.updateMode = AnimatorUpdateMode.Normal;
                        m_HasChanges = false;
                    }
				}
			}
		}
	}
}
