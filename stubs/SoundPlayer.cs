// Stand-in for System.Media.SoundPlayer on Linux builds: the sound card. Play() reads the
// WAV stream to its end and plays nothing. Only the members the program uses are here.
#nullable disable
using System.IO;

namespace System.Media;

public class SoundPlayer : IDisposable
{
    readonly Stream stream;

    public SoundPlayer(Stream stream)
    {
        this.stream = stream;
    }

    public void Play() => stream?.CopyTo(Stream.Null);

    public void Dispose() { }
}
