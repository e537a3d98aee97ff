namespace StarChef
{
	public enum RegulatarTicketIds
	{
		REQUEST_TICKET_FOR_CATERING = 2700100
	}
}
