using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Neuron;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Static helpers shared by the whole game: device facts, language, time and number strings,
	/// encodings, JSON, files, native alerts, UI scaling and animation lookups.
	/// </summary>
	public class SCUtilities
	{
		public const int SC_SECONDS_PER_MINUTE = 60;
		public const int SC_SECONDS_PER_HOUR = 3600;
		public const int SC_SECONDS_PER_DAY = 86400;

		const string kSelectedLanguageKey = "sc_selected_language";

		/// <summary>
		/// Pack type handed to SCInappPurchaseManager.BuyProductWithId; the numbers are the ones
		/// that manager switches on (5 is the in-app offer pack).
		/// </summary>
		public enum IAPPurchaseType
		{
			OFFER = 5
		}

		/// <summary>
		/// Open native alerts, newest last. Each holds the alert's "tag" and "ok_text" (the button
		/// text that counts as OK); SCMainScene pops one on every alert response.
		/// </summary>
		public static List<Dictionary<string, object>> mAlertInfo = new List<Dictionary<string, object>>();

		/// <summary>
		/// Set while control is away in a native activity (purchase, login, alert) so that the back
		/// switch fired on return is ignored.
		/// </summary>
		public static bool mDelayedBackSwitch = false;

		#region Device
		/// <summary>
		/// Length of the longer side over the shorter one. The layouts are 1024x768 (4:3, tablet),
		/// 480x320 (3:2) and 568x320 (wide phones).
		/// </summary>
		static float GetScreenAspect()
		{
			float w = Math.Max(Screen.width, Screen.height);
			float h = Math.Min(Screen.width, Screen.height);
			return (h > 0) ? (w / h) : 0;
		}

		public static int GetDeviceType()
		{
			float aspect = GetScreenAspect();
			int longSide = Math.Max(Screen.width, Screen.height);
			if (aspect < 1.45f)
			{
				return (int)SCDeviceType.iPad;
			}
			if (aspect < 1.6f)
			{
				return (int)SCDeviceType.iPhone;
			}
			if (longSide <= 1136)
			{
				return (int)SCDeviceType.iPhone5;
			}
			if (longSide <= 1334)
			{
				return (int)SCDeviceType.iPhone6;
			}
			return (int)SCDeviceType.iPhone6Plus;
		}

		public static bool IsDeviceIPad()
		{
			return GetDeviceType() == (int)SCDeviceType.iPad;
		}

		public static bool IsDeviceIPhone4()
		{
			return GetDeviceType() == (int)SCDeviceType.iPhone;
		}

		public static bool IsDeviceIPhone5()
		{
			return GetDeviceType() == (int)SCDeviceType.iPhone5;
		}

		public static bool IsDeviceIPhone6()
		{
			return GetDeviceType() == (int)SCDeviceType.iPhone6;
		}

		public static bool IsDeviceIPhone6Plus()
		{
			return GetDeviceType() == (int)SCDeviceType.iPhone6Plus;
		}

		/// <summary>
		/// 1 for phones and 2 for tablets, the device family numbers offers filter on.
		/// </summary>
		public static int GetDeviceFamilyType()
		{
			return IsDeviceIPad() ? 2 : 1;
		}

		/// <summary>
		/// High density: the shorter screen side has at least 640 pixels.
		/// </summary>
		public static bool IsRetina()
		{
			return Math.Min(Screen.width, Screen.height) >= 640;
		}

		/// <summary>
		/// Devices with less than 1 GB of memory.
		/// </summary>
		public static bool IsLowEndDevice()
		{
			return SystemInfo.systemMemorySize < 1024;
		}

		public static CSize GetDeviceScreenSize()
		{
			return CGeometry.CSizeMake(Screen.width, Screen.height);
		}

		static AndroidJavaObject GetActivity()
		{
			AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			return player.GetStatic<AndroidJavaObject>("currentActivity");
		}

		public static int GetSDKLevel()
		{
			AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION");
			return version.GetStatic<int>("SDK_INT");
		}

		public static string GetSystemVersion()
		{
			AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION");
			return version.GetStatic<string>("RELEASE");
		}

		public static string GetSystemModel()
		{
			AndroidJavaClass build = new AndroidJavaClass("android.os.Build");
			return build.GetStatic<string>("MODEL");
		}

		public static string GetAndroidID()
		{
			AndroidJavaObject activity = GetActivity();
			if (activity == null)
			{
				return string.Empty;
			}
			AndroidJavaObject resolver = activity.Call<AndroidJavaObject>("getContentResolver");
			AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
			return secure.CallStatic<string>("getString", resolver, "android_id") ?? string.Empty;
		}

		/// <summary>
		/// The advertising id of the Google Play services client, empty when it is unavailable.
		/// </summary>
		public static string GetAndroidADID()
		{
			AndroidJavaObject activity = GetActivity();
			if (activity == null)
			{
				return string.Empty;
			}
			AndroidJavaClass client = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
			AndroidJavaObject info = client.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", activity);
			return (info != null) ? (info.Call<string>("getId") ?? string.Empty) : string.Empty;
		}

		/// <summary>
		/// The telephony device id; falls back to the Android id where the device has none.
		/// </summary>
		public static string GetIMIEID()
		{
			AndroidJavaObject activity = GetActivity();
			string id = null;
			if (activity != null)
			{
				AndroidJavaObject telephony = activity.Call<AndroidJavaObject>("getSystemService", "phone");
				if (telephony != null)
				{
					id = telephony.Call<string>("getDeviceId");
				}
			}
			return string.IsNullOrEmpty(id) ? GetAndroidID() : id;
		}

		public static string GetUniqueVenderID()
		{
			return GetAndroidID();
		}

		public static string GetBundleIdentifier()
		{
			return Application.bundleIdentifier;
		}

		/// <summary>
		/// The version name of the installed package, from its build configuration.
		/// </summary>
		public static string GetAndroidAPKAppVersion()
		{
			AndroidJavaClass buildConfig = new AndroidJavaClass(GetBundleIdentifier() + ".BuildConfig");
			return buildConfig.GetStatic<string>("VERSION_NAME") ?? string.Empty;
		}

		public static string GetAppVersion()
		{
			return GetAndroidAPKAppVersion();
		}

		/// <summary>
		/// Native alerts follow the device's light dialog theme.
		/// </summary>
		public static void setNativeTheme()
		{
			AndroidJavaObject activity = GetActivity();
			if (activity != null)
			{
				AndroidJavaClass styles = new AndroidJavaClass("android.R$style");
				activity.Call("setTheme", styles.GetStatic<int>("Theme_DeviceDefault_Light_Dialog"));
			}
		}
		#endregion

		#region Language
		public static bool IsSelectedLanguage()
		{
			return PlayerPrefs.HasKey(kSelectedLanguageKey);
		}

		/// <summary>
		/// The language the player chose, "en" until one is chosen.
		/// </summary>
		public static string GetSelectedLanguage()
		{
			string language = PlayerPrefs.GetString(kSelectedLanguageKey);
			return string.IsNullOrEmpty(language) ? "en" : language;
		}

		public static void SetSelectedLanguage(string inLanguage)
		{
			PlayerPrefs.SetString(kSelectedLanguageKey, inLanguage);
			CLocalizationManager.Instance().SetSelectedLanguage(inLanguage);
		}

		public static string GetNormalImagePathForLanguageKey(string inLanguage)
		{
			return "assets/images/ui_graphics/language_scene/lang_" + inLanguage + "_n.png";
		}

		public static string GetSelectedImagePathForLanguageKey(string inLanguage)
		{
			return "assets/images/ui_graphics/language_scene/lang_" + inLanguage + "_p.png";
		}
		#endregion

		#region Time
		/// <summary>
		/// Seconds since the epoch in UTC shifted into the device's time zone, so that whole days
		/// (time / 86400) fall on local midnights.
		/// </summary>
		public static double GetLocalTime(double inUtcTime)
		{
			DateTime utc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(inUtcTime);
			return inUtcTime + TimeZoneInfo.Local.GetUtcOffset(utc).TotalSeconds;
		}

		public static bool IsSameDay(double inTime1, double inTime2)
		{
			return GetDayDifference(inTime1, inTime2) == 0;
		}

		/// <summary>
		/// Whole days from the first time to the second, negative when the second is earlier.
		/// </summary>
		public static int GetDayDifference(double inFromTime, double inToTime)
		{
			long fromDay = (long)Math.Floor(inFromTime / SC_SECONDS_PER_DAY);
			long toDay = (long)Math.Floor(inToTime / SC_SECONDS_PER_DAY);
			return (int)(toDay - fromDay);
		}

		/// <summary>
		/// The two largest units of a duration: "2d 5h", "5h 3m", "3m 20s" or "20s". Without
		/// seconds, durations under an hour show minutes only ("3m").
		/// </summary>
		public static string GetShortStringForTime(double inSeconds, bool inShowSeconds = true)
		{
			long total = (long)Math.Max(0, Math.Ceiling(inSeconds));
			long days = total / SC_SECONDS_PER_DAY;
			long hours = (total % SC_SECONDS_PER_DAY) / SC_SECONDS_PER_HOUR;
			long minutes = (total % SC_SECONDS_PER_HOUR) / SC_SECONDS_PER_MINUTE;
			long seconds = total % SC_SECONDS_PER_MINUTE;
			if (days > 0)
			{
				return string.Format("{0}d {1}h", days, hours);
			}
			if (hours > 0)
			{
				return string.Format("{0}h {1}m", hours, minutes);
			}
			if (minutes > 0)
			{
				return inShowSeconds ? string.Format("{0}m {1}s", minutes, seconds) : string.Format("{0}m", minutes);
			}
			return string.Format("{0}s", seconds);
		}

		/// <summary>
		/// Every non-zero unit in words, e.g. "1 day 2 hours 5 minutes".
		/// </summary>
		public static string GetStringForTime(double inSeconds)
		{
			long total = (long)Math.Max(0, Math.Ceiling(inSeconds));
			long[] values = { total / SC_SECONDS_PER_DAY, (total % SC_SECONDS_PER_DAY) / SC_SECONDS_PER_HOUR,
				(total % SC_SECONDS_PER_HOUR) / SC_SECONDS_PER_MINUTE, total % SC_SECONDS_PER_MINUTE };
			string[] units = { "day", "hour", "minute", "second" };
			List<string> parts = new List<string>();
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] > 0)
				{
					parts.Add(values[i] + " " + units[i] + (values[i] > 1 ? "s" : string.Empty));
				}
			}
			return (parts.Count > 0) ? string.Join(" ", parts) : "0 seconds";
		}

		/// <summary>
		/// "HH:MM:SS"; with inOmitZeroHours a duration under an hour shows as "MM:SS".
		/// </summary>
		public static string GetTimeStringWithHHMMSSFormat(int inSeconds, bool inOmitZeroHours)
		{
			int total = Math.Max(0, inSeconds);
			int hours = total / SC_SECONDS_PER_HOUR;
			int minutes = (total % SC_SECONDS_PER_HOUR) / SC_SECONDS_PER_MINUTE;
			int seconds = total % SC_SECONDS_PER_MINUTE;
			if (inOmitZeroHours && hours == 0)
			{
				return string.Format("{0:00}:{1:00}", minutes, seconds);
			}
			return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
		}
		#endregion

		#region Numbers and strings
		public static string GetThousandsSeparatedStringFromInt(int inValue)
		{
			return inValue.ToString("N0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The number inside a store price such as "$4.99", "4,99 €" or "Rs. 1,200.00". Where both
		/// separators occur the last one is the decimal point; a lone comma is decimal when one or
		/// two digits follow it. 0 when the text holds no number.
		/// </summary>
		public static double GetDoubleValueFromCurrency(string inPrice)
		{
			if (string.IsNullOrEmpty(inPrice))
			{
				return 0;
			}
			int first = inPrice.IndexOfAny("0123456789".ToCharArray());
			int last = inPrice.LastIndexOfAny("0123456789".ToCharArray());
			if (first < 0)
			{
				return 0;
			}
			string number = inPrice.Substring(first, last - first + 1).Replace(" ", string.Empty).Replace("\u00a0", string.Empty);
			int dot = number.LastIndexOf('.');
			int comma = number.LastIndexOf(',');
			if (dot >= 0 && comma >= 0)
			{
				char thousands = (dot > comma) ? ',' : '.';
				number = number.Replace(thousands.ToString(), string.Empty).Replace(',', '.');
			}
			else if (comma >= 0)
			{
				int decimals = number.Length - comma - 1;
				number = (decimals >= 1 && decimals <= 2 && number.IndexOf(',') == comma) ? number.Replace(',', '.') : number.Replace(",", string.Empty);
			}
			double value;
			double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		/// <summary>
		/// The price text without its number: "$4.99" gives "$", "Rs. 1,200" gives "Rs.".
		/// </summary>
		public static string GetCurrencyStringFromCurrency(string inPrice)
		{
			if (string.IsNullOrEmpty(inPrice))
			{
				return string.Empty;
			}
			int first = inPrice.IndexOfAny("0123456789".ToCharArray());
			int last = inPrice.LastIndexOfAny("0123456789".ToCharArray());
			if (first < 0)
			{
				return inPrice.Trim();
			}
			return (inPrice.Substring(0, first) + inPrice.Substring(last + 1)).Trim();
		}

		public static bool IsValidNumber(string inString)
		{
			int value;
			return !string.IsNullOrEmpty(inString) && int.TryParse(inString, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>
		/// The strings up to the first null, which ends the list as in the engine's array calls.
		/// </summary>
		public static List<string> GetStringArray(params string[] inStrings)
		{
			List<string> list = new List<string>();
			if (inStrings != null)
			{
				foreach (string item in inStrings)
				{
					if (item == null)
					{
						break;
					}
					list.Add(item);
				}
			}
			return list;
		}

		public static List<string> GetStringListFrom(string inString, string inSeparator)
		{
			if (string.IsNullOrEmpty(inString))
			{
				return new List<string>();
			}
			return new List<string>(inString.Split(new string[] { inSeparator }, StringSplitOptions.None));
		}

		/// <summary>
		/// First name and the initial of the last name: "John Smith" gives "John S.".
		/// </summary>
		public static string MakeFriendNameShort(string inName)
		{
			if (string.IsNullOrEmpty(inName))
			{
				return string.Empty;
			}
			string[] parts = inName.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length < 2)
			{
				return inName.Trim();
			}
			return parts[0] + " " + parts[parts.Length - 1].Substring(0, 1) + ".";
		}

		public static List<T> SwapListItems<T>(List<T> inList, int inIndex1, int inIndex2)
		{
			T item = inList[inIndex1];
			inList[inIndex1] = inList[inIndex2];
			inList[inIndex2] = item;
			return inList;
		}

		public static void random_shuffle<T>(List<T> inList)
		{
			for (int i = inList.Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				T item = inList[i];
				inList[i] = inList[j];
				inList[j] = item;
			}
		}

		/// <summary>
		/// Speed-ups cost nothing only where the player's config grants it.
		/// </summary>
		public static bool IsSpeedUpFree()
		{
			return SCGameVariablesConfigManager.Instance().IsSpeedUpFree();
		}
		#endregion

		#region Encoding
		public static string Base64Encode(string inString)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(inString ?? string.Empty));
		}

		public static string Base64Decode(string inString)
		{
			return Encoding.UTF8.GetString(Base64DecodeToByte(inString));
		}

		public static byte[] Base64DecodeToByte(string inString)
		{
			if (string.IsNullOrEmpty(inString))
			{
				return new byte[0];
			}
			return Convert.FromBase64String(inString);
		}

		public static string GetURLEncode(string inString)
		{
			return Uri.EscapeDataString(inString ?? string.Empty);
		}

		public static string GetURLDecode(string inString)
		{
			return Uri.UnescapeDataString(inString ?? string.Empty);
		}

		/// <summary>
		/// Lower-case hex MD5 of the text's UTF-8 bytes.
		/// </summary>
		public static string Hash(string inString)
		{
			return ToHex(MD5.HashData(Encoding.UTF8.GetBytes(inString ?? string.Empty)));
		}

		/// <summary>
		/// Lower-case hex MD5 of the cached file at a path relative to the data folder ("assets/
		/// config/level_data.gz"); empty when the file does not exist.
		/// </summary>
		public static string GetMD5DigestForFileAtPath(string inPath)
		{
			string path = CPathUtilities.GetEffectivePathForPath(inPath);
			if (!File.Exists(path))
			{
				return string.Empty;
			}
			return ToHex(MD5.HashData(File.ReadAllBytes(path)));
		}

		static string ToHex(byte[] inBytes)
		{
			return Convert.ToHexString(inBytes).ToLowerInvariant();
		}

		/// <summary>
		/// Inflates gzip data into UTF-8 text. On failure the text is empty and false is returned
		/// (and logged when inLogErrors is set).
		/// </summary>
		public static bool GzipInflate(byte[] inData, out string outText, bool inLogErrors = true)
		{
			outText = string.Empty;
			if (inData == null || inData.Length == 0)
			{
				return false;
			}
			try
			{
				using (MemoryStream input = new MemoryStream(inData))
				using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress))
				using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
				{
					outText = reader.ReadToEnd();
				}
				return true;
			}
			catch (Exception e)
			{
				if (inLogErrors)
				{
					DebugLog.Log("GzipInflate failed: " + e.Message);
				}
				outText = string.Empty;
				return false;
			}
		}

		/// <summary>
		/// Gzips the text's UTF-8 bytes and returns them base64-encoded, as the server takes them.
		/// Levels 0 to 9 as in zlib: 0 stores, 1 to 5 favour speed, 6 and up favour size.
		/// </summary>
		public static bool GzipCompress_For_Server(string inText, out string outBase64, int inLevel)
		{
			CompressionLevel level = (inLevel <= 0) ? CompressionLevel.NoCompression
				: (inLevel <= 5) ? CompressionLevel.Fastest
				: (inLevel >= 9) ? CompressionLevel.SmallestSize : CompressionLevel.Optimal;
			using (MemoryStream output = new MemoryStream())
			{
				using (GZipStream gzip = new GZipStream(output, level))
				{
					byte[] bytes = Encoding.UTF8.GetBytes(inText ?? string.Empty);
					gzip.Write(bytes, 0, bytes.Length);
				}
				outBase64 = Convert.ToBase64String(output.ToArray());
			}
			return true;
		}
		#endregion

		#region JSON
		/// <summary>
		/// Parses JSON into Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long (whole
		/// numbers), double, bool or null. Returns null for text that is not JSON.
		/// </summary>
		public static object Deserialize(string inJson)
		{
			if (string.IsNullOrEmpty(inJson))
			{
				return null;
			}
			try
			{
				using (JsonDocument document = JsonDocument.Parse(inJson))
				{
					return ToObject(document.RootElement);
				}
			}
			catch (JsonException e)
			{
				DebugLog.Log("Deserialize failed: " + e.Message);
				return null;
			}
		}

		static object ToObject(JsonElement inElement)
		{
			switch (inElement.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> dictionary = new Dictionary<string, object>();
					foreach (JsonProperty property in inElement.EnumerateObject())
					{
						dictionary[property.Name] = ToObject(property.Value);
					}
					return dictionary;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach (JsonElement item in inElement.EnumerateArray())
					{
						list.Add(ToObject(item));
					}
					return list;
				case JsonValueKind.String:
					return inElement.GetString();
				case JsonValueKind.Number:
					long whole;
					if (inElement.TryGetInt64(out whole))
					{
						return whole;
					}
					return inElement.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		/// <summary>
		/// Writes dictionaries, lists, strings, numbers, booleans and null as JSON; enums as their
		/// number and anything else as its text.
		/// </summary>
		public static string Serialize(object inObject)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
				{
					WriteValue(writer, inObject);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		static void WriteValue(Utf8JsonWriter inWriter, object inValue)
		{
			if (inValue == null)
			{
				inWriter.WriteNullValue();
			}
			else if (inValue is string)
			{
				inWriter.WriteStringValue((string)inValue);
			}
			else if (inValue is bool)
			{
				inWriter.WriteBooleanValue((bool)inValue);
			}
			else if (inValue is IDictionary)
			{
				inWriter.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)inValue)
				{
					inWriter.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
					WriteValue(inWriter, entry.Value);
				}
				inWriter.WriteEndObject();
			}
			else if (inValue is IEnumerable)
			{
				inWriter.WriteStartArray();
				foreach (object item in (IEnumerable)inValue)
				{
					WriteValue(inWriter, item);
				}
				inWriter.WriteEndArray();
			}
			else if (inValue is float || inValue is double || inValue is decimal)
			{
				inWriter.WriteNumberValue(Convert.ToDouble(inValue, CultureInfo.InvariantCulture));
			}
			else if (inValue is Enum || inValue is IConvertible && (inValue is int || inValue is long || inValue is short || inValue is byte
				|| inValue is sbyte || inValue is uint || inValue is ushort))
			{
				inWriter.WriteNumberValue(Convert.ToInt64(inValue, CultureInfo.InvariantCulture));
			}
			else if (inValue is ulong)
			{
				inWriter.WriteNumberValue((ulong)inValue);
			}
			else
			{
				inWriter.WriteStringValue(Convert.ToString(inValue, CultureInfo.InvariantCulture));
			}
		}
		#endregion

		#region Files and paths
		public static void MoveFileAtPathToPath(string inFromPath, string inToPath)
		{
			if (!File.Exists(inFromPath))
			{
				return;
			}
			if (File.Exists(inToPath))
			{
				File.Delete(inToPath);
			}
			File.Move(inFromPath, inToPath);
		}

		public static void RemoveFileAtPath(string inPath)
		{
			if (File.Exists(inPath))
			{
				File.Delete(inPath);
			}
		}

		public static bool IsAssetPath(string inPath)
		{
			return inPath != null && inPath.StartsWith("assets/", StringComparison.Ordinal);
		}

		public static string LastPathComponent(string inPath)
		{
			return inPath.Substring(inPath.LastIndexOf('/') + 1);
		}

		public static string PathExtension(string inPath)
		{
			string name = LastPathComponent(inPath);
			int dot = name.LastIndexOf('.');
			return (dot < 0) ? string.Empty : name.Substring(dot + 1);
		}

		public static string StringByDeletingPathExtenstion(string inPath)
		{
			int dot = inPath.LastIndexOf('.');
			return (dot <= inPath.LastIndexOf('/')) ? inPath : inPath.Substring(0, dot);
		}
		#endregion

		#region URLs and alerts
		public static bool CanOpenURL(string inURL)
		{
			Uri uri;
			return !string.IsNullOrEmpty(inURL) && Uri.TryCreate(inURL, UriKind.Absolute, out uri);
		}

		public static void OpenURL(string inURL)
		{
			if (CanOpenURL(inURL))
			{
				Application.OpenURL(inURL);
			}
		}

		/// <summary>
		/// Shows a native alert. The title and button texts are localization keys, the message is
		/// shown as given; an empty cancel text gives a single button. The tag tells SCMainScene's
		/// alert handlers which alert was answered.
		/// </summary>
		public static void ShowAlertDialogForString(string inTitleKey, string inMessage, int inTag, string inOkKey = "OK", string inCancelKey = "")
		{
			CLocalizationManager localization = CLocalizationManager.Instance();
			string title = string.IsNullOrEmpty(inTitleKey) ? string.Empty : localization.GetLocalizedStringForKey(inTitleKey);
			string ok = localization.GetLocalizedStringForKey(string.IsNullOrEmpty(inOkKey) ? "OK" : inOkKey);

			Dictionary<string, object> info = new Dictionary<string, object>();
			info.Add("tag", inTag);
			info.Add("ok_text", ok);
			mAlertInfo.Add(info);
			mDelayedBackSwitch = true;

			if (string.IsNullOrEmpty(inCancelKey))
			{
				EtceteraAndroid.showAlert(title, inMessage, ok);
			}
			else
			{
				EtceteraAndroid.showAlert(title, inMessage, ok, localization.GetLocalizedStringForKey(inCancelKey));
			}
		}

		public static void ShowAlertDialogForStringOKCancel(string inTitleKey, string inMessage, int inTag, string inOkKey, string inCancelKey)
		{
			ShowAlertDialogForString(inTitleKey, inMessage, inTag, inOkKey, inCancelKey);
		}

		/// <summary>
		/// Alert whose title and message are both localization keys, with one OK button and tag 0.
		/// </summary>
		public static void ShowAlertDialogForKey(string inTitleKey, string inMessageKey)
		{
			ShowAlertDialogForString(inTitleKey, CLocalizationManager.Instance().GetLocalizedStringForKey(inMessageKey), 0, "OK", string.Empty);
		}

		/// <summary>
		/// A localized line of text over the object that disappears after a moment.
		/// </summary>
		public static void ShowFlyingTextForObject(GameObject inObject, string inKey)
		{
			GameObject textObject = new GameObject("FlyingText");
			textObject.transform.SetParent(inObject.transform, false);
			Text text = textObject.AddComponent<Text>();
			text.text = CLocalizationManager.Instance().GetLocalizedStringForKey(inKey);
			UnityEngine.Object.Destroy(textObject, 1.5f);
		}
		#endregion

		#region UI
		/// <summary>
		/// UI sizes are given in tablet units; phone layouts are half as large.
		/// </summary>
		static float GetUIScale()
		{
			return IsDeviceIPad() ? 1.0f : 0.5f;
		}

		public static float GetUIScaledX(float inX)
		{
			return inX * GetUIScale();
		}

		public static float GetUIScaledY(float inY)
		{
			return inY * GetUIScale();
		}

		public static CSize GetUIScaledSize(CSize inSize)
		{
			return CGeometry.CSizeMake(GetUIScaledX(inSize.width), GetUIScaledY(inSize.height));
		}

		public static CRect GetUIScaledRect(CRect inRect)
		{
			return CGeometry.CRectMake(GetUIScaledX(inRect.origin.x), GetUIScaledY(inRect.origin.y),
				GetUIScaledX(inRect.size.width), GetUIScaledY(inRect.size.height));
		}

		public static CPoint AddCPoints(CPoint inPoint1, CPoint inPoint2)
		{
			return CGeometry.CPointMake(inPoint1.x + inPoint2.x, inPoint1.y + inPoint2.y);
		}

		/// <summary>
		/// An approximate box for a line of text: half the font size per character, 1.2 times the
		/// font size high.
		/// </summary>
		public static CSize GetPixelSizeOfStringWithFont(string inText, string inFontName, int inFontSize)
		{
			int length = (inText == null) ? 0 : inText.Length;
			return CGeometry.CSizeMake(length * inFontSize * 0.5f, inFontSize * 1.2f);
		}

		/// <summary>
		/// Puts the two elements side by side, the first left of the second, centred on the middle
		/// of the space they took together.
		/// </summary>
		public static void AlignHorizontalCenter(CRenderElement inLeft, CRenderElement inRight)
		{
			CRect left = inLeft.GetFrame();
			CRect right = inRight.GetFrame();
			float minX = Math.Min(left.origin.x, right.origin.x);
			float maxX = Math.Max(left.origin.x + left.size.width, right.origin.x + right.size.width);
			float startX = (minX + maxX) / 2 - (left.size.width + right.size.width) / 2;
			inLeft.SetFrame(CGeometry.CRectMake(startX, left.origin.y, left.size.width, left.size.height), false);
			inRight.SetFrame(CGeometry.CRectMake(startX + left.size.width, right.origin.y, right.size.width, right.size.height), false);
		}

		/// <summary>
		/// Scrolls a horizontal list so the item at the index is the first one shown, or as far as
		/// the list goes.
		/// </summary>
		public static void PanContentsToIndex(CListElement inList, CSize inItemSize, int inIndex, bool inAnimate)
		{
			CPoint order = inList.GetItemOrder();
			int visible = (inItemSize.width > 0) ? (int)(inList.GetFrame().size.width / inItemSize.width) : 1;
			float lastStart = order.x - Math.Max(1, visible);
			float percent = (lastStart > 0) ? Math.Min(1.0f, Math.Max(0, inIndex) / lastStart) * 100.0f : 0;
			inList.PanContentsBy(percent, inAnimate);
		}

		public static CAnimation AnimationWithTag(List<CAnimation> inAnimations, int inTag)
		{
			if (inAnimations != null)
			{
				foreach (CAnimation animation in inAnimations)
				{
					if (animation != null && animation.GetTag() == inTag)
					{
						return animation;
					}
				}
			}
			return null;
		}

		public static void RemoveAnimationWithTag(CRenderElement inElement, int inTag)
		{
			CAnimation animation = AnimationWithTag(inElement.Animations(), inTag);
			if (animation != null)
			{
				inElement.RemoveAnimation(animation);
			}
		}

		/// <summary>
		/// Fades the element to inToAlpha over inDuration seconds after inDelay seconds. The
		/// handlers are called on the object they belong to. Returns the fade, which the element holds.
		/// </summary>
		public static CFadeAnimation Fade(CRenderElement inElement, float inDuration, float inDelay, float inToAlpha,
			AniamtionHandler inWillStart = null, AniamtionHandler inDidEnd = null)
		{
			CFadeAnimation fade = new CFadeAnimation();
			fade.Init(inDuration, inToAlpha);
			fade.SetDelay(inDelay);
			object target = (inDidEnd != null) ? inDidEnd.Target : ((inWillStart != null) ? inWillStart.Target : null);
			if (target != null)
			{
				fade.SetHandlerTarget(target);
				if (inWillStart != null)
				{
					fade.SetAnimationWillStartSelector(inWillStart);
				}
				if (inDidEnd != null)
				{
					fade.SetAnimationDidEndSelector(inDidEnd);
				}
			}
			inElement.AddAnimation(fade);
			fade.Release();
			return fade;
		}
		#endregion
	}
}
