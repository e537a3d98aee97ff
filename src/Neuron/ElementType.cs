namespace Neuron
{
	/// <summary>
	/// The kind of an element; pooled Unity objects are kept per kind.
	/// </summary>
	public enum ElementType
	{
		RenderElement,
		CControlElement,
		TextElement,
		ListElement,
		BaseElement,
		GeneralElement,
		SpriteObject,
		ParentObject
	}
}
