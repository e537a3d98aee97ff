using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The restaurant as a player plays it from the `game` start: a returning player whose saved
	/// game (the starter profile, its first steps of the tutorial done) the server stand-in holds
	/// under the device's id.
	/// </summary>
	public class RestaurantTests
	{
		// The id the engine stand-in's device reports; the device check keeps it as the game id.
		const string kDeviceId = "5c1d0e7a93b24f68";
		const int kStation = 1, kFridge = 2;

		/// <summary>
		/// Starts the game of a returning player (its profile changed as inChangeProfile says) and
		/// waits for the restaurant with no dialog over it.
		/// </summary>
		internal static PlayerRun StartRestaurant(out string outScreen, Action<JsonNode> inChangeProfile = null)
		{
			string folder = Path.Combine(Path.GetTempPath(), "player-run-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "playerprefs.json"), "{\"is_played_ftue\":\"i:1\",\"game_id\":\"s:" + kDeviceId + "\"}");
			PlayerRun run = new PlayerRun(folder);
			JsonNode profile = JsonNode.Parse(File.ReadAllText(Path.Combine(AssetsFolder(), "game", "mygame_1.json")));
			profile["profile_data"]["tutorial"] = new JsonObject { ["completed"] = new JsonArray(10, 1, 2, 3, 1000) };
			inChangeProfile?.Invoke(profile["profile_data"]);
			run.Server.Answer(new JsonObject
			{
				["message_type"] = 119,
				["game_id"] = kDeviceId,
				["message_data"] = new JsonObject { ["game_data"] = Uri.EscapeDataString(Convert.ToBase64String(Gzip(profile.ToJsonString()))) }
			});
			string screen = run.WaitUntil(s => s.Contains(" #" + kStation + " @") && !s.Contains("LOADING ("), 6000, "the restaurant never showed");
			// The offers the main screen opens at a start: each is closed as a player closes it.
			for (int frames = 0, steps = 0; frames < 600; frames += 50, steps++)
			{
				Assert.True(steps < 100, "the dialogs over the restaurant stayed\n" + screen);
				foreach ((string dialog, int close) in new[] { ("SCInAppOfferScene #15027", 7084), ("SCBoosterPackDialog #15054", 10570), ("SCGPGSorFacebookReminderDialog #15189", 13152) })
				{
					if (screen.Contains(dialog))
					{
						screen = run.Tap(close);
						frames = 0;
					}
				}
				run.Frames(50);
				screen = run.Dump();
			}
			outScreen = screen;
			return run;
		}

		static string AssetsFolder()
		{
			DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, "assets", "game")))
			{
				dir = dir.Parent;
			}
			return Path.Combine(dir.FullName, "assets");
		}

		static byte[] Gzip(string inText)
		{
			using (MemoryStream output = new MemoryStream())
			{
				using (GZipStream gzip = new GZipStream(output, CompressionLevel.Optimal))
				{
					byte[] bytes = Encoding.UTF8.GetBytes(inText);
					gzip.Write(bytes, 0, bytes.Length);
				}
				return output.ToArray();
			}
		}

		/// <summary>The profile the server stand-in holds for the device now.</summary>
		static JsonNode SavedProfile(PlayerRun inRun)
		{
			JsonObject reply = inRun.Server.Answer(new JsonObject { ["message_type"] = 118, ["game_id"] = kDeviceId, ["message_data"] = new JsonObject() });
			string data = Uri.UnescapeDataString((string)reply["message_data"]["game_data"]);
			using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(data.PadRight(data.Length + (4 - data.Length % 4) % 4, '='))), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
			{
				return JsonNode.Parse(reader.ReadToEnd())["profile_data"];
			}
		}

		/// <summary>The centre of a map object (the pivot the dump prints above its element).</summary>
		static (float x, float y) CentreOf(string inScreen, int inObjectId)
		{
			Match m = Regex.Match(inScreen, @"PivotGO\(Clone\) @\((-?\d+), (-?\d+)\)\n *CControlElement #" + inObjectId + " @");
			Assert.True(m.Success, "no map object #" + inObjectId + " on the screen\n" + inScreen);
			return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The map: a tap on the soup station opens its recipe scene; a drag pans the restaurant
		/// with the finger and stops at the map's bounds; a pinch zooms out.
		/// </summary>
		[Fact]
		public void ATapOpensTheStationADragPansWithinTheBoundsAPinchZooms()
		{
			using (PlayerRun run = StartRestaurant(out string screen))
			{
				(float sx, float sy) = CentreOf(screen, kStation);
				screen = run.Tap(sx, sy, 60);
				Assert.True(screen.Contains("SCRecipeCookScene #15018"), screen);
				Assert.Equal("ROASTED_TOMATO_SOUP", PlayerRun.TextOf(screen, 6150));
				screen = run.Tap(5140);

				(float x0, float y0) = CentreOf(screen, kStation);
				screen = run.Drag(700, 400, 500, 300);
				(float x1, float y1) = CentreOf(screen, kStation);
				Assert.True(x1 <= x0 - 150 && y1 <= y0 - 50, $"the drag moved the station from ({x0}, {y0}) to ({x1}, {y1})");

				// Far to the left the map reaches its edge: a further drag leaves it where it was.
				for (int i = 0; i < 4; i++)
				{
					screen = run.Drag(1000, 400, 100, 400);
				}
				(float xEdge, float yEdge) = CentreOf(screen, kStation);
				screen = run.Drag(1000, 400, 100, 400);
				Assert.Equal((xEdge, yEdge), CentreOf(screen, kStation));

				// Fingers that close in zoom out: the station and the fridge come closer on the screen.
				float before = Math.Abs(CentreOf(screen, kStation).x - CentreOf(screen, kFridge).x);
				screen = run.Pinch(512, 384, 0.5f);
				float after = Math.Abs(CentreOf(screen, kStation).x - CentreOf(screen, kFridge).x);
				Assert.True(after < before * 0.9f, $"the pinch took the station and fridge from {before} to {after} apart");
			}
		}
	}
}
