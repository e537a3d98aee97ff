using System.IO;
using System.Text;

namespace Neuron
{
	/// <summary>
	/// Reads whole files, as UTF-8 text or as bytes. A missing or unreadable file gives "" or
	/// null.
	/// </summary>
	public static class CFileManager
	{
		/// <param name="inSilent">false logs a missing file</param>
		public static string GetFileContent(string inPath, bool inSilent)
		{
			byte[] data = GetFileContentAsByteArray(inPath);
			if (data == null)
			{
				if (!inSilent)
				{
					DebugLog.Log("CFileManager: no file " + inPath);
				}
				return string.Empty;
			}
			return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
		}

		public static byte[] GetFileContentAsByteArray(string inPath)
		{
			try
			{
				return string.IsNullOrEmpty(inPath) || !File.Exists(inPath) ? null : File.ReadAllBytes(inPath);
			}
			catch (IOException)
			{
				return null;
			}
		}
	}
}
