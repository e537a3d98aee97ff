using System;
using System.Globalization;

namespace Neuron
{
	/// <summary>
	/// Makers, zero values, comparisons and string parsers for CPoint, CSize and CRect.
	/// </summary>
	public static class CGeometry
	{
		public const float kFloatEpsilon = 0.0001f;
		public const float kFloatPrecisionEpsilon = 0.01f;

		public static readonly CPoint CPointZero = new CPoint(0, 0);
		public static readonly CSize CSizeZero = new CSize(0, 0);
		public static readonly CRect CRectZero = new CRect(0, 0, 0, 0);

		public static CPoint CPointMake(float inX, float inY)
		{
			return new CPoint(inX, inY);
		}

		public static CSize CSizeMake(float inWidth, float inHeight)
		{
			return new CSize(inWidth, inHeight);
		}

		public static CRect CRectMake(float inX, float inY, float inWidth, float inHeight)
		{
			return new CRect(inX, inY, inWidth, inHeight);
		}

		public static bool FloatEquals(float inA, float inB)
		{
			return Math.Abs(inA - inB) < kFloatEpsilon;
		}

		public static bool FloatPrecisionEquals(float inA, float inB)
		{
			return Math.Abs(inA - inB) < kFloatPrecisionEpsilon;
		}

		public static bool CPointEqualToPoint(CPoint inA, CPoint inB)
		{
			return FloatEquals(inA.x, inB.x) && FloatEquals(inA.y, inB.y);
		}

		public static bool CSizeEqualToSize(CSize inA, CSize inB)
		{
			return FloatEquals(inA.width, inB.width) && FloatEquals(inA.height, inB.height);
		}

		public static bool CRectEqualToRect(CRect inA, CRect inB)
		{
			return CPointEqualToPoint(inA.origin, inB.origin) && CSizeEqualToSize(inA.size, inB.size);
		}

		/// <summary>
		/// The left and top edges are inside, the right and bottom edges are not.
		/// </summary>
		public static bool CRectContainsPoint(CRect inRect, CPoint inPoint)
		{
			return inPoint.x >= inRect.origin.x && inPoint.x < inRect.origin.x + inRect.size.width &&
				inPoint.y >= inRect.origin.y && inPoint.y < inRect.origin.y + inRect.size.height;
		}

		public static float CDistanceBetweenPoints(CPoint inA, CPoint inB)
		{
			float dx = inA.x - inB.x;
			float dy = inA.y - inB.y;
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// Reads "{x, y}" (braces optional). A missing or unreadable string gives the zero point.
		/// </summary>
		public static CPoint CPointFromString(string inString)
		{
			float[] values = ParseTwo(inString);
			return CPointMake(values[0], values[1]);
		}

		/// <summary>
		/// Reads "{width, height}" (braces optional). A missing or unreadable string gives the zero
		/// size.
		/// </summary>
		public static CSize CSizeFromString(string inString)
		{
			float[] values = ParseTwo(inString);
			return CSizeMake(values[0], values[1]);
		}

		private static float[] ParseTwo(string inString)
		{
			float[] values = new float[2];
			if (!string.IsNullOrEmpty(inString))
			{
				string[] parts = inString.Trim().Trim('{', '}').Split(',');
				for (int i = 0; i < parts.Length && i < 2; i++)
				{
					float.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]);
				}
			}
			return values;
		}
	}
}
