/*
 * Unit tests that call the game's core helpers and managers directly, without running the game.
 * They cover JSON and gzip round trips, time and currency formatting, entity and config lookups,
 * text styling, the state machine's task queue, terrain plots and a profile's save and load. The
 * constructor gives each test a new data directory and drops the user-details singleton, so
 * profile state does not carry from one test into the next. Config-driven tests read shipped
 * bundles through Bundle, and level-dependent ones set the level through LoadLevel before they
 * query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Neuron;
using StarChef;
using UnityEngine;
using UnityEngine.LowLevel;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one after another, never in parallel; these tests
	/// share process-wide singletons, so running them concurrently would mix their state.
	/// </summary>
	[Collection("Game")]
	public class CoreRulesTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so this setup runs before each one.
		/// </summary>
		public CoreRulesTests()
		{
			// A new GUID in the directory name keeps files a test writes, such as the digest file
			// below, away from every other test's files.
			PlayerLoop.Reset(Path.Combine(Path.GetTempPath(), "CoreRulesTests-" + Guid.NewGuid().ToString("N")));
			// The next access to Instance then builds a new manager; the profile test relies on
			// this to get a distinct object after its save.
			SCUserDetailsManager.Instance.DeleteInstance();
		}

		/// <summary>A shipped bundle as SCGameConfigManager.LoadGameConfigFromFile hands it to its manager.</summary>
		static object Bundle(string inName)
		{
			// The result is a Dictionary or a List, depending on the bundle's top level, so each
			// caller casts it to the shape it expects.
			return SCUtilities.Deserialize(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "assets/config", inName + ".json")));
		}

		/// <summary>The player's level, set as a loaded profile sets it (SetCurrentLevelNumber needs the UI scene).</summary>
		static void LoadLevel(uint inLevel)
		{
			// Only u_score.level is given, so this sets the level and nothing else the loader
			// reads.
			SCUserDetailsManager.Instance.LoadSavedScoreInfo(new Dictionary<string, object> {
				{ "u_score", new Dictionary<string, object> { { "level", inLevel } } } });
		}

		/// <summary>
		/// A task that finishes after a given number of Execute calls, so a test can predict in
		/// which update it leaves the queue.
		/// </summary>
		class StepTask : SCTask
		{
			int mStepsLeft;
			public StepTask(int inSteps) { mStepsLeft = inSteps; }
			public override void Activate() { SetStatus(SCTaskStatus.eTaskActive); }
			public override SCTaskStatus Execute(float inDelta)
			{
				// The decrement comes before the comparison: StepTask(1) completes on its first
				// Execute, while StepTask(2) reports active once (2 to 1) and completes on the
				// second (1 to 0).
				SetStatus(--mStepsLeft > 0 ? SCTaskStatus.eTaskActive : SCTaskStatus.eTaskCompleted);
				return GetStatus();
			}
		}

		/// <summary>
		/// Records each SaveState and RestoreState call in order, so a test can check that pause
		/// and restore each make exactly one call.
		/// </summary>
		class LoggingState : SCState
		{
			public string mLog = string.Empty;
			public override void SaveState() { mLog += "save "; }
			public override void RestoreState() { mLog += "restore "; }
		}

		[Fact]
		public void JsonRoundTripGivesTheTypesCallersCastToAndNonJsonGivesNull()
		{
			// The values cover an unsigned int, a double, a bool, a string with escaped quotes, a
			// null, an enum and a list of ints, so each kind's type after the round trip is
			// checked.
			Dictionary<string, object> source = new Dictionary<string, object> {
				{ "level", 7u }, { "price", 4.5 }, { "ok", true }, { "name", "chef \"A\"" }, { "none", null },
				{ "type", SCGameEntityTypes.eSCGameEntityTypeRecipe }, { "ids", new List<int> { 1, 2 } } };
			Dictionary<string, object> back = (Dictionary<string, object>)SCUtilities.Deserialize(SCUtilities.Serialize(source));
			// Every whole number comes back as long, whatever its source type, so callers must
			// cast to long rather than to uint or int.
			Assert.Equal(7L, back["level"]);
			Assert.Equal(4.5, back["price"]);
			Assert.Equal(true, back["ok"]);
			Assert.Equal("chef \"A\"", back["name"]);
			Assert.Null(back["none"]);
			// The enum is written as its number and read back as that number, a long.
			Assert.Equal(7L, back["type"]);
			Assert.Equal(new List<object> { 1L, 2L }, (List<object>)back["ids"]);

			// Truncated JSON, plain text and an empty string all give null rather than an
			// exception.
			Assert.Null(SCUtilities.Deserialize("{\"a\":"));
			Assert.Null(SCUtilities.Deserialize("not json"));
			Assert.Null(SCUtilities.Deserialize(string.Empty));
		}

		[Fact]
		public void GzipForServerInflatesBackBadDataFailsAndFileDigestIsLowerHex()
		{
			// The accented character makes both directions go through UTF-8 with a multi-byte
			// character.
			string text = "{\"levels\":[1,2],\"name\":\"crème\"}";
			// Compression levels 0, 3, 6 and 9 must all inflate back to the same text.
			foreach (int level in new[] { 0, 3, 6, 9 })
			{
				string base64;
				Assert.True(SCUtilities.GzipCompress_For_Server(text, out base64, level));
				string inflated;
				// The compressed result comes out as base64, so it is decoded to bytes before
				// inflating.
				Assert.True(SCUtilities.GzipInflate(SCUtilities.Base64DecodeToByte(base64), out inflated));
				Assert.Equal(text, inflated);
			}
			string bad;
			// Data that is not gzip makes the call return false, with the out string set to empty.
			Assert.False(SCUtilities.GzipInflate(Encoding.UTF8.GetBytes("not gzip"), out bad, false));
			Assert.Equal(string.Empty, bad);

			// The digest call takes the same path relative to the documents directory, so the file
			// is written at the full path that path resolves to.
			string path = CPathUtilities.GetFullPathForPathFromDocumentDirectory("assets/config/digest.gz");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, "abc");
			// The expected value is the MD5 of the three bytes "abc", written as 32 lowercase hex
			// digits.
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", SCUtilities.GetMD5DigestForFileAtPath("assets/config/digest.gz"));
			// A missing file gives an empty string rather than an exception.
			Assert.Equal(string.Empty, SCUtilities.GetMD5DigestForFileAtPath("assets/config/missing.gz"));
		}

		[Fact]
		public void DayDifferenceIsSignedAndTimeStringsShowTheirUnits()
		{
			// 19000 whole days, so midnight sits exactly on a day boundary.
			double midnight = 19000.0 * SCUtilities.SC_SECONDS_PER_DAY;
			// From 100 s after midnight to 2 days and 5 s after it, only 172705 s pass (under two
			// days), yet the result is 2. Calendar boundaries are counted, not elapsed time.
			Assert.Equal(2, SCUtilities.GetDayDifference(midnight + 100, midnight + 2 * 86400 + 5));
			// The same two times in the other order give -2.
			Assert.Equal(-2, SCUtilities.GetDayDifference(midnight + 2 * 86400 + 5, midnight + 100));
			Assert.True(SCUtilities.IsSameDay(midnight, midnight + 86399));
			// Moving from 86399 s to 86400 s crosses midnight, so the two times are on different
			// days.
			Assert.False(SCUtilities.IsSameDay(midnight + 86399, midnight + 86400));

			// Only the two largest units are shown: 2 days, 5 hours and 7 seconds read as "2d 5h".
			Assert.Equal("2d 5h", SCUtilities.GetShortStringForTime(2 * 86400 + 5 * 3600 + 7));
			Assert.Equal("5h 3m", SCUtilities.GetShortStringForTime(5 * 3600 + 3 * 60 + 9));
			Assert.Equal("3m 20s", SCUtilities.GetShortStringForTime(200));
			// With false, the seconds of 200 s are dropped, leaving "3m".
			Assert.Equal("3m", SCUtilities.GetShortStringForTime(200, false));
			// A fractional 19.2 s rounds up to 20 s.
			Assert.Equal("20s", SCUtilities.GetShortStringForTime(19.2));
			Assert.Equal("01:02:05", SCUtilities.GetTimeStringWithHHMMSSFormat(3725, true));
			// With false, hours are always shown, even when zero.
			Assert.Equal("00:02:05", SCUtilities.GetTimeStringWithHHMMSSFormat(125, false));
			// With true, a zero hours field is left out; with a nonzero hour, as in 3725 s, it is
			// still shown.
			Assert.Equal("02:05", SCUtilities.GetTimeStringWithHHMMSSFormat(125, true));
		}

		[Fact]
		public void StorePricesSplitIntoTheirNumberAndCurrency()
		{
			// The currency symbol comes before the number.
			Assert.Equal(4.99, SCUtilities.GetDoubleValueFromCurrency("$4.99"), 6);
			Assert.Equal("$", SCUtilities.GetCurrencyStringFromCurrency("$4.99"));
			// A comma followed by two digits is read as the decimal mark, and the symbol after the
			// number is still found.
			Assert.Equal(4.99, SCUtilities.GetDoubleValueFromCurrency("4,99 €"), 6);
			Assert.Equal("€", SCUtilities.GetCurrencyStringFromCurrency("4,99 €"));
			// The prefix can be several characters with its own dot, and a comma followed by three
			// digits is a thousands separator.
			Assert.Equal(1200.0, SCUtilities.GetDoubleValueFromCurrency("Rs. 1,200.00"), 6);
			Assert.Equal("Rs.", SCUtilities.GetCurrencyStringFromCurrency("Rs. 1,200.00"));
			// With both separators present, the last one is the decimal mark: "1.200,50" gives
			// 1200.5.
			Assert.Equal(1200.5, SCUtilities.GetDoubleValueFromCurrency("1.200,50 €"), 6);
			Assert.Equal(1200.0, SCUtilities.GetDoubleValueFromCurrency("¥1,200"), 6);
			// A price with no digits at all gives 0.
			Assert.Equal(0.0, SCUtilities.GetDoubleValueFromCurrency("Free"));
		}

		[Fact]
		public void EntityTypeComesFromTheIdAndLookupsCheckTypeAndFallBackToSubTypeZero()
		{
			SCGameEntityManager entities = SCGameEntityManager.Instance;
			// There are two decorative groups: sub type 0 holds only an image path, and sub type 1
			// holds a second path and three items, one of them without an id.
			entities.InitFromJSON((List<object>)SCUtilities.Deserialize(
				"[{\"type\":3,\"sub_type\":0,\"image_path\":\"assets/images/decorative\"}," +
				"{\"type\":3,\"sub_type\":1,\"image_path\":\"assets/images/decorative/tables\",\"items\":" +
				"[{\"id\":3001,\"sub_type\":1},{\"name\":\"NO_ID\",\"sub_type\":1},{\"id\":6003,\"sub_type\":1}]}]"));

			Assert.IsType<SCUtilityItem>(entities.GetGameEntity(3001));
			// Item 6003 sits in a decorative group but is built as a character of actor type, so
			// the entity type comes from the id, not from the group.
			Assert.IsType<SCCharacterEntity>(entities.GetGameEntity(6003));
			Assert.Equal(SCGameEntityTypes.eSCGameEntityTypeActor, entities.GetGameEntity(6003).GetEntityType());
			// A lookup that names a type returns null when the entity's type differs.
			Assert.Null(entities.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeDecorative, 6003));
			Assert.NotNull(entities.GetGameEntity(SCGameEntityTypes.eSCGameEntityTypeActor, 6003));
			// Only 3001 counts as decorative sub type 1; the item without an id is dropped, and
			// 6003 is an actor.
			Assert.Single(entities.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1));

			Assert.Equal("assets/images/decorative/tables", entities.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1));
			// Sub type 7 has no group, so the path of sub type 0 is used.
			Assert.Equal("assets/images/decorative", entities.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, 7));
			// Storage has no group of any sub type, so the path is empty.
			Assert.Equal(string.Empty, entities.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeStorage, 1));
		}

		[Fact]
		public void ConfigManagersAnswerTheTierReachedAndMissingKeysReadEmpty()
		{
			SCGameVariablesConfigManager variables = SCGameVariablesConfigManager.Instance();
			variables.InitFromJSON((Dictionary<string, object>)Bundle("config_variables"));
			Assert.Equal(5, variables.GetChefHatsLevel());
			// The gift limit moves up a tier at 10 friends: 9 friends give 5, 10 give 8.
			Assert.Equal(5, variables.GetChefCircleSendGiftLimitForFriendCount(9));
			Assert.Equal(8, variables.GetChefCircleSendGiftLimitForFriendCount(10));
			Assert.True(variables.CanIncSendGftCntWithFrdCnt(24));
			Assert.False(variables.CanIncSendGftCntWithFrdCnt(25));
			Assert.Equal(0, variables.GetFBChefStoreSlots(2));

			SCTimeLinearType general = SCTimeLinearType.eSCPurposeGeneral;
			// Each duration pairs with the cash in cash[] at the same index; a second past a
			// boundary (300 to 301, 3600 to 3601) moves to the next step.
			uint[] seconds = { 0, 300, 301, 3600, 3601, 86400, 7 * 86400, 7 * 86400 + 1 };
			uint[] cash = { 0, 1, 2, 4, 8, 40, 200, 400 };
			for (int i = 0; i < seconds.Length; i++)
			{
				Assert.Equal(cash[i], variables.GetEquivalentCashForTime(seconds[i], general));
			}

			SCDailyLoginConfigManager.Instance.InitFromJSON((Dictionary<string, object>)Bundle("daily_login_info"));
			LoadLevel(9);
			Assert.Equal(50, SCDailyLoginConfigManager.Instance.GetDailyLoginCoinsBaseCountForCurrentLevel());
			// The daily login coins step up between levels 9 and 10, from 50 to 100.
			LoadLevel(10);
			Assert.Equal(100, SCDailyLoginConfigManager.Instance.GetDailyLoginCoinsBaseCountForCurrentLevel());

			// Re-initialising with an empty dictionary replaces the loaded values. Missing keys
			// then read as 0, false or empty, and even 600 s costs no cash.
			variables.InitFromJSON(new Dictionary<string, object>());
			Assert.Equal(0, variables.GetChefHatsLevel());
			Assert.False(variables.IsSpeedUpFree());
			Assert.Equal(string.Empty, variables.GetEventIAPCurrencyCode());
			Assert.Equal(0u, variables.GetEquivalentCashForTime(600, general));
		}

		[Fact]
		public void TextStyleSetsWhatItGivesKeepsTheRestAndAnUnknownKeyChangesNothing()
		{
			SCTextConfigManager.Instance().InitFromJSON((List<object>)Bundle("text_data_ipad"));
			CTextImageElement text = new GameObject().AddComponent<CTextImageElement>();
			// Three lines are set first, so the check below shows whether tc_const overwrites the
			// line count.
			text.SetNumberOfLines(3);

			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "tc_const");
			// An unknown style name is applied after tc_const and must leave every value tc_const
			// set as it was.
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "no_such_style");
			Assert.Equal("Futura", text.GetFontName());
			Assert.Equal(22u, text.GetFontSize());
			// The colour's four components are compared through CGeometry's rect equality.
			Assert.True(CGeometry.CRectEqualToRect(CGeometry.CRectMake(96, 64, 32, 255), text.GetFgColor()));
			Assert.Equal(TextAlignment.Left, text.GetTextAlignment());
			// Still 3, because tc_const does not set the number of lines.
			Assert.Equal(3, text.GetNumberOfLines());
			Assert.False(text.ShouldDisplay3DText());

			// A second style overrides only what it gives: alignment, a single line and 3D text.
			SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "iap_claim_dlg_hdr");
			Assert.Equal(TextAlignment.Center, text.GetTextAlignment());
			Assert.Equal(1, text.GetNumberOfLines());
			Assert.True(text.ShouldDisplay3DText());
		}

		[Fact]
		public void StateMachinePauseStopsTasksRestoreResumesAndFinishedTasksLeaveTheQueue()
		{
			SCStateMachine machine = new SCStateMachine();
			LoggingState state = new LoggingState();
			state.QueueTask(new StepTask(1));
			StepTask second = new StepTask(2);
			state.QueueTask(second);
			machine.SetCurrentState(state);

			machine.Update(0.1f);
			// After one update, only the one-step task has finished and left the queue.
			Assert.Equal(1, state.GetTaskCount());

			machine.PauseCurrentState();
			// Pausing calls SaveState and leaves the machine with no current state.
			Assert.Null(machine.GetCurrentState());
			// With no current state, an update does not touch the queued task, which stays
			// inactive.
			machine.Update(0.1f);
			Assert.True(second.IsInactive());

			machine.RestorePreviousState();
			Assert.Same(state, machine.GetCurrentState());
			// The log shows SaveState from the pause and then RestoreState from the restore, one
			// call each.
			Assert.Equal("save restore ", state.mLog);
			machine.Update(0.1f);
			// The first update after the restore starts the second task.
			Assert.True(second.IsActive());
			machine.Update(0.1f);
			// Its second step completes it, and the queue is empty.
			Assert.Equal(0, state.GetTaskCount());
		}

		[Fact]
		public void TerrainPositionFindsItsPlotAndUnlocksFollowLevelAndStars()
		{
			SCTerrainPlotConfigManager plots = SCTerrainPlotConfigManager.Instance();
			plots.InitFromJSON((List<object>)Bundle("terrain_plots"));
			Assert.Equal(21, plots.GetTerrainPlotIdForTerrainPosition(CGeometry.CPointMake(124, 132)));
			Assert.Equal(22, plots.GetTerrainPlotIdForTerrainPosition(CGeometry.CPointMake(120, 136)));
			// A point outside every plot gives -1.
			Assert.Equal(-1, plots.GetTerrainPlotIdForTerrainPosition(CGeometry.CPointMake(124, 144)));
			Assert.Equal(-1, plots.GetTerrainPlotIdForTerrainPosition(CGeometry.CPointMake(5, 5)));
			Assert.Equal(20, plots.GetActualConstructionTimeForPlot(21));

			// The arguments are level and stars. Level 1 with no stars unlocks plot 21, level 10
			// with 2 stars unlocks 22, and level 4 with 2 stars unlocks nothing.
			Assert.Equal(new List<int> { 21 }, plots.GetTerrainPlotToUnlockForCurrentState(1, 0));
			Assert.Equal(new List<int> { 22 }, plots.GetTerrainPlotToUnlockForCurrentState(10, 2));
			Assert.Empty(plots.GetTerrainPlotToUnlockForCurrentState(4, 2));
			// The "till now" form is cumulative, so level 10 with 2 stars lists both plots.
			Assert.Equal(new List<int> { 21, 22 }, plots.GetTerrainPlotToUnlockTillNow(10, 2));
		}

		[Fact]
		public void ProfileSurvivesSaveAndLoadWithChefHatsNeverBelowZeroAndGoodiesRaises()
		{
			LoadLevel(7);
			SCUserDetailsManager user = SCUserDetailsManager.Instance;
			user.SetCoinsCount(1234);
			user.SetCashCount(56);
			user.SetMaxLimitOfGoodies(30);
			// Group 1 ends with 4 - 1 = 3 hats.
			user.AddChefHats(1, 4);
			user.SpendChefHats(1, 1);
			user.AddChefHats(2, 5);
			// Group 2 has 5 hats, and spending 8 leaves 0, not -3.
			user.SpendChefHats(2, 8);
			SCCollectiblesConfigManager collectibles = SCCollectiblesConfigManager.Instance();
			collectibles.UpdateCollectibleTime(SCCollectibleTasks.eSCCollectibleDailyLogin, 5000.0);

			Dictionary<string, object> profile = new Dictionary<string, object>();
			user.SaveScoreInfoToJSONWriter(profile, false, 1000.0);
			// The time is changed after the save, so reading 5000 later shows that the load wrote
			// back the saved value into the same collectibles singleton.
			collectibles.UpdateCollectibleTime(SCCollectibleTasks.eSCCollectibleDailyLogin, 1.0);
			// The profile is taken through text, so the load sees the types a JSON round trip
			// produces, such as long for numbers.
			string saved = SCUtilities.Serialize(new Dictionary<string, object> { { "profile_data", profile } });
			// Dropped so that Instance builds a fresh manager, which then holds only what the load
			// puts in.
			user.DeleteInstance();
			SCUserDetailsManager loaded = SCUserDetailsManager.Instance;
			loaded.LoadSavedScoreInfo(((Dictionary<string, object>)SCUtilities.Deserialize(saved))["profile_data"] as Dictionary<string, object>);

			Assert.NotSame(user, loaded);
			Assert.Equal(1234, loaded.GetCoinsCount());
			Assert.Equal(56, loaded.GetCashCount());
			Assert.Equal(7u, loaded.GetCurrentUserLevelNumber());
			Assert.Equal(3, loaded.GetChefHats(1));
			Assert.Equal(0, loaded.GetChefHats(2));
			Assert.Equal(5000.0, collectibles.GetCollectibibleTime(SCCollectibleTasks.eSCCollectibleDailyLogin));

			// The goodies cap with the extra limits turned on is read from config_variables, so
			// that bundle is loaded before the check.
			SCGameVariablesConfigManager.Instance().InitFromJSON((Dictionary<string, object>)Bundle("config_variables"));
			loaded.SetUseGardenRestGoodiesMaxLimit(true);
			loaded.SetUseCaterUnlkGodyMaxLimit(true);
			Assert.Equal(30, loaded.GetMaxLimitOfGoodies(false));
			// With true, the cap is 40 instead of the 30 that was set.
			Assert.Equal(40, loaded.GetMaxLimitOfGoodies(true));
		}
	}
}
