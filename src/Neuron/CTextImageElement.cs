/*
 * Keeps a text element's settings and copies its text, size, colour and alignment onto a Text
 * component on the same game object. Setters that change the text or its layout go through
 * MarkText, which flags the element as a text element that needs an update, marks it dirty and
 * adds the Text component if it is missing. The 3D look setters only store their values. When
 * mAdjustWidth is used, set the font size and left margin before SetText, because the width
 * estimate reads them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Neuron
{
	/// <summary>
	/// An element showing a text: its font, size, colour, alignment, lines and the 3D text
	/// look (depth, shadow, outline). Colours here are r, g, b, a on a 0 to 255 scale. The text
	/// is drawn by a UnityEngine.UI.Text beside the element.
	/// </summary>
	public class CTextImageElement : CRenderElement
	{
		protected string mText = string.Empty;
		protected string mFontName = string.Empty;
		protected uint mFontSize = 12;
		protected bool mUseBoldFont;
		protected TextAlignment mTextAlignment = TextAlignment.Left;
		protected int mNumberOfLines = 1;
		/// <summary>
		/// Colour packed into a CRect: origin.x is red, origin.y green, size.width blue and
		/// size.height alpha. The default of all 255 is opaque white.
		/// </summary>
		protected CRect mFgColor = CGeometry.CRectMake(255, 255, 255, 255);
		protected bool mShouldDisplay3DText;
		protected bool mShouldDisplayAsTexImage;
		protected bool mIsNeedToUpdate;
		protected bool mUsesMFrame;
		protected CRect mDepthColor;
		protected CRect mShadowColor;
		protected CRect mOutlineColor;
		protected float m3DTextRadius;
		protected float m3DTextDepth;
		protected float m3DTextDeepShadowBlur;
		protected float m3DTextOutlineWidth;
		protected float m3DTextShadowBlur;
		protected CSize mDeepShadowOffset;
		protected CSize mShadowOffset;
		protected CPoint mDepthMultiplier;
		protected CSize mTextShift;
		protected float mMarginLeft;
		protected float mMarginBottom;

		/// <summary>
		/// When above zero, SetText widens the frame to fit the text plus this many points.
		/// </summary>
		public float mAdjustWidth;

		/// <summary>
		/// Returns this same object, typed as its base element.
		/// </summary>
		public CRenderElement renderElement
		{
			get { return this; }
		}

		/// <summary>
		/// Only the text, font size, colour and alignment reach the Text component; the font name,
		/// boldness, line count, margins and shift are stored but not copied. Each colour channel
		/// is divided by 255, so 255 becomes 1.0 and 128 about 0.5.
		/// </summary>
		private void MarkText()
		{
			mElementType = ElementType.TextElement;
			mIsNeedToUpdate = true;
			SetIsDirty(true);
			Text label = GetComponent<Text>();
			if (label == null)
			{
				label = gameObject.AddComponent<Text>();
			}
			label.text = mText;
			label.fontSize = (int)mFontSize;
			label.color = new Color(mFgColor.origin.x / 255.0f, mFgColor.origin.y / 255.0f, mFgColor.size.width / 255.0f, mFgColor.size.height / 255.0f);
			// Center maps to MiddleCenter, Right maps to MiddleRight, and any other alignment maps
			// to MiddleLeft, all centred vertically.
			label.alignment = mTextAlignment == TextAlignment.Center ? TextAnchor.MiddleCenter : (mTextAlignment == TextAlignment.Right ? TextAnchor.MiddleRight : TextAnchor.MiddleLeft);
		}

		public void SetText(string inText)
		{
			// Null becomes empty, so the width estimate and the label never see null.
			mText = inText ?? string.Empty;
			if (mAdjustWidth > 0)
			{
				SetFrameWidthToBound();
				CRect frame = GetFrame();
				frame.size.width += mAdjustWidth;
				SetFrame(frame, false);
			}
			MarkText();
		}

		public string GetText()
		{
			return mText;
		}

		public void SetFontWithSize(string inFontName, uint inFontSize, bool inIsBold = false)
		{
			mFontName = inFontName;
			mFontSize = inFontSize;
			mUseBoldFont = inIsBold;
			MarkText();
		}

		public string GetFontName()
		{
			return mFontName;
		}

		public uint GetFontSize()
		{
			return mFontSize;
		}

		public void SetUseBoldFont(bool inIsBold)
		{
			mUseBoldFont = inIsBold;
			MarkText();
		}

		public void SetTextAlignment(TextAlignment inAlignment)
		{
			mTextAlignment = inAlignment;
			MarkText();
		}

		public TextAlignment GetTextAlignment()
		{
			return mTextAlignment;
		}

		public void SetNumberOfLines(int inLines)
		{
			mNumberOfLines = inLines;
			MarkText();
		}

		public int GetNumberOfLines()
		{
			return mNumberOfLines;
		}

		public void SetFgColor(CRect inColor)
		{
			mFgColor = inColor;
			MarkText();
		}

		public CRect GetFgColor()
		{
			return mFgColor;
		}

		/// <summary>
		/// Sets the frame width to the text's width, estimated at 0.6 of the font size per
		/// character, plus the left margin.
		/// </summary>
		public void SetFrameWidthToBound()
		{
			CRect frame = GetFrame();
			// For example, 10 characters at size 12 give 72 points, plus mMarginLeft.
			frame.size.width = mText.Length * mFontSize * 0.6f + mMarginLeft;
			SetFrame(frame, false);
		}

		public void SetIsNeedToUpdate(bool inValue = true)
		{
			mIsNeedToUpdate = inValue;
			// Only true marks the element dirty; false clears the flag but leaves the dirty state
			// unchanged.
			if (inValue)
			{
				SetIsDirty(true);
			}
		}

		public void setUsesMFrame(bool inValue)
		{
			mUsesMFrame = inValue;
		}

		public void addMarginLeft(float inMargin)
		{
			// Margins add up across calls, and the left margin feeds into SetFrameWidthToBound.
			mMarginLeft += inMargin;
			MarkText();
		}

		public void addMarginBottom(float inMargin)
		{
			mMarginBottom += inMargin;
			MarkText();
		}

		public void SetShouldDisplayAsTexImage(bool inValue)
		{
			mShouldDisplayAsTexImage = inValue;
			MarkText();
		}

		public bool ShouldDisplayAsTexImage()
		{
			return mShouldDisplayAsTexImage;
		}

		public void SetShouldDisplay3DText(bool inValue)
		{
			mShouldDisplay3DText = inValue;
			MarkText();
		}

		public bool ShouldDisplay3DText()
		{
			return mShouldDisplay3DText;
		}

		/// <summary>
		/// This setter and the ones after it, up to SetDepthMultiplier, only store the value and
		/// skip MarkText, so nothing is flagged for an update.
		/// </summary>
		public void SetDepthColor(CRect inColor)
		{
			mDepthColor = inColor;
		}

		public void SetShadowColor(CRect inColor)
		{
			mShadowColor = inColor;
		}

		public void SetOutlineColor(CRect inColor)
		{
			mOutlineColor = inColor;
		}

		public void Set3DTextRadius(float inValue)
		{
			m3DTextRadius = inValue;
		}

		public void Set3DTextDepth(float inValue)
		{
			m3DTextDepth = inValue;
		}

		public void Set3DTextDeepShadowBlur(float inValue)
		{
			m3DTextDeepShadowBlur = inValue;
		}

		public void Set3DTextOutlineWidth(float inValue)
		{
			m3DTextOutlineWidth = inValue;
		}

		public void Set3DTextShadowBlur(float inValue)
		{
			m3DTextShadowBlur = inValue;
		}

		public void SetDeepShadowOffset(CSize inOffset)
		{
			mDeepShadowOffset = inOffset;
		}

		public void SetShadowOffset(CSize inOffset)
		{
			mShadowOffset = inOffset;
		}

		public void SetDepthMultiplier(CPoint inMultiplier)
		{
			mDepthMultiplier = inMultiplier;
		}

		public void SetTextShift(CSize inShift)
		{
			mTextShift = inShift;
			MarkText();
		}
	}
}
