/*
 * Writer hooks that supply header and footer bytes around data passed through UpdateWithBytesRead.
 */
namespace Unity.IO.Compression
{
	internal interface IFileFormatWriter
	{
		byte[] GetHeader();

		void UpdateWithBytesRead(byte[] buffer, int offset, int bytesToCopy);

		byte[] GetFooter();
	}
}
