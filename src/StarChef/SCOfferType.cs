/*
 * Two offer types: starter is 0, general is 1.
 */
namespace StarChef
{
	public enum SCOfferType
	{
		eSCOfferTypeStarter,
		eSCOfferTypeGeneral
	}
}
