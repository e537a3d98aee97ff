namespace StarChef
{
	/// <summary>
	/// Image indices of an actor entity: the idle image comes first.
	/// </summary>
	public enum SCActorAnimations
	{
		eSCActorAnimIdle = 0
	}
}
