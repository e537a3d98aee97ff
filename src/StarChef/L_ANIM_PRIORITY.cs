namespace StarChef
{
	/// <summary>
	/// Priority of an animation loaded for an element; idle is the lowest.
	/// </summary>
	public enum L_ANIM_PRIORITY
	{
		eAP_Idle = 0
	}
}
