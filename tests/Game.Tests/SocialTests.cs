using System.Globalization;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Social: Facebook, friends and neighbours, gifts, help, likes and the game services, played
	/// from the game start by a returning player at the level that opens them (RestaurantTests'
	/// start). Nobody is signed in: the sign-in stand-ins report each login or share cancelled.
	/// </summary>
	public class SocialTests
	{
		/// <summary>A chef of level 5 (social opens), one star, whose first tutorials are done.</summary>
		static void SocialChef(JsonNode inProfile)
		{
			inProfile["u_score"]["level"] = 5;
			inProfile["u_score"]["xp"] = 1100;
			inProfile["u_score"]["star"] = 1;
		}

		const string kFriendId = "f00dfeed00000001";

		/// <summary>A second player on the server stand-in: Rosa's restaurant, of level 7 and two stars.</summary>
		static void RosaOnTheServer(GameServer.Program inServer)
		{
			RestaurantTests.SaveGame(inServer, kFriendId, profile =>
			{
				profile["u_score"]["level"] = 7;
				profile["u_score"]["star"] = 2;
				profile["u_score"]["rest_name"] = "Rosa";
			});
		}

		/// <summary>A tap on the element with the tag that the screen shows next after the text (in a list's row).</summary>
		static string TapAfter(PlayerRun inRun, string inScreen, string inText, int inTag, int inFramesAfter = 60)
		{
			Match m = new Regex(" #" + inTag + @"\b[^\n]*? @\((-?\d+), (-?\d+)\)").Match(inScreen, inScreen.IndexOf(inText));
			Assert.True(inScreen.Contains(inText) && m.Success, "no #" + inTag + " after " + inText + "\n" + inScreen);
			return inRun.Tap(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), inFramesAfter);
		}

		/// <summary>
		/// Friends and neighbours: the chef circle (#5649) lists the bot of bot_info and the other
		/// player the server holds (Rosa, level 7); its Facebook login (#10048) for the circle's
		/// bonus is cancelled: no cash. Visit (#10043 in her row) opens her restaurant
		/// under the neighbour HUD (her name and level), whose home button (#2077) brings the chef
		/// back to the own restaurant.
		/// </summary>
		[Fact]
		public void TheChefCircleListsTheServersOtherPlayerWhoseRestaurantIsVisitedAndLeft()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SocialChef, RosaOnTheServer))
			{
				screen = run.Tap(5649, 120);
				Assert.Equal("Matt", PlayerRun.TextOf(screen, 11045));
				Assert.Contains("Text \"Rosa\"", screen);
				// The circle's bonus for a Facebook login: the login is cancelled, no cash.
				Assert.Equal("5", PlayerRun.TextOf(screen, 11051));
				screen = run.Tap(10048, 60);
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));

				TapAfter(run, screen, "Text \"Rosa\"", 10043);
				screen = run.WaitFor(" #4000 @");
				Assert.Equal("Rosa", PlayerRun.TextOf(screen, 4000));
				Assert.Equal("7", PlayerRun.TextOf(screen, 4001));

				run.Tap(2077);
				screen = run.WaitUntil(s => !s.Contains(" #4000 @") && Regex.IsMatch(s, " #6001 [^\n]*Text \""), 3000, "the chef never came home");
				Assert.Equal("5", PlayerRun.TextOf(screen, 6001));
			}
		}

		/// <summary>
		/// Facebook: the star-up share (#10404) offers the cash of the chef's star ("+2"); Share
		/// (#10400) needs a login, which is cancelled: the game's share-failed alert, and no cash.
		/// </summary>
		[Fact]
		public void AShareWhoseLoginIsCancelledGetsTheFailedAlertAndNoCash()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SocialChef))
			{
				screen = run.Tap(10404, 60);
				Assert.Equal("+2", PlayerRun.TextOf(screen, 11398));

				int before = run.Log.Length;
				screen = run.Tap(10400, 60);
				Assert.Contains("Alert: FB_SHR_FAIL_HEAD", run.Log.Substring(before));
				Assert.DoesNotContain("SCFBStarUpShareDialog", screen);
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));
			}
		}
	}
}
