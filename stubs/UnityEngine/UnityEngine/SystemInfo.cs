// Stand-in for the Unity engine: UnityEngine.SystemInfo, the device's figures (memory in megabytes).
using System;

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 1024; } }
	}
}
