/*
 * Character parts with explicit values: none is 0 and the parts run from 1 to 7, ending with misc.
 */
namespace StarChef
{
	public enum SCGameCharacterParts 
	{
		eGameCharacterPartNone						 = 0x00,
		eGameCharacterPartBag						= 0x01, 
		eGameCharacterPartBody						= 0x02, 
		eGameCharacterPartHair						= 0x03, 
		eGameCharacterPartHat						= 0x04, 
		eGameCharacterPartHead						= 0x05, 
		eGameCharacterPartShoes						= 0x06, 
		eGameCharacterPartMisc						= 0x07
	}
}
