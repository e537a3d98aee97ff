namespace StarChef
{
	/// <summary>
	/// Tags read by SCStarChefTutorials.StepStarting.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum RegulatarTicketIds
	{
		REQUEST_TICKET_FOR_CATERING = 2700100
	}
}
