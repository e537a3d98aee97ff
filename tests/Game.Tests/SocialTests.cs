using System;
using System.Globalization;
using System.Linq;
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

		/// <summary>Visit (#10043) in Rosa's row of the chef circle; her restaurant under the neighbour HUD.</summary>
		static string VisitRosa(PlayerRun inRun, string inChefCircle)
		{
			TapAfter(inRun, inChefCircle, "Text \"Rosa\"", 10043);
			return inRun.WaitFor(" #4000 @");
		}

		/// <summary>
		/// Likes: in Rosa's restaurant (visited from the chef circle) the neighbour HUD's like
		/// (#10469) is given: "LKD" shows and the thumbs-up (#9497) takes the button's place; the
		/// server stand-in lists the chef among the likers of Rosa's restaurant.
		/// </summary>
		[Fact]
		public void ALikeGivenToANeighboursRestaurantListsTheChefAmongItsLikers()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SocialChef, RosaOnTheServer))
			{
				screen = VisitRosa(run, run.Tap(5649, 120));
				screen = run.Tap(10469, 60);
				Assert.Equal("LKD", PlayerRun.TextOf(screen, 11600));
				Assert.Contains(" #9497 @", screen);
				Assert.DoesNotContain(" #10469 @", screen);

				JsonObject likes = (JsonObject)run.Server.Answer(new JsonObject { ["message_type"] = 162, ["game_id"] = kFriendId })["message_data"];
				Assert.Equal(1, (int)likes["likes"]);
				Assert.Equal(RestaurantTests.kDeviceId, (string)likes["likers"][0]["gm_id"]);
			}
		}

		/// <summary>
		/// Friends and neighbours: the chef circle (#5649) lists the bot of bot_info and the other
		/// player the server holds (Rosa, level 7); its Facebook login (#10048) for the circle's
		/// bonus is cancelled: no cash. Visit (#10043 in her row) opens her restaurant
		/// under the neighbour HUD (her name and level), whose home button (#2077) brings the chef
		/// back to the own restaurant; there, for a chef of level 7, the game reminder shows (more
		/// tables), which its close (#10066) closes.
		/// </summary>
		[Fact]
		public void TheChefCircleListsTheServersOtherPlayerWhoseRestaurantIsVisitedAndLeft()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, inProfile => { SocialChef(inProfile); inProfile["u_score"]["level"] = 7; inProfile["u_score"]["xp"] = 2200; }, RosaOnTheServer))
			{
				screen = run.Tap(5649, 120);
				Assert.Equal("Matt", PlayerRun.TextOf(screen, 11045));
				Assert.Contains("Text \"Rosa\"", screen);
				// The circle's bonus for a Facebook login: the login is cancelled, no cash.
				Assert.Equal("5", PlayerRun.TextOf(screen, 11051));
				screen = run.Tap(10048, 60);
				Assert.Equal("20", PlayerRun.TextOf(screen, 6004));

				screen = VisitRosa(run, screen);
				Assert.Equal("Rosa", PlayerRun.TextOf(screen, 4000));
				Assert.Equal("7", PlayerRun.TextOf(screen, 4001));

				run.Tap(2077);
				screen = run.WaitUntil(s => !s.Contains(" #4000 @") && Regex.IsMatch(s, " #6001 [^\n]*Text \""), 3000, "the chef never came home");
				Assert.Equal("7", PlayerRun.TextOf(screen, 6001));
				screen = run.WaitFor("SCGameReminderDialog", 3000);
				Assert.Equal("REM_HEAD_INSTALL_MORE_TABLES", PlayerRun.TextOf(screen, 11066));
				Assert.DoesNotContain("SCGameReminderDialog", run.Tap(10066));
			}
		}

		/// <summary>
		/// Gifts: Rosa's gift, sent through the server stand-in before the start, waits in the chef
		/// circle's gifts tab (#10035: one goodie, #11508); Collect (#10108) credits it (the top bar's
		/// goodies #6005 show the gift's one). Send (#10042 in her row of the friends tab, #10034)
		/// puts the chef's gift in Rosa's list on the server.
		/// </summary>
		[Fact]
		public void AFriendsGiftIsCollectedAndTheChefsGiftWaitsForTheFriendOnTheServer()
		{
			JsonObject ToFriends(string inFrom, string inTo) => new JsonObject
			{
				["message_type"] = 111,
				["game_id"] = inFrom,
				["message_data"] = new JsonObject { ["friends"] = new JsonArray(new JsonObject { ["id"] = inTo, ["item_state"] = 2, ["type"] = 1, ["count"] = 1 }) }
			};
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SocialChef, server =>
			{
				RosaOnTheServer(server);
				server.Answer(ToFriends(kFriendId, RestaurantTests.kDeviceId));
			}))
			{
				run.Tap(5649, 120);
				screen = run.Tap(10035, 120);
				Assert.Equal("SENT_A_GIFT", PlayerRun.TextOf(screen, 11046));
				Assert.Equal("1", PlayerRun.TextOf(screen, 11508));
				screen = run.Tap(10108, 120);
				Assert.Equal("1", PlayerRun.TextOf(screen, 6005));

				screen = run.Tap(10034, 120);
				TapAfter(run, screen, "Text \"Rosa\"", 10042);
				JsonArray gifts = (JsonArray)run.Server.Answer(new JsonObject { ["message_type"] = 112, ["game_id"] = kFriendId })["items"];
				Assert.Contains(gifts, gift => (string)gift["from"] == RestaurantTests.kDeviceId);
			}
		}

		/// <summary>The soup station (#1) half-way through a two-hour cook (long enough to ask for help).</summary>
		static void CookingForHours(JsonNode inProfile)
		{
			SocialChef(inProfile);
			inProfile["objects"][0]["appl_cook_info"] = new JsonArray(new JsonObject
			{
				["slot_recipe_id"] = 7001, ["slot_sel_count"] = 1, ["slot_unlocked"] = 1, ["slot_cook_state"] = 2,
				["slot_start_time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3700, ["slot_tot_time"] = 7200
			});
		}

		/// <summary>A player's help requests on the server stand-in.</summary>
		static JsonArray HelpRequestsOf(PlayerRun inRun, string inGameId)
		{
			return (JsonArray)inRun.Server.Answer(new JsonObject { ["message_type"] = 142, ["game_id"] = inGameId })["message_data"]["help_req_lst"];
		}

		/// <summary>
		/// Help requests: in the cooking station's scene the request (#10521) is sent ("(1/4)" of the
		/// day's) and waits on the server; the first one brings the Facebook login alert, whose
		/// cancelled login (#10916) leaves it open for its close (#10915). Tapped again, the request
		/// is shared on Facebook (the config's share link), with no exception: the share is
		/// cancelled and the request stays asked. Rosa serves it (her game's message to the server
		/// stand-in); the chef's next check of the requests, five minutes on, puts her name over
		/// the station.
		/// </summary>
		[Fact]
		public void AHelpRequestSentFromTheCookingStationIsServedByAFriend()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, CookingForHours, RosaOnTheServer))
			{
				screen = RestaurantTests.TapObject(run, screen, 1);
				Assert.Equal("(0/4)", PlayerRun.TextOf(screen, 11491));
				screen = run.Tap(10521, 90);
				Assert.Equal("(1/4)", PlayerRun.TextOf(screen, 93014));
				Assert.Equal("FB_LGN_ALT_HEAD", PlayerRun.TextOf(screen, 11915));
				screen = run.Tap(10916);
				Assert.Contains("SCFacebookLoginAlertDialog", screen);
				screen = run.Tap(10915, 60);
				Assert.DoesNotContain("SCFacebookLoginAlertDialog", screen);
				int before = run.Log.Length;
				run.Tap(10521);
				Assert.DoesNotContain("Exception:", run.Log.Substring(before));

				JsonNode request = Assert.Single(HelpRequestsOf(run, RestaurantTests.kDeviceId));
				Assert.Equal(1, (int)request["req_state"]);
				run.Server.Answer(new JsonObject
				{
					["message_type"] = 146,
					["game_id"] = kFriendId,
					["message_data"] = new JsonObject { ["game_id"] = RestaurantTests.kDeviceId, ["m_id"] = request["m_id"].DeepClone(), ["req_state"] = 3 }
				});
				run.Tap(5140);
				run.Frames(9000);
				screen = run.WaitFor(" #11500 @", 1000);
				Assert.Equal("Rosa", PlayerRun.TextOf(screen, 11500));
			}
		}

		/// <summary>
		/// A friend's help request: Rosa's soup station (#1) asks for help; visited from the chef
		/// circle it shows the help callout, and a tap on it serves the request: the help's XP falls
		/// from the station ("+5") and the server stand-in lists the chef as the request's helper.
		/// </summary>
		[Fact]
		public void AFriendsHelpRequestIsServedOnAVisitForXP()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SocialChef, server =>
			{
				RestaurantTests.SaveGame(server, kFriendId, profile => profile["u_score"]["rest_name"] = "Rosa");
				server.Answer(new JsonObject
				{
					["message_type"] = 143,
					["game_id"] = kFriendId,
					["message_data"] = new JsonObject { ["m_id"] = "", ["obj_id"] = 1, ["slot_id"] = 0, ["recp_id"] = 0, ["req_state"] = 1, ["req_type"] = 2 }
				});
			}))
			{
				VisitRosa(run, run.Tap(5649, 120));
				screen = run.WaitFor(" #95456 @");
				Assert.Contains("Text \"+5\"", RestaurantTests.TapObject(run, screen, 1));
				JsonNode request = Assert.Single(HelpRequestsOf(run, kFriendId));
				Assert.Equal(3, (int)request["req_state"]);
				Assert.Equal(RestaurantTests.kDeviceId, (string)request["helper_id"]["u"]);
			}
		}

		/// <summary>
		/// Likers and visitors: Rosa has liked the chef's restaurant and visited it (her game's
		/// messages to the server stand-in); a tap on the like trophy (terrain 10102, on the map)
		/// opens the like dialog: one like, Rosa's row (her restaurant, level 7, two stars); its
		/// stats tab (#12002) lists the visits: one today, this week and overall.
		/// </summary>
		[Fact]
		public void TheLikeTrophyListsTheLikersAndTheVisitors()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SocialChef, server =>
			{
				RosaOnTheServer(server);
				server.Answer(new JsonObject { ["message_type"] = 151, ["game_id"] = kFriendId, ["message_data"] = new JsonObject { ["game_id"] = RestaurantTests.kDeviceId } });
				server.Answer(new JsonObject { ["message_type"] = 115, ["game_id"] = kFriendId, ["message_data"] = new JsonObject { ["friend_id"] = RestaurantTests.kDeviceId } });
			}))
			{
				// The trophy is the map's fourth object (#1004), after the chef statue, the supermarket and the offer wall.
				(float x, float y) = PlayerRun.PointOf(screen.Substring(screen.IndexOf(" Objects @")), 1004);
				run.Tap(x, y, 60);
				screen = run.WaitFor(" #11913 @");
				Assert.Equal("1", PlayerRun.TextOf(screen, 11990));
				Assert.Equal("Rosa", PlayerRun.TextOf(screen, 11913));
				Assert.Equal("7", PlayerRun.TextOf(screen, 11963));
				Assert.Equal("2", PlayerRun.TextOf(screen, 11961));
				screen = run.Tap(12002, 60);
				Assert.Equal(new[] { "1", "1", "1" }, Regex.Matches(screen, @"#13004 @[^\n]*Text ""(\d+)""").Select(m => m.Groups[1].Value));
			}
		}

		/// <summary>
		/// Game services, with nobody signed in: the settings' sign-in (#12510, in settings #2004)
		/// fails, and the settings still offer it ("LOGIN_TO_PS" in #6909), with no exception.
		/// </summary>
		[Fact]
		public void TheGameServicesSignInFailsForNobodyAndIsStillOffered()
		{
			using (PlayerRun run = RestaurantTests.StartRestaurant(out string screen, SocialChef))
			{
				screen = run.Tap(2004, 60);
				int before = run.Log.Length;
				screen = run.Tap(12510, 60);
				Assert.Contains("SCSettingsScene", screen);
				Assert.Equal("LOGIN_TO_PS", PlayerRun.TextOf(screen, 6909));
				Assert.DoesNotContain("Exception:", run.Log.Substring(before));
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
