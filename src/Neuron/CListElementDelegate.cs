namespace Neuron
{
	/// <summary>
	/// Gives a CListElement its rows: how many (x columns by y rows), their size, and each one.
	/// </summary>
	public interface CListElementDelegate
	{
		CPoint ListElementItemOrder(CListElement inListElement);
		CSize ListElementItemSize(CListElement inListElement);
		CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY);
	}
}
