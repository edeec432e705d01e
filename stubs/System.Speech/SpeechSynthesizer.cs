// A stand-in for the .NET Framework's System.Speech, which Mono does not ship: a synthesizer with
// no voice installed, so a caller that looks for its voice speaks nothing.
using System.Collections.ObjectModel;
using System.IO;

namespace System.Speech.Synthesis
{
    public sealed class VoiceInfo
    {
        public string Name { get; private set; }
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; private set; }
    }

    public class PromptBuilder
    {
        public void StartVoice(string name)
        {
        }

        public void AppendText(string textToSpeak)
        {
        }

        public void EndVoice()
        {
        }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            return new ReadOnlyCollection<InstalledVoice>(new InstalledVoice[0]);
        }

        public void SetOutputToWaveStream(Stream audioDestination)
        {
        }

        public void Speak(PromptBuilder promptBuilder)
        {
        }

        public void Dispose()
        {
        }
    }
}
