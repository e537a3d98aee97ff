using System.Collections.Generic;

// Stand-in for the Facebook SDK's AccessToken. Nobody is logged in, so there is no current token.
namespace Facebook.Unity
{
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; private set; }

		public IEnumerable<string> Permissions { get; private set; }
		public string UserId { get; private set; }
	}
}
