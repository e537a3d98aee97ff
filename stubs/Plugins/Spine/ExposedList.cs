// Stand-in for the Spine runtime's ExposedList: a list whose backing array is open to callers.
namespace Spine
{
	public class ExposedList<T>
	{
		public T[] Items = new T[0];
	}
}
