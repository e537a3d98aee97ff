using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;
using UnityEngine.LowLevel;

namespace Game.Tests
{
	/// <summary>
	/// Frames, data folder and game server stand-in for the tests of the "Game" collection that
	/// drive the engine stand-in's frames.
	/// </summary>
	public static class GameLoop
	{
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

		/// <summary>
		/// Starts a new game server stand-in on 127.0.0.1 (its answers, on a listener started here
		/// before any client connects) and returns its URL.
		/// </summary>
		public static string StartServer()
		{
			return StartServer(out GameServer.Program server);
		}

		/// <summary>As StartServer(), handing out the stand-in too (its saved games).</summary>
		public static string StartServer(out GameServer.Program outServer)
		{
			string url = "http://127.0.0.1:" + FreePort() + "/";
			GameServer.Program server = new GameServer.Program(Path.Combine(Application.streamingAssetsPath, "assets", "config"));
			outServer = server;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			Thread loop = new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
					byte[] reply = Encoding.UTF8.GetBytes(server.Answer(JsonNode.Parse(body).AsObject()).ToJsonString());
					// A client that gave up under load has closed its connection: its reply is dropped.
					try
					{
						context.Response.OutputStream.Write(reply, 0, reply.Length);
						context.Response.Close();
					}
					catch (HttpListenerException)
					{
					}
				}
			});
			loop.IsBackground = true;
			loop.Start();
			return url;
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
