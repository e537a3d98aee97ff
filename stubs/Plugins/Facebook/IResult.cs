using System.Collections.Generic;

// Stand-in for the Facebook SDK's IResult: what every call reports back.
namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}
}
