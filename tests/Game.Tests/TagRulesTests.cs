/*
 * Checks by reflection that screen tag numbers line up. The in-app pack slots run from the first
 * slot for PACK_COUNT tags, end below the buy button, and share no number with another tag of the
 * in-app enum or of the matching SCTags fields. Each sparkle series is consecutive, step for step
 * with its SCTags constants.
 */
using System;
using System.Linq;
using System.Reflection;
using StarChef;
using Xunit;

namespace Game.Tests
{
	public class TagRulesTests
	{
		// The number of the enum member inName, which no other member of its screen's enum holds.
		static int Only(Type inEnum, string inName)
		{
			// Enum.Parse throws on a name the enum lacks, so a renamed member fails the test here.
			int value = (int)Enum.Parse(inEnum, inName);
			// A second member aliasing the same number fails this, so the value is unambiguous.
			Assert.Single(Enum.GetValues(inEnum).Cast<object>(), inMember => Convert.ToInt32(inMember) == value);
			return value;
		}

		[Fact]
		public void InAppPackSlotsRunFromTheFirstSlotBelowTheBuyButtonAndHoldNoOtherTagOfTheScreen()
		{
			int first = SCTags.IN_APP_PACK_ONE;
			// end is exclusive: with first 100 and PACK_COUNT 6, the slots are 100 to 105 and end
			// is 106.
			int end = first + SCBasicInAppConfigs.PACK_COUNT;
			Assert.Equal(Only(typeof(SCInAppSceneTags), "eSCInAppSceneFirstSlot"), first);
			Assert.Equal((int)SCInAppSceneTags.eSCInAppSceneMaxSlots, SCBasicInAppConfigs.PACK_COUNT);
			Assert.Equal(SCTags.IN_APP_PCKG_BTN_CLICK, Only(typeof(SCInAppSceneTags), "eSCInAppScenePackBuyBtn"));
			Assert.True(end <= SCTags.IN_APP_PCKG_BTN_CLICK);

			foreach (SCInAppSceneTags tag in Enum.GetValues(typeof(SCInAppSceneTags)))
			{
				// The strict > skips the first slot's own value, which Only has already shown no
				// other member holds.
				Assert.False(tag != SCInAppSceneTags.eSCInAppSceneFirstSlot && (int)tag > first && (int)tag < end, tag.ToString());
			}
			foreach (FieldInfo field in typeof(SCTags).GetFields().Where(inField => inField.Name.StartsWith("IN_APP_") || inField.Name.StartsWith("COMBO_OFFER_") || inField.Name == "PLACEHOLDER"))
			{
				int tag = (int)field.GetValue(null);
				Assert.False(field.Name != "IN_APP_PACK_ONE" && tag >= first && tag < end, field.Name);
			}
		}

		[Fact]
		public void SparkleSeriesTheScreensStepThroughAreConsecutive()
		{
			for (int i = 0; i < SCDefaults.SC_SPARKLE_ANIM_COUNT; i++)
			{
				Assert.Equal(Only(typeof(UserInterfaceSceneTags), "eSplEventGoalSparkleAnim" + (i + 1)), SCTags.MESSAGE_ICON_SPARKLE + i);
				Assert.Equal(Only(typeof(UserInterfaceSceneTags), "eDailyCalendarSparkleAnim" + (i + 1)), SCTags.DE_CAL_BTTN_SPRKLE1 + i);
				Assert.Equal(Only(typeof(UserInterfaceSceneTags), "eDailyCalCmngSoonSparleAnim" + (i + 1)), SCTags.DE_CAL_BTTN_CMNG_SOON_SPRKLE1 + i);
				Assert.Equal(Only(typeof(UserInterfaceSceneTags), "eSCStarterPackControlSparkleAnim" + (i + 1)), SCTags.OFFER_PACK_SPARKLE01 + i);
			}
			// Seven is fixed here, apart from SC_SPARKLE_ANIM_COUNT; the check after the loop ties
			// it to the last named constant.
			for (int i = 0; i < 7; i++)
			{
				Assert.Equal(Only(typeof(SCInAppSceneTags), "eSCInAppSceneComboOfferPackPanelSparkleAnim" + (i + 1)), SCTags.COMBO_OFFER_PCKG_SPARKLE_FX_1 + i);
			}
			Assert.Equal(SCTags.COMBO_OFFER_PCKG_SPARKLE_FX_1 + 6, SCTags.COMBO_OFFER_PCKG_SPARKLE_FX_7);
		}
	}
}
