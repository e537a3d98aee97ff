using System.Globalization;

namespace StarChef
{
	/// <summary>
	/// The device's language as a two-letter code ("en", "fr").
	/// </summary>
	public class LanguageHelper
	{
		public static string Get2LetterISOCodeFromSystemLanguage()
		{
			string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			return (string.IsNullOrEmpty(code) || code == "iv") ? "en" : code;
		}
	}
}
