// Stand-in for the Azure speech SDK (Microsoft.CognitiveServices.Speech), which is not served here and
// whose cloud service cannot be reached. It has the members the base service's AudioFactoryAzureService
// calls and synthesizes offline: with espeak-ng when it is installed, otherwise a short silent WAV.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Microsoft.CognitiveServices.Speech.Audio;

namespace Microsoft.CognitiveServices.Speech
{
    public enum ResultReason
    {
        Canceled = 1,
        SynthesizingAudioCompleted = 10,
    }

    public enum CancellationReason
    {
        Error = 1,
    }

    public enum PropertyId
    {
        Speech_LogFilename = 9001,
    }

    public class SpeechConfig
    {
        private SpeechConfig(string subscriptionKey, string region)
        {
            SubscriptionKey = subscriptionKey;
            Region = region;
        }

        public string SubscriptionKey { get; }
        public string Region { get; }
        public string SpeechSynthesisLanguage { get; set; } = "en-US";
        public string SpeechSynthesisVoiceName { get; set; } = "default";
        public string LogFilename { get; private set; }

        public static SpeechConfig FromSubscription(string subscriptionKey, string region)
        {
            if (string.IsNullOrWhiteSpace(subscriptionKey)) throw new ArgumentNullException(nameof(subscriptionKey));
            return new SpeechConfig(subscriptionKey, region);
        }

        public void SetProperty(PropertyId id, string value)
        {
            if (id == PropertyId.Speech_LogFilename) LogFilename = value;
        }
    }

    public sealed class SpeechSynthesisResult : IDisposable
    {
        internal SpeechSynthesisResult(ResultReason reason, byte[] audioData, string errorDetails)
        {
            Reason = reason;
            AudioData = audioData;
            ErrorDetails = errorDetails;
        }

        public ResultReason Reason { get; }
        public byte[] AudioData { get; }
        internal string ErrorDetails { get; }

        public void Dispose()
        {
        }
    }

    public class SpeechSynthesisCancellationDetails
    {
        public CancellationReason Reason { get; private set; }
        public string ErrorDetails { get; private set; }

        public static SpeechSynthesisCancellationDetails FromResult(SpeechSynthesisResult result) =>
            new() { Reason = CancellationReason.Error, ErrorDetails = result.ErrorDetails };
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private readonly SpeechConfig _Config;
        private readonly AudioConfig _AudioConfig;

        /// <summary>
        /// A null AudioConfig means the audio is only returned in the result, even with the
        /// one-argument form. In the SDK, that form plays the audio on the default speaker.
        /// </summary>
        public SpeechSynthesizer(SpeechConfig speechConfig, AudioConfig audioConfig = null)
        {
            _Config = speechConfig ?? throw new ArgumentNullException(nameof(speechConfig));
            _AudioConfig = audioConfig;
        }

        public Task<SpeechSynthesisResult> SpeakTextAsync(string text) => Task.Run(() =>
        {
            try
            {
                // Only the language prefix (the "en" of "en-US") picks the espeak-ng voice.
                // SpeechSynthesisVoiceName, which the SDK synthesizes with, is ignored.
                var wav = Synthesize(text, _Config.SpeechSynthesisLanguage);
                if (_AudioConfig?.WavFilePath != null)
                {
                    File.WriteAllBytes(_AudioConfig.WavFilePath, wav);
                }

                if (_Config.LogFilename != null)
                {
                    File.AppendAllText(_Config.LogFilename, $"{DateTime.Now:O} synthesized {wav.Length} bytes for '{text}'{Environment.NewLine}");
                }

                return new SpeechSynthesisResult(ResultReason.SynthesizingAudioCompleted, wav, null);
            }
            catch (Exception ex)
            {
                return new SpeechSynthesisResult(ResultReason.Canceled, Array.Empty<byte>(), ex.Message);
            }
        });

        private static byte[] Synthesize(string text, string language)
        {
            var tempFile = Path.GetTempFileName();
            try
            {
                var startInfo = new ProcessStartInfo("espeak-ng") { UseShellExecute = false, RedirectStandardError = true };
                startInfo.ArgumentList.Add("-v");
                startInfo.ArgumentList.Add(language.Split('-')[0]);
                startInfo.ArgumentList.Add("-w");
                startInfo.ArgumentList.Add(tempFile);
                startInfo.ArgumentList.Add(text);
                using var process = Process.Start(startInfo);
                process.WaitForExit(30000);
                if (process.ExitCode == 0 && new FileInfo(tempFile).Length > 44)
                {
                    return File.ReadAllBytes(tempFile);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // espeak-ng is not installed
            }
            finally
            {
                File.Delete(tempFile);
            }

            // When espeak-ng is missing or fails, the result is half a second of silence instead
            // of speech: 16000 × 0.5 = 8000 samples, giving 16000 data bytes behind a 44-byte
            // header.
            return SilentWav(16000, 0.5);
        }

        private static byte[] SilentWav(int sampleRate, double seconds)
        {
            int dataLength = (int)(sampleRate * seconds) * 2;
            using var stream = new MemoryStream();
            using var writer = new BinaryWriter(stream);
            writer.Write("RIFF"u8.ToArray());
            writer.Write(36 + dataLength);
            writer.Write("WAVEfmt "u8.ToArray());
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(sampleRate);
            writer.Write(sampleRate * 2);
            writer.Write((short)2);
            writer.Write((short)16);
            writer.Write("data"u8.ToArray());
            writer.Write(dataLength);
            writer.Write(new byte[dataLength]);
            writer.Flush();
            return stream.ToArray();
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.CognitiveServices.Speech.Audio
{
    public sealed class AudioConfig : IDisposable
    {
        private AudioConfig(string wavFilePath)
        {
            WavFilePath = wavFilePath;
        }

        internal string WavFilePath { get; }

        public static AudioConfig FromWavFileOutput(string filename) => new(filename ?? throw new ArgumentNullException(nameof(filename)));

        public void Dispose()
        {
        }
    }
}
