/*
 * Deflate block kinds: stored, fixed Huffman codes, or dynamic Huffman codes.
 */
namespace Unity.IO.Compression
{
	internal enum BlockType
	{
		Uncompressed,
		Static,
		Dynamic
	}
}
