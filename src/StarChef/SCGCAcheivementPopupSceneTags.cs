/*
 * Numeric tags for the achievement popup's panel, icon, header, detail and header text.
 */
namespace StarChef
{
	public enum SCGCAcheivementPopupSceneTags
	{
		eSCGCAcheivementPopupPanel 			= 6040,
		
		eSCGCAcheivementPopupIcon		   	= 6041,
		
		eSCGCAcheivementPopupHeader			= 8040,
		
		eSCGCAcheivementPopupDetail			= 8041,
		
		eSCGCAcheivementPopupHeaderText		= 8047
	};
}
