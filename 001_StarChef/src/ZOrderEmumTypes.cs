namespace StarChef
{
	public enum ZOrderEmumTypes
	{
		COLLECTION_ANIM_ORDER = 120
	}
}
