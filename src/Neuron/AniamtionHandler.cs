namespace Neuron
{
	/// <summary>
	/// Start and end callbacks of a CAnimation.
	/// </summary>
	public delegate void AniamtionHandler(CAnimation inAnimation);
}
