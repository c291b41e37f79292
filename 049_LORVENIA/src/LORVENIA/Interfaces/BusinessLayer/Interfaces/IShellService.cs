/*
 * Declares running a RENBETIX script function with arguments and getting an int back, optionally
 * also capturing standard output; both overloads wait 10,000 ms (10 s) by default. The obsolete
 * ExecuteShellCmd waits 30,000 ms by default.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IShellService
    {
        int ExecuteRENBETIXScriptFunctionWithResult(string[] args, string scriptFileName, int waitTimeoutMilliseconds = 10000);
        int ExecuteRENBETIXScriptFunctionWithResult(string[] args, string scriptFileName, out string? execStandardoutput, int waitTimeoutMilliseconds = 10000);

        [Obsolete("Use IProcessExecuteHandler")]
        int ExecuteShellCmd(string cmd, string[] args, int waitTimeoutMilliseconds = 30000);
    }
}
