/*
 * Converts a prompt string into an array of long token values.
 */
namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

public interface ITokenizer
{
    long[] Tokenize(string prompt);
}
