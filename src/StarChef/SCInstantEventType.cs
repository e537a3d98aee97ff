namespace StarChef
{
	/// <summary>
	/// Kinds of instant option reported by SCEventManager.SendInstantOptionUsedEvent; they follow its 6 listed kinds.
	/// </summary>
	public enum SCInstantEventType
	{
		eSCInstantEventTypeGenericInstantWineCounterIngredient = 7,
		eSCInstantEventTypeGenericInstantWineCounterRecipe = 8,
	}
}
