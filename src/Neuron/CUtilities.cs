using System;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using System.Text;

namespace Neuron
{
	/// <summary>
	/// printf-style formatting and path helpers.
	/// </summary>
	public static class CUtilities
	{
		/// <summary>
		/// Formats like printf: %s, %d (also %i, %u, %ld), %f, %x, %c and %@ take the next
		/// argument in turn, with optional flags ('-' left-aligns, '0' pads with zeros), width
		/// and precision (%03d, %0.3f); %% is a percent sign. Numbers use the invariant culture.
		/// A specifier with no argument left is written as it stands. A format that holds {0} is a
		/// composite one ("{0}/{1}"), as string.Format takes it.
		/// </summary>
		public static string CStringWithFormat(this string inFormat, params object[] inArgs)
		{
			if (inFormat == null)
			{
				return string.Empty;
			}
			if (inFormat.Contains("{0"))
			{
				return string.Format(CultureInfo.InvariantCulture, inFormat, inArgs);
			}
			StringBuilder result = new StringBuilder();
			int argIndex = 0;
			int i = 0;
			while (i < inFormat.Length)
			{
				char c = inFormat[i];
				if (c != '%' || i + 1 >= inFormat.Length)
				{
					result.Append(c);
					i++;
					continue;
				}
				int start = i;
				i++;
				if (inFormat[i] == '%')
				{
					result.Append('%');
					i++;
					continue;
				}
				bool leftAlign = false;
				bool zeroPad = false;
				while (i < inFormat.Length && "-0+ #".IndexOf(inFormat[i]) >= 0)
				{
					leftAlign |= inFormat[i] == '-';
					zeroPad |= inFormat[i] == '0';
					i++;
				}
				int width = ReadNumber(inFormat, ref i);
				int precision = -1;
				if (i < inFormat.Length && inFormat[i] == '.')
				{
					i++;
					precision = Math.Max(0, ReadNumber(inFormat, ref i));
				}
				while (i < inFormat.Length && "lhqL".IndexOf(inFormat[i]) >= 0)
				{
					i++;
				}
				if (i >= inFormat.Length || inArgs == null || argIndex >= inArgs.Length)
				{
					result.Append(inFormat, start, Math.Min(i + 1, inFormat.Length) - start);
					i++;
					continue;
				}
				char type = inFormat[i];
				i++;
				object arg = inArgs[argIndex++];
				string text;
				bool isNumber = true;
				switch (type)
				{
				case 'd':
				case 'i':
				case 'u':
					text = Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
					break;
				case 'f':
				case 'F':
					text = Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString("F" + (precision < 0 ? 6 : precision), CultureInfo.InvariantCulture);
					break;
				case 'x':
				case 'X':
					text = Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString(type == 'x' ? "x" : "X", CultureInfo.InvariantCulture);
					break;
				case 'c':
					text = arg is char ? arg.ToString() : ((char)Convert.ToInt32(arg, CultureInfo.InvariantCulture)).ToString();
					isNumber = false;
					break;
				default:
					text = Convert.ToString(arg, CultureInfo.InvariantCulture) ?? "(null)";
					if (precision >= 0 && text.Length > precision)
					{
						text = text.Substring(0, precision);
					}
					isNumber = false;
					break;
				}
				if (text.Length < width)
				{
					if (leftAlign)
					{
						text = text.PadRight(width);
					}
					else if (zeroPad && isNumber)
					{
						bool negative = text.StartsWith("-");
						string digits = negative ? text.Substring(1) : text;
						text = (negative ? "-" : "") + digits.PadLeft(width - (negative ? 1 : 0), '0');
					}
					else
					{
						text = text.PadLeft(width);
					}
				}
				result.Append(text);
			}
			return result.ToString();
		}

		private static int ReadNumber(string inText, ref int ioIndex)
		{
			int value = 0;
			while (ioIndex < inText.Length && char.IsDigit(inText[ioIndex]))
			{
				value = value * 10 + (inText[ioIndex] - '0');
				ioIndex++;
			}
			return value;
		}

		/// <summary>
		/// The name of the field or property that the lambda reads: () => mIndex gives "mIndex".
		/// </summary>
		public static string GetMemberName<T>(Expression<Func<T>> inExpression)
		{
			MemberExpression member = inExpression.Body as MemberExpression;
			return member != null ? member.Member.Name : string.Empty;
		}

		public static bool IsAlpha(char inChar)
		{
			return (inChar >= 'a' && inChar <= 'z') || (inChar >= 'A' && inChar <= 'Z');
		}

		/// <summary>
		/// "a/b/c.png" gives "c.png".
		/// </summary>
		public static string LastPathComponent(string inPath)
		{
			int index = inPath.LastIndexOf('/');
			return index >= 0 ? inPath.Substring(index + 1) : inPath;
		}

		/// <summary>
		/// "a/b/c.png" gives "png"; no extension gives "".
		/// </summary>
		public static string PathExtension(string inPath)
		{
			string extension = Path.GetExtension(LastPathComponent(inPath));
			return extension.Length > 0 ? extension.Substring(1) : extension;
		}

		/// <summary>
		/// "a/b/c.png" gives "a/b/c".
		/// </summary>
		public static string StringByDeletingPathExtenstion(string inPath)
		{
			string extension = PathExtension(inPath);
			return extension.Length > 0 ? inPath.Substring(0, inPath.Length - extension.Length - 1) : inPath;
		}
	}
}
