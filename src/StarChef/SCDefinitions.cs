namespace StarChef
{
	/// <summary>
	/// Text style key and sorting layer of UI scenes.
	/// </summary>
	public class SCDefinitions
	{
		public const string SC_OFFERPACK_TIME_TEXT_TAG = "offer_pack_time";
		public const string SC_SCENES_TAG = "Scenes";
	}
}
