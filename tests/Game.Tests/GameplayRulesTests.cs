/*
 * Exercises the game's rule managers directly, with no frames or screens: tutorial save
 * confirmation, the daily calendar, daily challenge goals, config lookups by player level, the
 * community event, the pool party and festive windows. The managers are singletons and the clock
 * is set through SCGameTimeManager. Each test therefore loads its own config first, then sets the
 * clock, then sets up or resets its manager. Saved profiles go through SaveAndReload, a real round
 * trip through text, before any loader reads them.
 */
using System;
using System.Collections.Generic;
using StarChef;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Runs in the "Game" collection, whose definition turns off parallel runs, because these tests
	/// share singletons and the game clock.
	/// </summary>
	[Collection("Game")]
	public class GameplayRulesTests
	{
		const double kDay = 86400;
		/// <summary>
		/// The start of the calendar and challenge windows in the configs below; 1796169600 there
		/// is kStart + kDay, and 1796256000 is two days on.
		/// </summary>
		const double kStart = 1796083200;

		static Dictionary<string, object> Json(string inText)
		{
			// The cast throws if the text is not a JSON object, so list texts are deserialized
			// directly instead.
			return (Dictionary<string, object>)SCUtilities.Deserialize(inText);
		}

		// The game's clock, set as the server's time reply sets it.
		static void SetClock(double inTime)
		{
			SCGameTimeManager.Instance().InitFromJSON(new Dictionary<string, object> { { "server_time", inTime } });
		}

		// A profile written and read back as SCUserStateManager does (through its JSON text).
		static Dictionary<string, object> SaveAndReload(Action<Dictionary<string, object>> inSave)
		{
			Dictionary<string, object> aProfile = new Dictionary<string, object>();
			inSave(aProfile);
			// Wrapping the profile under profile_data and taking it back out hands loaders only
			// deserialized values, not the objects the writer put in.
			string aText = SCUtilities.Serialize(new Dictionary<string, object> { { "profile_data", aProfile } });
			return (Dictionary<string, object>)Json(aText)["profile_data"];
		}

		static SCTutorialManager ResetTutorials()
		{
			SCTutorialManager aManager = SCTutorialManager.Instance();
			// A two-step chain, 9001 and then 9002. The next lines empty the completed list and
			// leave no tutorial active, so every test starts from the same state.
			aManager.InitFromJSON((List<object>)SCUtilities.Deserialize("""[{"id": 9001, "next": 9002}, {"id": 9002, "next": 0}]"""));
			aManager.LoadTutorialsInfoFromJSONObject(Json("""{"tutorial": {"completed": []}}"""));
			aManager.SetIsTutorialActive(false);
			return aManager;
		}

		// Starting a step that may run needs the restaurant scene (its handler finds the scene's
		// objects); these cases stop before it.
		[Fact]
		public void TutorialStepsDoneOrMissingNeverStartAndTheDoneListIsSavedUntilConfirmed()
		{
			SCTutorialManager aManager = ResetTutorials();
			aManager.AddToCompletedTutorialsList(9001);
			aManager.AddToCompletedTutorialsList(9002);
			// 9001 is already done and 9005 is not in the chain, so neither call starts a step,
			// and no tutorial is active afterward.
			aManager.ShowTutorialStep(9001);
			aManager.ShowTutorialStep(9005);
			Assert.False(aManager.GetIsTutorialActive());
			// Takes 9002 back off the done list; after the reload it is not reported as completed.
			aManager.RemoveTutorialWithId(9002);

			Dictionary<string, object> aProfile = SaveAndReload(aWriter => aManager.SaveTutorialInfoToJSONWriter(aWriter, true, 100));
			// Resetting empties the done list, so 9001 counts as completed below only because the
			// saved profile restored it.
			ResetTutorials();
			aManager.LoadTutorialsInfoFromJSONObject(aProfile);
			Assert.True(aManager.IsTutorialStepCompleted(9001));
			Assert.False(aManager.IsTutorialStepCompleted(9002));

			aManager.SaveTutorialInfoToJSONWriter(new Dictionary<string, object>(), true, 200);
			// Confirming 100 does not cover the save numbered 200, so the list stays pending and
			// the save at 300 writes it again.
			aManager.UpdatedToServer(100);
			Dictionary<string, object> aWriter = new Dictionary<string, object>();
			aManager.SaveTutorialInfoToJSONWriter(aWriter, true, 300);
			Assert.True(aWriter.ContainsKey("tutorial"));

			// Once 300, the latest save's number, is confirmed, the save at 400 leaves the
			// tutorial key out.
			aManager.UpdatedToServer(300);
			aWriter.Clear();
			aManager.SaveTutorialInfoToJSONWriter(aWriter, true, 400);
			Assert.False(aWriter.ContainsKey("tutorial"));
		}

		static SCDailyCalendarEventManager StartCalendar()
		{
			SCDailyCalendarEventConfigManager.Instance.InitFromJSON(Json("""
				{"events": [{"id": 5, "start_date": 1796083200, "days": 7, "chef_hat_add_factor": 25, "day_chef_hats": 5,
					"reward_days": [3, 7],
					"day_goals": [[{"type": 1, "id": 7001, "count": 4, "coins": 10, "xp": 2}],
						[{"type": 2, "id": 4003, "count": 10, "coins": 5, "xp": 1}]]}]}
				"""));
			// Dropping the instance makes Instance build a fresh manager that reads the config
			// loaded above.
			SCDailyCalendarEventManager.Instance.DeleteInstance();
			// Half a day past start_date, so setup lands on day 1 of the seven-day event.
			SetClock(kStart + 0.5 * kDay);
			SCDailyCalendarEventManager aManager = SCDailyCalendarEventManager.Instance;
			aManager.SetupDailyCalendarEvent();
			return aManager;
		}

		[Fact]
		public void DailyCalendarDaysAreMissedCompletedAndPaidInChefHats()
		{
			SCDailyCalendarEventManager aManager = StartCalendar();
			Assert.Equal(1, aManager.GetDailyCalendarDayNumber());
			Assert.Equal(7001, aManager.GetDailyCalendarGoalIdAtIndex(0));
			// Adding 9 against a count of 4 is capped at 4, which alone completes day 1's only
			// goal.
			aManager.AddToDailyCalendarGoalItemAddedCntAtIndex(0, 9);
			Assert.Equal(4, aManager.GetDailyCalendarGoalItemAddedCountAtIndex(0));
			Assert.True(aManager.CheckAllGoalsCompleted());
			// 30 is the goal's 10 coins times the 3 items passed in.
			Assert.Equal(30, aManager.CalculateCoinValueForEventWithIndexAndCount(0, 3));
			aManager.SetDayGoalComplete();
			Assert.True(aManager.IsKeyAvailableToCollect());

			// Day 2 passes untouched; on day 3 the server's easy percentage halves the counts.
			aManager.LoadEasyPercentageFromJson(Json("""{"chef_chlnge": {"easy_pct": 50}}"""));
			SetClock(kStart + 2.5 * kDay);
			// With the clock two days on, the check makes day 3 current; day 2, never completed,
			// is reported as missed.
			aManager.CheckForNewDay();
			Assert.Equal(3, aManager.GetDailyCalendarDayNumber());
			Assert.Equal((int)SCDailyCalendarEventManager.GoalStatus.AlreadyCompleted, aManager.GetDailyCalendarGoalStatusForDay(1));
			Assert.Equal((int)SCDailyCalendarEventManager.GoalStatus.MissedGoal, aManager.GetDailyCalendarGoalStatusForDay(2));
			Assert.Equal((int)SCDailyCalendarEventManager.GoalStatus.Unlocked, aManager.GetDailyCalendarGoalStatusForDay(3));
			Assert.Equal(4003, aManager.GetDailyCalendarGoalIdAtIndex(0));
			// Day 3's goal asks for 10 in the config, and easy_pct 50 halves that to 5.
			Assert.Equal(5, aManager.GetDailyCalendarGoalItemRequiredCountAtIndex(0));

			aManager.SetDayGoalComplete();
			// Day 3 is one of reward_days, so completing it marks the day for reward and unlocks
			// the first reward block.
			Assert.Equal((int)SCDailyCalendarEventManager.GoalStatus.AlreadyCompletedForReward, aManager.GetDailyCalendarGoalStatusForDay(3));
			Assert.Equal((int)SCDailyCalendarEventManager.RewardState.Unlocked, aManager.GetDailyCalendarDecorOrMystryRewardState(0));
			Assert.Equal(2, aManager.GetDailyCalendarBlockToCollectCount());
			// 10 matches days 1 and 3 completed, at day_chef_hats 5 each.
			Assert.Equal(10, aManager.GetChefHatEarnedCountFromDay(1));
			Assert.Equal(12, aManager.GetDailyCalendarDecorOrMystryRewardChefHatToSpend(0));
			Assert.Equal(0, aManager.GetDailyCalendarDecorOrMystryRewardChefHatToSpend(1));
		}

		[Fact]
		public void DailyCalendarStateSurvivesSaveAndLoad()
		{
			SCDailyCalendarEventManager aManager = StartCalendar();
			// 2 stays under the goal's count of 4, so the reload can be checked against an
			// uncapped value.
			aManager.AddToDailyCalendarGoalItemAddedCntAtIndex(0, 2);
			aManager.SetDayGoalComplete();
			aManager.AddToDailyCalendarBlockCollectedCount(1);
			aManager.UpdateDailyCalendarDecorOrMystryRewardState(1, (int)SCDailyCalendarEventManager.RewardState.Unlocked);
			// Saved with false and 1 as the writer's flag and number, then round-tripped through
			// text.
			Dictionary<string, object> aProfile = SaveAndReload(aWriter => aManager.SaveDailyCalendarEventDetailsToJSONWriter(aWriter, false, 1));

			// After this, only the profile and the config singleton, which stays loaded, carry
			// state into the new manager.
			aManager.DeleteInstance();
			SCDailyCalendarEventManager aLoaded = SCDailyCalendarEventManager.Instance;
			aLoaded.LoadSavedDailyCalendarEventDetails(aProfile);
			Assert.Equal(5, aLoaded.GetDailyCalendarEventId());
			Assert.Equal(1, aLoaded.GetDailyCalendarDayNumber());
			Assert.Equal(2, aLoaded.GetDailyCalendarGoalItemAddedCountAtIndex(0));
			Assert.Equal((int)SCDailyCalendarEventManager.GoalStatus.AlreadyCompleted, aLoaded.GetDailyCalendarGoalStatusForDay(1));
			// 5 is day_chef_hats, the reward counted for the completed day 1.
			Assert.Equal(5, aLoaded.GetDailyCalendarChefHatRewardCountForDay(1));
			Assert.Equal(1, aLoaded.GetDailyCalendarBlockCollectedCount());
			Assert.Equal((int)SCDailyCalendarEventManager.RewardState.Unlocked, aLoaded.GetDailyCalendarDecorOrMystryRewardState(1));
			// Reward 0 was never changed, so it reads back Locked while reward 1 keeps Unlocked.
			Assert.Equal((int)SCDailyCalendarEventManager.RewardState.Locked, aLoaded.GetDailyCalendarDecorOrMystryRewardState(0));
		}

		[Fact]
		public void GoalEventsPayPerItemAndCapTheirCounts()
		{
			SCDailyChallengeGoalConfigManager.Instance.InitFromJSON(Json("""
				{"events": [{"id": 1, "start_time": 1796083200, "duration": 86400,
					"goals": [{"type": 1, "id": 7001, "count": 10, "coins": 10, "xp": 2}, {"type": 2, "id": 4003, "count": 4, "coins": 5, "xp": 1}]},
					{"id": 2, "start_time": 1796169600, "duration": 86400, "goals": []}]}
				"""));
			SCDailyChallengeGoalManager aManager = SCDailyChallengeGoalManager.Instance;
			// Loads an empty added map and completed list before any event is picked.
			aManager.LoadSavedDailyChallengeGoalDetails(Json("""{"daily_challenge_goal": {"added": {}, "completed": []}}"""));
			SetClock(kStart + 100);
			// 100 s past kStart lies inside event 1's day-long window, not event 2's, which starts
			// a day later.
			aManager.UpdateEvent();
			Assert.Equal(1, aManager.GetDailyChallengeGoalId());

			aManager.AddToGoalItemAddedCntForEventIdAtIndex(1, 0, 15);
			// 15 added against a count of 10 is capped at 10.
			Assert.Equal(10, aManager.GetGoalItemAddedCntForEventIdAtIndex(1, 0));
			Assert.False(aManager.CheckAllGoalsCompletedForEventId(1));
			aManager.AddToGoalItemAddedCntForEventIdAtIndex(1, 1, 4);
			Assert.True(aManager.CheckAllGoalsCompletedForEventId(1));
			// 120 = 10 items × 10 coins + 4 items × 5 coins.
			Assert.Equal(120, aManager.CalculateCoinValue(1));
			// 24 = 10 items × 2 XP + 4 items × 1 XP.
			Assert.Equal(24, aManager.CalculateTotalXpValue(1));
			// 100 s into the 86400 s window leaves 86300 s, compared to zero decimal places.
			Assert.Equal(kDay - 100, aManager.GetEventRemainingTime(), 0);
		}

		[Fact]
		public void ConfigLookupsTakeTheEntryOfTheHighestLevelNotAboveThePlayers()
		{
			SCFortuneHutConfigManager.Instance.LoadFromJSON(Json("""{"rwds": [{"id": 3, "lvl": 20}, {"id": 1, "lvl": 1}, {"id": 2, "lvl": 10}]}"""));
			// The entries are loaded out of order; level 15 takes id 2, whose level 10 is the
			// highest not above 15.
			Assert.Equal(2, SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoForLevel(15).GetId());
			// An entry exactly at the player's level counts.
			Assert.Equal(3, SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoForLevel(20).GetId());
			// No entry is at level 0 or below, so the lookup returns null.
			Assert.Null(SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoForLevel(0));

			SCPoolPartyConfigManager.Instance.LoadFromJson(Json("""{"pty_infs": [{"id": 1, "lvl": 5}, {"id": 2, "lvl": 15}, {"id": 3, "lvl": 30}]}"""));
			Assert.Equal(2, SCPoolPartyConfigManager.Instance.GetPoolPartyInfoForLevel(20).GetId());
			// The lowest party level is 5, so level 4 gets null.
			Assert.Null(SCPoolPartyConfigManager.Instance.GetPoolPartyInfoForLevel(4));

			SCWineCounterFillInfoManager.Instance.LoadFromJson((List<object>)SCUtilities.Deserialize("""[{"lvl": 10, "coin_gain_inc": 150}, {"lvl": 1, "coin_gain_inc": 100}]"""));
			Assert.Equal(150f, SCWineCounterFillInfoManager.Instance.GetWineCouterFillInfo(12).mCoinGainIncRate);
			// Level 9 falls back to the level 1 entry's 100, although the list gave that entry
			// second.
			Assert.Equal(100f, SCWineCounterFillInfoManager.Instance.GetWineCouterFillInfo(9).mCoinGainIncRate);

			SCFestiveRewardConfigManager.Instance.InitFromJSON(Json("""{"video_ads": [{"lvl": 1, "cash": 1, "coins": 25, "goodies": 2}, {"lvl": 10, "cash": 2, "coins": 50, "goodies": 3}]}"""));
			Assert.Equal(25, SCFestiveRewardConfigManager.Instance.GetVideoAdInfoForLevel(9).mCoins);
			// Unlike the other lookups, level 0 here returns an object whose coins read 0, not
			// null.
			Assert.Equal(0, SCFestiveRewardConfigManager.Instance.GetVideoAdInfoForLevel(0).mCoins);

			SCCateringOrderConfigManager.Instance.InitFromJSON(Json("""{"events": [{"name": "PICNIC", "categories": {"main": 2, "beverage": 1}}]}"""));
			Assert.Equal(3, SCCateringOrderConfigManager.Instance.GetEventCategoryCountForEvent("PICNIC"));
			// Categories expand by their counts in order: indices 0 and 1 are main, index 2 is
			// beverage, three in all.
			Assert.Equal("main", SCCateringOrderConfigManager.Instance.GetEventCategoryNameAtIndex("PICNIC", 1));
			Assert.Equal("beverage", SCCateringOrderConfigManager.Instance.GetEventCategoryNameAtIndex("PICNIC", 2));
			// An event name missing from the config gives a count of 0.
			Assert.Equal(0, SCCateringOrderConfigManager.Instance.GetEventCategoryCountForEvent("BBQ"));
		}

		[Fact]
		public void CommunityEventDecidesWhoMayGiveOrClaimAndRanksTheLeaderboard()
		{
			SCCommunityEventConfigManager.Instance.LoadFromJson(Json("""
				{"events": [{"id": 4, "sink_cnt": 100, "levels": [
					{"lvl": 1, "elig_cnt": 10, "goals": [{"id": 1, "cnt": 5, "rwd_id": 12010, "rwd_cnt": 20}]},
					{"lvl": 20, "elig_cnt": 30, "goals": [{"id": 2, "cnt": 15, "rwd_id": 12010, "rwd_cnt": 20}]}]}]}
				"""));
			SCCommunityEventInfo aInfo = new SCCommunityEventInfo();
			aInfo.LoadFromServerJson(Json("""
				{"id": 4, "s": 1, "s_c": 120, "pi": {"gm_id": "me", "lvl": 25, "s_c": 20},
					"lpi": [{"gm_id": "a", "s_c": 40}, {"gm_id": "me", "s_c": 0}, {"gm_id": "b", "s_c": 25}]}
				"""));
			// With s 1 the player may contribute, but the reward cannot be claimed yet; s 3 below
			// reverses both.
			Assert.True(aInfo.CanContribute());
			Assert.False(aInfo.CanClaimReward());
			// The player's level 25 falls under the level 20 entry, whose elig_cnt of 30 is above
			// the player's s_c of 20.
			Assert.False(aInfo.IsPlayerEligibleForGlobalEvent());
			// That entry's personal goal, id 2, needs 15 and the player has 20, so its reward
			// stays unclaimed until it is marked collected.
			Assert.True(aInfo.HasPlayerUnclaimedPersonalGoalReward());
			aInfo.SetCollectedReward(2, true);
			Assert.False(aInfo.HasPlayerUnclaimedPersonalGoalReward());

			aInfo.GetPlayerInfo().SetSinkCount(30);
			// The update ranks the player by the new sink count of 30: a has 40 and b has 25, so
			// the player ranks 2 and b ends at index 2.
			aInfo.CheckAndUpdatePlayerInfo();
			Assert.Equal(2, aInfo.GetPlayerInfo().GetRank());
			Assert.Equal("b", aInfo.GetLeaderboardPlayerInfos()[2].GetGameID());
			// At 30 the player now reaches the elig_cnt of 30.
			Assert.True(aInfo.CanClaimSuccessfulReward());
			aInfo.SetClaimedSuccessfulReward(true);
			Assert.False(aInfo.CanClaimSuccessfulReward());

			// A reply carrying only status 3 ends contributing and opens the reward claim.
			aInfo.LoadFromServerJson(Json("""{"s": 3}"""));
			Assert.False(aInfo.CanContribute());
			Assert.True(aInfo.CanClaimReward());
			aInfo.SetRewarded(true);
			Assert.False(aInfo.CanClaimReward());
		}

		[Fact]
		public void PoolPartyGoesThroughItsStatesAndPaysByItsRating()
		{
			SCPoolPartyConfigManager.Instance.LoadFromJson(Json("""
				{"pty_infs": [{"id": 1, "lvl": 1}, {"id": 2, "lvl": 15, "dur": 3600, "fill_bonus_dur": 1800, "mnt_dur": 7200,
					"xp": 100, "bonus_xp": 20, "ch_id": 1, "ch_amt": 3, "rcps": [{"id": 7001, "type": 1, "need": 5}],
					"ratings": [{"id": 1, "rating": 1, "min_hpy": 0}, {"id": 2, "rating": 2, "min_hpy": 40}, {"id": 3, "rating": 3, "min_hpy": 80}]}]}
				"""));
			// A fresh user at level 20, so the lookup picks party 2 (level 15) over party 1.
			SCUserDetailsManager.Instance.DeleteInstance();
			SCUserDetailsManager.Instance.LoadSavedScoreInfo(Json("""{"u_score": {"level": 20}}"""));
			SCUserPoolPartyInfo aParty = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCPoolPartyManager aManager = SCPoolPartyManager.Instance;

			aManager.LoadParty();
			aManager.CheckAndGenerateParty();
			Assert.Equal((int)SCPoolPartyStates.Waiting, aParty.GetState());
			Assert.Equal(2, aParty.GetId());
			Assert.Equal(5, aParty.GetRecipeInfos()[0].GetNeedCount());

			// The recipes start filling at kStart, 600 s before StartParty runs at the clock set
			// next.
			aParty.SetRecipeFillStartTime(kStart);
			SetClock(kStart + 600);
			aManager.StartParty();
			aParty.AddGuestHappiness(45);
			// Happiness 45 meets rating 2's min_hpy of 40 and stays below rating 3's 80.
			aManager.Update(0);
			Assert.Equal((int)SCPoolPartyStates.Ongoing, aParty.GetState());

			// The player comes back long after the party ended; the early fill still earns its bonus.
			SetClock(kStart + 600 + 3600 + 5000);
			// The clock is now 5000 s past the hour-long party's end at kStart + 4200, and the
			// update moves the party to Reward.
			aManager.Update(0);
			Assert.Equal((int)SCPoolPartyStates.Reward, aParty.GetState());
			aManager.CalculateRewards();
			Assert.Equal(2, aParty.GetRatingId());
			Assert.Equal(100, aParty.GetRewardXP());
			// The fill began 600 s before the party, inside fill_bonus_dur's 1800 s, so bonus_xp
			// 20 is paid.
			Assert.Equal(20, aParty.GetRewardBonusXP());
			// 6 here, with ch_amt 3 and rating 2.
			Assert.Equal(6, aParty.GetRewardChefHatsAmount());
			aParty.SetRecipeFillStartTime(kStart - 2000);
			aManager.CalculateRewards();
			// A fill started 2600 s before the party falls outside the 1800 s, so the bonus drops
			// to 0.
			Assert.Equal(0, aParty.GetRewardBonusXP());

			aManager.RewardCollectionDidEnd(null);
			Assert.True(aParty.IsMaintenanceActive());
			// 7300 s after the collection is past mnt_dur's 7200 s, and the update marks the party
			// Dirty.
			SetClock(kStart + 600 + 3600 + 5000 + 7300);
			aManager.Update(0);
			Assert.Equal((int)SCPoolPartyStates.Dirty, aParty.GetState());
		}

		[Fact]
		public void FestiveWindowHoldsItsBothEndsForItsTypeOnly()
		{
			SCFestiveRewardConfigManager aConfig = SCFestiveRewardConfigManager.Instance;
			aConfig.InitFromJSON(Json("""{"festive": [{"type": 4, "start": 1796083200, "end": 1796169600}]}"""));
			// Ten seconds into the type 4 window, which the national type matches and the Google
			// Play reward type does not.
			SetClock(kStart + 10);
			Assert.True(aConfig.IsFestiveTimeForType((int)SCFestiveRewardType.eSCFestiveRewardTypeNational));
			Assert.False(aConfig.IsFestiveTimeForType((int)SCFestiveRewardType.eSCFestiveRewardTypeGooglePlayReward));
			// Ten seconds past the window's end, the national type's window no longer holds.
			SetClock(kStart + kDay + 10);
			Assert.False(aConfig.IsFestiveTimeForType((int)SCFestiveRewardType.eSCFestiveRewardTypeNational));

			// Reloading the reward infos replaces the window with the next day's, and the
			// unchanged clock falls inside it.
			aConfig.LoadRewardInfos(Json("""{"festive": [{"type": 4, "start": 1796169600, "end": 1796256000}]}"""));
			Assert.True(aConfig.IsFestiveTimeForType((int)SCFestiveRewardType.eSCFestiveRewardTypeNational));
			// After a reload with only an empty special list, festive rewards can still be
			// provided.
			aConfig.LoadRewardInfos(Json("""{"special": []}"""));
			Assert.True(aConfig.CanProvideFestiveReward());
		}
	}
}
