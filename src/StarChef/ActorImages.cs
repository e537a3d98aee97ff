namespace StarChef
{
	/// <summary>
	/// The images of one actor of an in-app offer scene, set in the Inspector.
	/// </summary>
	[System.Serializable]
	public class ActorImages
	{
	}
}
