/*
 * Names the user interface modes, with eStateNone as the zero default.
 */
namespace StarChef
{
	public enum SCUserInterfaceState
	{
		eStateNone,
		eStateGameUI,
		eStateRedesignUI,
		eStateObjectPlacementUI,
		eStateExternalPlayerUI,
		eStateBasicDecorativePatternPlacementUI,
		eStateSeedPlacementUI
	}
}
