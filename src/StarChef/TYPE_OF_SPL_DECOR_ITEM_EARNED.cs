namespace StarChef
{
	/// <summary>
	/// What a special decorative earns (the entity's ern_itm_typ); 0 earns nothing.
	/// </summary>
	public enum TYPE_OF_SPL_DECOR_ITEM_EARNED
	{
		CASH = 2,
		INGREDIENT = 3,
		XP = 1
	}
}
