/*
 * Converts an audio file to MP3 by running ffmpeg and waiting for it to finish, then returns the
 * path of the new file. The output takes the source's base name with an mp3 extension and goes in
 * the destination folder. Convert checks its inputs, creates the folder if needed and deletes any
 * existing target. It then calls StartProcess and turns a false result into an exception.
 * GetFilename is also used by AudiofileFactoryService to build cache file names.
 */
using LORVENIA.Base.Service.Extensions;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class AudiofileConvertMp3Service : LORVENIA.Interfaces.BusinessLayer.Interfaces.IAudiofileConvertService
    {
        private readonly string _FileExtension = "mp3";
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

        /// <summary>
        /// Blocks until ffmpeg exits. For example, "/x/in.wav" with "/out" yields "/out/in.mp3".
        /// </summary>
        public string Convert(string sourceFile, string destinationDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(sourceFile))
            {
                throw new ArgumentNullException(nameof(sourceFile));
            }
            if (string.IsNullOrWhiteSpace(destinationDirectoryPath))
            {
                throw new ArgumentNullException(nameof(destinationDirectoryPath));
            }
            if (File.Exists(sourceFile) == false)
            {
                throw new FileNotFoundException("AudiofileConvertMp3Service.Convert file not found: '" + sourceFile + "'");
            }

            _logger.LORVENIADebug("AudiofileConvertMp3Service.Convert file '{0}' ...", sourceFile);
            if (Directory.Exists(destinationDirectoryPath) == false)
            {
                Directory.CreateDirectory(destinationDirectoryPath);
            }
            string sourceFileName = Path.GetFileNameWithoutExtension(sourceFile);
            string destinationFilePath = Path.Combine(destinationDirectoryPath, GetFilename(sourceFileName));
            // Deleting an old result first means any file found at this path afterwards was
            // written by this run.
            if (File.Exists(destinationFilePath))
            {
                File.Delete(destinationFilePath);
            }
            if (StartProcess(sourceFile, destinationFilePath) == false)
            {
                throw new Exception("AudiofileConvertMp3Service.Convert file '" + sourceFile + "' failed");
            }
            _logger.LORVENIADebug("AudiofileConvertMp3Service.Convert file '{0}' to '{1}' succeeded", sourceFile, destinationFilePath);
            return destinationFilePath;
        }

        /// <summary>
        /// Appends ".mp3" to whatever is passed, so "abc" becomes "abc.mp3" and "a.wav" becomes
        /// "a.wav.mp3".
        /// </summary>
        public string GetFilename(string input)
        {
            return input + "." + _FileExtension;
        }

        private static bool StartProcess(string inputFilePath, string outputFilePath)
        {
            var inputFilePathArg = inputFilePath.Replace("\"", "\\\"");

            _logger.LORVENIADebug("AudiofileConvertMp3Service.StartProcess fileArgs InputFile '{0}'", inputFilePathArg);

            try
            {
                string convertProcessName = "ffmpeg";

                // On Linux the bare name "ffmpeg" is passed to Process.Start. On other platforms
                // the relative path Tools/ffmpeg is used.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) == false)
                {
                    convertProcessName = Path.Combine("Tools", "ffmpeg");
                }

                var startInfo = new ProcessStartInfo
                {
                    FileName = convertProcessName,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                // -y overwrites without prompting and -vn drops any video stream. The input path
                // follows -i and the output path comes last. ArgumentList quotes each path, so
                // spaces need no escaping.
                startInfo.ArgumentList.Add("-y");
                startInfo.ArgumentList.Add("-vn");
                startInfo.ArgumentList.Add("-i");
                startInfo.ArgumentList.Add(inputFilePath);
                startInfo.ArgumentList.Add(outputFilePath);

                // Overwritten by the real exit code. If the process fails to start or wait, the
                // catch block returns false instead.
                int processExitCode = -100;

                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    processExitCode = process.ExitCode;
                }

                // Only exit code 0 counts as success; any other code is logged and gives false.
                if (processExitCode != 0)
                {
                    _logger.LORVENIAError("AudiofileConvertMp3Service {0} failed with ExitCode {1}", null, convertProcessName, processExitCode.ToString());
                    return false;
                }
                else
                {
                    _logger.LORVENIADebug("AudiofileConvertMp3Service.StartProcess file created '{0}'", outputFilePath);
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Fatal(nameof(AudiofileConvertMp3Service) + "." + nameof(StartProcess), e);
            }
            return false;
        }
    }
}
