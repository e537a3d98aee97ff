// Stand-in for the SegTar SDK's STEAutoSingletonManager: makes the one instance of T on first use.
namespace SegTar
{
	public class STEAutoSingletonManager<T> where T : new()
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
					_instance = new T();
				return _instance;
			}
		}
	}
}
