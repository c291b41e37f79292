/*
 * Writes the server's JSON response for a BIOS result to a Result.json file under the application
 * log directory, replacing any earlier content. A missing directory or file is first created
 * through the path-integrity object so that it gets the intended access controls, and only then is
 * a plain StreamWriter opened on the path. For return codes 0 and 1 the server response text is
 * written, and for any other code the file is left empty. A creation failure is logged and ends
 * the call, and other exceptions inside the try block are caught and logged rather than rethrown.
 */
using System;
using System.IO;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.CommandLine;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.ProducerConsumer;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.BiosResultConsumers
{
    public class WriteBiosResultToFile : Consumer<IResult>
    {
        private const string BiosResultFileName = "Result.json";
        private readonly string _biosResultDirectory;
        private readonly ILogHelper _logHelper;
        private readonly IPathIntegrityImplementationObject _pathIntegrityImplementationObject;

        public WriteBiosResultToFile(ILogHelper logHelper, IPathIntegrityImplementationObject pathIntegrityImplementationObject)
        {
            // The directory is fixed at construction from the application's log path constant.
            _biosResultDirectory = BiosAppConsts.ApplicationLogPath;
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _pathIntegrityImplementationObject = pathIntegrityImplementationObject ?? throw new ArgumentNullException(nameof(pathIntegrityImplementationObject));
        }

        protected override void HandleConsume(IResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            var biosResultFilePath = Path.Combine(_biosResultDirectory, BiosResultFileName);
            DirectoryInfo biosResultDirectoryInfo = null;
            FileStream biosResultFile = null;

            try
            {
                // A concrete implementation is requested on each call, and the creation calls
                // below go through it.
                var pathIntegrityImplementationObject = _pathIntegrityImplementationObject.GetPathIntegrityImplementationObject(_logHelper);
                // Only a missing directory is created; an existing directory is used as is, with
                // no access-control changes.
                if (!Directory.Exists(_biosResultDirectory))
                {
                    try
                    {
                        biosResultDirectoryInfo = pathIntegrityImplementationObject.CreateDirectoryWithDesiredAcls(_biosResultDirectory);
                    }
                    catch (Exception ex)
                    {
                        _logHelper.LogException(
                            $"{nameof(HandleConsume)} - Exception occurred while creating BIOS result directory with desired access controls and symlink validation",
                            ex);
                    }

                    // A null value covers both a thrown exception and a creation call that
                    // returned null; either case stops the write.
                    if (biosResultDirectoryInfo == null)
                    {
                        _logHelper.LogError($"{nameof(HandleConsume)} - BIOS result directory creation failure");
                        return;
                    }
                }

                if (!File.Exists(biosResultFilePath))
                {
                    try
                    {
                        biosResultFile = pathIntegrityImplementationObject.CreateFileWithDesiredAcls(biosResultFilePath);
                    }
                    catch (Exception ex)
                    {
                        _logHelper.LogException(
                            $"{nameof(HandleConsume)} - Exception occurred while creating BIOS result file with desired access controls and symlink validation",
                            ex);
                    }

                    if (biosResultFile == null)
                    {
                        _logHelper.LogError($"{nameof(HandleConsume)} - BIOS result file creation failure");
                        return;
                    }
                    // The creation handle is closed right away so the StreamWriter below can open
                    // the same path; the file now exists with its access controls, and the writer
                    // only replaces its content.
                    biosResultFile.Close();
                }

                // Passing false for append truncates the file, so each result replaces the
                // previous one.
                using (var streamWriter = new StreamWriter(biosResultFilePath, false))
                {
                    switch (result.ReturnCode)
                    {
                        //Success Codes
                        case 0:
                        case 1:
                            // If ServerResponseData is null, this throws inside the try block and
                            // the outer catch logs it, leaving the already truncated file empty.
                            streamWriter.Write(result.ServerResponseData.ToString());
                            break;
                        default:
                            // Writing an empty string leaves a zero-length file, so a failed
                            // result clears any earlier success output.
                            streamWriter.Write(string.Empty);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                _logHelper.LogException($"{Name} - Unable to write BIOS result to '{biosResultFilePath}'", ex);
            }
        }
    }
}
