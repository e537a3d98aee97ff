/*
 * Four internal tags for the overlay message: glow, image, close and count.
 */
namespace StarChef
{
	internal enum SCOverlayMessageTags
	{
		eSCOverlayMessageBkgGlow = 4740,
		eSCOverlayMessageImg = 4739,
		eSCOverlayMessageClose = 5739,
		eSCOverlayMessageCount = 6739
	}
}
