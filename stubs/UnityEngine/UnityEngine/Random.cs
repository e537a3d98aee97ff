// Stand-in for the Unity engine: UnityEngine.Random.
namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random sRandom = new System.Random();

		public static float value { get { return (float)sRandom.NextDouble(); } }

		/// <summary>Between min and max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)sRandom.NextDouble() * (max - min); }

		/// <summary>From min included to max excluded (min when max is not above it).</summary>
		public static int Range(int min, int max) { return max > min ? sRandom.Next(min, max) : min; }
	}
}
