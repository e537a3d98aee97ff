using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine.LowLevel;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Tests that drive the engine stand-in's frames share its static state (and the game's
	/// singletons): they run one at a time, each starting from PlayerLoop.Reset.
	/// </summary>
	[CollectionDefinition(Name, DisableParallelization = true)]
	public class GameLoop
	{
		public const string Name = "game loop";

		/// <summary>A new scene with its data in a new temporary folder.</summary>
		public static void Reset()
		{
			PlayerLoop.Reset(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
		}

		/// <summary>Runs frames until the condition holds; false if it does not within 10 s.</summary>
		public static bool RunUntil(Func<bool> inCondition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!inCondition())
			{
				if (watch.Elapsed > TimeSpan.FromSeconds(10))
				{
					return false;
				}
				PlayerLoop.RunFrame();
				Thread.Sleep(2);
			}
			return true;
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>Starts a new game server stand-in on 127.0.0.1 and returns its URL once it listens.</summary>
		public static string StartServer()
		{
			int port = FreePort();
			Thread server = new Thread(() => GameServer.Program.Main(new[] { port.ToString() })) { IsBackground = true };
			server.Start();
			Assert.True(RunUntil(() => Listens(port)), "the game server stand-in did not start");
			return "http://127.0.0.1:" + port + "/";
		}

		static bool Listens(int inPort)
		{
			try
			{
				using (TcpClient client = new TcpClient())
				{
					client.Connect(IPAddress.Loopback, inPort);
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}

		public static object GetField(object inObject, string inName)
		{
			return inObject.GetType().GetField(inName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(inObject);
		}

		public static void SetField(object inObject, string inName, object inValue)
		{
			inObject.GetType().GetField(inName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(inObject, inValue);
		}
	}
}
