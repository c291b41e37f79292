/*
 * Converts a string to UTF-8 bytes that end with a terminating zero byte.
 */
using System.Text;

namespace Torritix.ModelManagement.Framework.IntelOpenVINOGenAIRuntimeProvider.Common;

internal static class StringConversionExtensions
{
    public static byte[] ToUtf8(this string s) => Encoding.UTF8.GetBytes(s + char.MinValue);
}
