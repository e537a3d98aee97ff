/*
 * Direction of a compression stream; Decompress is zero, the default.
 */
namespace Unity.IO.Compression
{
	public enum CompressionMode
	{
		Decompress,
		Compress
	}
}
