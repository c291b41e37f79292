using System;
using System.Linq;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Converts an audio file and returns a string result.
    /// </summary>
    public interface IAudiofileConvertService
    {
        /// <summary>
        /// Takes a source file and a destination path.
        /// </summary>
        String Convert(string sourceFile, string destinationPath);

        /// <summary>
        /// Returns Filenamepath from an input as String {apikey,teststring}
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        string GetFilename(string input);
    }
}
