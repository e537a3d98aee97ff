namespace StarChef
{
	/// <summary>
	/// State of the order-now delivery guy, kept by SCUserDetailsManager: 0 idle (riding back to the booth), 1 at the booth ready to take an order, 2 order placed and under way, 3 back with the delivery, then the full break after a delivered order, the short break after one not received, and ready again once a break is over.
	/// </summary>
	public enum SCOrderNowState
	{
		eOrderNowIdle = 0,
		eItemOrdered = 2,
		eItemDelivered = 3,
		eSCOrderNowStateTakeInBreak = 4,
		eSCOrderNowStateRestInShortBreak = 5,
		eSCOrderNowStateReadyForWork = 6,
		eOrderNowWaiting = eSCOrderNowStateReadyForWork,
	}
}
