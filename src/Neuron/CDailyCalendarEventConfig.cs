namespace Neuron
{
	/// <summary>
	/// Values of the daily calendar event's config: how many blocks a calendar has to collect (a
	/// day calendar two, a week calendar four) and the state of a block's reward.
	/// </summary>
	public class CDailyCalendarEventConfig
	{
		public enum DAILY_CALENDAR_DATABLOCK_TO_COLLECT
		{
			DAY = 2,
			WEEK = 4
		}

		public enum DAILY_CALENDAR_REWARD_STATE
		{
			INDECATED_OR_MYSTERY_REWARD_COLLECTED = 2
		}
	}
}
