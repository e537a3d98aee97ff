namespace StarChef
{	
	/// <summary>
	/// Star chef event ad interactions.
	/// </summary>
	enum SCEventAdInteractions
	{		
		/// <summary>
		/// The values start at 1 and each later member is one more, so the Supersonic views value
		/// is 5.
		/// </summary>
		eSCEventAdInteractionsAttributeFANImpressions = 1,
		eSCEventAdInteractionsAttributeFANClicks,
		eSCEventAdInteractionsAttributeChartboostImpressions,
		eSCEventAdInteractionsAttributeChartboostClicks,
		eSCEventAdInteractionsAttributeSupersonicViews
	}
}
