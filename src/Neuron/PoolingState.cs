namespace Neuron
{
	/// <summary>
	/// Whether an element is pooled: not pooled, a pooled object, or back in the pool.
	/// </summary>
	public enum PoolingState
	{
		NotPooled = 0,
		PooledObject = 1,
		AddedToPool = 2
	}
}
