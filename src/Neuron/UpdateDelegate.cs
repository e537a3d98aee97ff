namespace Neuron
{
	/// <summary>
	/// Called by CTimeManager on each tick with the time passed since the last tick.
	/// </summary>
	public delegate void UpdateDelegate(double inDelta);
}
