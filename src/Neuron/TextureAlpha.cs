/*
 * Two alpha settings for a texture: high or low.
 */
namespace Neuron
{
	public enum TextureAlpha
	{
		TextureAlphaHigh,
		TextureAlphaLow
	}
}
