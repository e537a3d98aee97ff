using System.Collections.Generic;

// Stand-in for the Facebook SDK's result classes: a result that is either cancelled, an error or
// empty, as the calls of the FB stand-in report them.
namespace Facebook.Unity
{
	internal class StandInResult : IAppLinkResult
	{
		public string Error { get; private set; }
		public bool Cancelled { get; private set; }
		public string RawResult { get; private set; }
		public IDictionary<string, object> ResultDictionary { get; private set; }
		public string TargetUrl { get { return string.Empty; } }

		private StandInResult(string inError, bool inCancelled, string inRawResult)
		{
			Error = inError;
			Cancelled = inCancelled;
			RawResult = inRawResult;
			ResultDictionary = new Dictionary<string, object>();
			if (inCancelled)
				ResultDictionary["cancelled"] = true;
		}

		public static StandInResult MakeCancelled()
		{
			return new StandInResult(null, true, "{\"cancelled\":true}");
		}

		public static StandInResult MakeError(string inError)
		{
			return new StandInResult(inError, false, null);
		}

		public static StandInResult MakeEmpty()
		{
			return new StandInResult(null, false, "{}");
		}
	}
}
