/*
 * Animation kinds for the wine counter UI, with None as the zero default.
 */
namespace StarChef
{
	public enum SCWineCounterUIAnimType
	{
		eSCWineCounterUIAnimTypeNone,
		eSCWineCounterUIAnimTypeAddSupply,
		eSCWineCounterUIAnimTypeComplete,
		eSCWineCounterUIAnimTypeCollectStart,
		eSCWineCounterUIAnimTypeCollectEnd
	}
}
