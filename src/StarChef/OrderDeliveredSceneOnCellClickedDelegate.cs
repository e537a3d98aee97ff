/*
 * Declares a void callback type that takes a cell index.
 */
namespace StarChef
{
	public delegate void OrderDeliverdSceneOnCellClicked(int inIndex);
}
