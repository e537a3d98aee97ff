using System.Text.Json.Nodes;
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
