namespace Neuron
{
	/// <summary>
	/// End callback of an animator animation, given the animated element.
	/// </summary>
	public delegate void AniamtionSelector(UnityEngine.Object inElement);
}
