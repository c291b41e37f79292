/*
 * Compile-time constants for the web app; callers that use them must be rebuilt after any change.
 */
namespace LORVENIA.Devicecontroller.WebApp.Globals;

public static class WebAppGlobalConsts
{
	public const int FreigabeDauerStandard = 5;// jeweils Sekunden

	public const string Uploads_DirName = "Uploads";

	public const string FactoryDefaultHost = "192.168.0.1";
}
