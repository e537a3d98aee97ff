using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// The component of a screen. It sits beside the screen's root CRenderElement, builds the
	/// screen's elements (BuildUIFromSchema), and is where the schema's controls report their
	/// taps. A game screen that builds its own UI sets m_BuildUIFromSchemaHandler.
	/// </summary>
	[RequireComponent(typeof(CRenderElement))]
	public class CRenderScene : MonoBehaviour
	{
		private CRenderElement mRenderElement;
		private bool mIsPaused;
		private Dictionary<CControlElement, string> mSelectors = new Dictionary<CControlElement, string>();

		public BuildUIFromSchemaHandler m_BuildUIFromSchemaHandler;
		public ScreenForwardTransition m_ScreenForwardTransitionWillBegin;
		public ScreenForwardTransition m_ScreenForwardTransitionDidEnd;

		public CRenderElement renderElement
		{
			get
			{
				if (mRenderElement == null)
				{
					mRenderElement = GetComponent<CRenderElement>();
					if (mRenderElement == null)
					{
						mRenderElement = gameObject.AddComponent<CRenderElement>();
					}
				}
				return mRenderElement;
			}
		}

		public bool mParGONeeded
		{
			get { return renderElement.mParGONeeded; }
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		public GameObject GetParGameObject()
		{
			return renderElement.mParGameObject;
		}

		public void AddChild(CRenderElement inElement, bool isContainer = false)
		{
			renderElement.AddChild(inElement, isContainer);
		}

		public CRenderElement ChildWithTag(int inTag, bool shouldSearchDepth = true)
		{
			return renderElement.ChildWithTag(inTag, shouldSearchDepth);
		}

		/// <summary>
		/// Pauses the animations of every element of the screen.
		/// </summary>
		public void PauseScreen()
		{
			mIsPaused = true;
			SetAnimationsPaused(renderElement, true);
		}

		public void ResumeScreen()
		{
			mIsPaused = false;
			SetAnimationsPaused(renderElement, false);
		}

		private static void SetAnimationsPaused(CRenderElement inElement, bool inPaused)
		{
			if (inPaused)
			{
				inElement.PauseAnimations();
			}
			else
			{
				inElement.ResumeAnimations();
			}
			List<CRenderElement> subElements = inElement.GetSubElements();
			for (int i = 0; i < subElements.Count; i++)
			{
				SetAnimationsPaused(subElements[i], inPaused);
			}
		}

		/// <summary>
		/// Builds the screen. With a handler set, the handler builds it; otherwise the schema
		/// named inSchemaName is read (see LoadSchema).
		/// </summary>
		public virtual void BuildUIFromSchema(string inSchemaName)
		{
			if (m_BuildUIFromSchemaHandler != null)
			{
				m_BuildUIFromSchemaHandler(inSchemaName);
			}
			else
			{
				LoadSchema(inSchemaName);
			}
		}

		/// <summary>
		/// Reads the schema file (JSON text, found through CSceneManager.GetEffectiveSchemaPath)
		/// into the screen's root element. An element is an object with the keys "class_name"
		/// (a Neuron element class, CRenderElement when left out), "frm" [x, y, w, h], "clr"
		/// [r, g, b, a], "isVis", "alf", "tag", "zOr", "grX" (image list), "text" (text
		/// elements), "isActive" (controls; lists that take taps), "selector" (controls: the method
		/// of the screen that a tap calls with the tapped element) and "subElements". Returns false when there is
		/// no such schema.
		/// </summary>
		public bool LoadSchema(string inSchemaName)
		{
			string path = CSceneManager.Instance().GetEffectiveSchemaPath(inSchemaName);
			string content = path.Length > 0 ? CFileManager.GetFileContent(path, true) : string.Empty;
			if (string.IsNullOrEmpty(content))
			{
				DebugLog.Log("CRenderScene: no schema " + inSchemaName);
				return false;
			}
			using (JsonDocument doc = JsonDocument.Parse(content))
			{
				ApplySchema(renderElement, doc.RootElement);
			}
			return true;
		}

		private void ApplySchema(CRenderElement inElement, JsonElement inData)
		{
			JsonElement value;
			if (inData.TryGetProperty("frm", out value))
			{
				inElement.SetFrame(ReadRect(value), false);
			}
			if (inData.TryGetProperty("clr", out value))
			{
				inElement.SetColor(ReadRect(value));
			}
			if (inData.TryGetProperty("isVis", out value))
			{
				inElement.SetIsVisible(value.GetBoolean());
			}
			if (inData.TryGetProperty("alf", out value))
			{
				inElement.SetAlpha((float)value.GetDouble());
			}
			if (inData.TryGetProperty("tag", out value))
			{
				inElement.SetTag(value.GetInt32());
			}
			if (inData.TryGetProperty("zOr", out value))
			{
				inElement.SetZOrder(value.GetInt32());
			}
			if (inData.TryGetProperty("grX", out value))
			{
				List<string> graphics = new List<string>();
				foreach (JsonElement item in value.EnumerateArray())
				{
					graphics.Add(item.GetString());
				}
				inElement.SetGraphics(graphics);
			}
			CTextImageElement text = inElement as CTextImageElement;
			if (text != null && inData.TryGetProperty("text", out value))
			{
				text.SetText(value.GetString());
			}
			// An on/off switch and a push button are controls too: they get their control element here;
			// so does a list that takes taps.
			CControlElement control = inElement is COnOffControl ? ((COnOffControl)inElement).controlElement
				: inElement is CPushElement ? ((CPushElement)inElement).controlElement : inElement.GetComponent<CControlElement>();
			if (control == null && inElement is CListElement && inData.TryGetProperty("isActive", out value))
			{
				control = ((CListElement)inElement).controlElement;
			}
			if (control != null)
			{
				control.AddTarget(HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
				control.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
				if (inData.TryGetProperty("isActive", out value))
				{
					control.SetIsActive(value.GetBoolean());
				}
				if (inData.TryGetProperty("selector", out value))
				{
					mSelectors[control] = value.GetString();
				}
			}
			if (inData.TryGetProperty("subElements", out value))
			{
				foreach (JsonElement item in value.EnumerateArray())
				{
					JsonElement className;
					string name = item.TryGetProperty("class_name", out className) ? className.GetString() : "CRenderElement";
					CRenderElement child = CSceneManager.Instance().GetObjectForClassName(name) as CRenderElement;
					if (child != null)
					{
						ApplySchema(child, item);
						inElement.AddChild(child, false);
						child.Release();
					}
				}
			}
		}

		private static CRect ReadRect(JsonElement inValue)
		{
			float[] parts = new float[4];
			int i = 0;
			foreach (JsonElement item in inValue.EnumerateArray())
			{
				if (i < 4)
				{
					parts[i++] = (float)item.GetDouble();
				}
			}
			return CGeometry.CRectMake(parts[0], parts[1], parts[2], parts[3]);
		}

		public virtual void HandleTouchBeginEvent(CControlElement inElement)
		{
		}

		/// <summary>
		/// A tap on a schema control calls the screen method its "selector" names, with the
		/// tapped element.
		/// </summary>
		public virtual void HandleTouchEndEvent(CControlElement inElement)
		{
			string selector;
			if (inElement != null && mSelectors.TryGetValue(inElement, out selector))
			{
				MethodInfo method = GetType().GetMethod(selector, new System.Type[] { typeof(CRenderElement) });
				if (method != null)
				{
					method.Invoke(this, new object[] { inElement.renderElement });
				}
				else
				{
					DebugLog.Log("CRenderScene: no method " + selector + " on " + GetType().Name);
				}
			}
		}
	}
}
