using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// One text style of the text_details bundle. Colours are red, green, blue and alpha on a 0 to
	/// 255 scale, kept in a CRect as (origin.x, origin.y, size.width, size.height). The mHas flags
	/// tell which optional values the entry gave.
	/// </summary>
	public class SCTextDetails
	{
		public string mKey;
		public string mFontName;
		public uint mFontSize;
		public CRect mFontColor;
		public bool mHasFontColor;
		public int mAlignment = -1;
		public int mNumberOfLines = -1;
		public bool mIs3DText;
		public CRect mDepthColor;
		public CRect mShadowColor;
		public CRect mOutlineColor;
		public int m3DTextRadius;
		public int m3DTextDepth;
		public int m3DTextDeepShadowBlur;
		public int m3DTextOutlineWidth;
		public int m3DTextShadowBlur;
		public CSize mDeepShadowOffset;
		public CSize mShadowOffset;
		public CPoint mDepthMultiplier;
		public CSize mTextShift;
		public bool mHasTextShift;

		/// <summary>
		/// Keys: key, font_name, font_size, font_color [r,g,b,a], alignment (0 left, 1 centre,
		/// 2 right), lines, and for 3D text is_3d, depth_color, shadow_color, outline_color,
		/// radius, depth, deep_shadow_blur, outline_width, shadow_blur, deep_shadow_offset [w,h],
		/// shadow_offset [w,h], depth_multiplier [x,y]; text_shift [w,h].
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mKey = GetString(inJson, "key");
			mFontName = GetString(inJson, "font_name");
			mFontSize = (uint)GetInt(inJson, "font_size", 0);
			mHasFontColor = inJson.ContainsKey("font_color");
			mFontColor = GetColor(inJson, "font_color");
			mAlignment = GetInt(inJson, "alignment", -1);
			mNumberOfLines = GetInt(inJson, "lines", -1);
			mIs3DText = inJson.ContainsKey("is_3d") && Convert.ToBoolean(inJson["is_3d"]);
			mDepthColor = GetColor(inJson, "depth_color");
			mShadowColor = GetColor(inJson, "shadow_color");
			mOutlineColor = GetColor(inJson, "outline_color");
			m3DTextRadius = GetInt(inJson, "radius", 0);
			m3DTextDepth = GetInt(inJson, "depth", 0);
			m3DTextDeepShadowBlur = GetInt(inJson, "deep_shadow_blur", 0);
			m3DTextOutlineWidth = GetInt(inJson, "outline_width", 0);
			m3DTextShadowBlur = GetInt(inJson, "shadow_blur", 0);
			List<float> values = GetFloats(inJson, "deep_shadow_offset", 2);
			mDeepShadowOffset = CGeometry.CSizeMake(values[0], values[1]);
			values = GetFloats(inJson, "shadow_offset", 2);
			mShadowOffset = CGeometry.CSizeMake(values[0], values[1]);
			values = GetFloats(inJson, "depth_multiplier", 2);
			mDepthMultiplier = CGeometry.CPointMake(values[0], values[1]);
			mHasTextShift = inJson.ContainsKey("text_shift");
			values = GetFloats(inJson, "text_shift", 2);
			mTextShift = CGeometry.CSizeMake(values[0], values[1]);
		}

		static string GetString(Dictionary<string, object> inJson, string inKey)
		{
			return inJson.ContainsKey(inKey) ? (inJson[inKey] as string) : null;
		}

		static int GetInt(Dictionary<string, object> inJson, string inKey, int inDefault)
		{
			return inJson.ContainsKey(inKey) ? Convert.ToInt32(inJson[inKey]) : inDefault;
		}

		/// <summary>
		/// The first inCount numbers of a JSON array, zeros where it is missing or short.
		/// </summary>
		static List<float> GetFloats(Dictionary<string, object> inJson, string inKey, int inCount)
		{
			List<float> values = new List<float>();
			List<object> list = inJson.ContainsKey(inKey) ? (inJson[inKey] as List<object>) : null;
			for (int i = 0; i < inCount; i++)
			{
				values.Add((list != null && i < list.Count) ? Convert.ToSingle(list[i]) : 0);
			}
			return values;
		}

		static CRect GetColor(Dictionary<string, object> inJson, string inKey)
		{
			List<float> values = GetFloats(inJson, inKey, 4);
			return CGeometry.CRectMake(values[0], values[1], values[2], values[3]);
		}
	}
}
