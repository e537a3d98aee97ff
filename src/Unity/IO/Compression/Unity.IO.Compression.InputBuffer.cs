namespace Unity.IO.Compression
{
	/// <summary>
	/// The input of a deflate stream, as a container format's reader gets it.
	/// </summary>
	internal class InputBuffer
	{
	}
}
