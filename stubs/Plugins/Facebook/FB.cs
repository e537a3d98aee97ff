/*
 * Answers each call at once with a fixed result, calling the callback before the call returns,
 * whereas the SDK calls back later, once its dialog closes or its network request ends.
 */
using System;
using System.Collections.Generic;

// Stand-in for the Facebook SDK's FB. Initialisation completes and calls back; nobody is logged in:
// a login, share or app request is reported cancelled, a Graph call or token refresh fails for want
// of a login, there is no deep link, and app events are dropped.
namespace Facebook.Unity
{
	public static class FB
	{
		public const string kNotLoggedIn = "No user is logged in";

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init(InitDelegate inOnInitComplete)
		{
			IsInitialized = true;
			if (inOnInitComplete != null)
				inOnInitComplete();
		}

		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> inPermissions, FacebookDelegate<IResult> inCallback)
		{
			Report(inCallback, StandInResult.MakeCancelled());
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> inPermissions, FacebookDelegate<IResult> inCallback)
		{
			Report(inCallback, StandInResult.MakeCancelled());
		}

		public static void LogOut()
		{
		}

		public static void API(string inQuery, HttpMethod inMethod, FacebookDelegate<IResult> inCallback)
		{
			Report(inCallback, StandInResult.MakeError(kNotLoggedIn));
		}

		public static void FeedShare(string inToId, Uri inLink, string inLinkName, string inLinkCaption, string inLinkDescription, Uri inPicture, string inMediaSource, FacebookDelegate<IResult> inCallback)
		{
			Report(inCallback, StandInResult.MakeCancelled());
		}

		public static void AppRequest(string inMessage, IEnumerable<string> inTo, IEnumerable<object> inFilters, IEnumerable<string> inExcludeIds, int? inMaxRecipients, string inData, string inTitle, FacebookDelegate<IResult> inCallback)
		{
			Report(inCallback, StandInResult.MakeCancelled());
		}

		public static void GetAppLink(FacebookDelegate<IAppLinkResult> inCallback)
		{
			if (inCallback != null)
				inCallback(StandInResult.MakeEmpty());
		}

		public static void LogAppEvent(string inLogEvent, float? inValueToSum = null, Dictionary<string, object> parameters = null)
		{
		}

		private static void Report(FacebookDelegate<IResult> inCallback, IResult inResult)
		{
			if (inCallback != null)
				inCallback(inResult);
		}

		public static class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IResult> inCallback)
			{
				Report(inCallback, StandInResult.MakeError(kNotLoggedIn));
			}
		}
	}
}
