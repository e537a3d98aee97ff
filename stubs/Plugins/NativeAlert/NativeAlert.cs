// Stand-in for the native alert plugin's namespaces (NativeAlert and NativeAlertBindings), which the
// game imports without calling any of their types: they hold nothing callable.
namespace NativeAlert
{
	internal static class NativeAlertNamespace
	{
	}
}

namespace NativeAlertBindings
{
	internal static class NativeAlertBindingsNamespace
	{
	}
}
