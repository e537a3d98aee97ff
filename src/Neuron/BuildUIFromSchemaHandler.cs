namespace Neuron
{
	/// <summary>
	/// Lets a scene component build the UI of the CRenderScene beside it.
	/// </summary>
	public delegate void BuildUIFromSchemaHandler(string inSchemaName);
}
