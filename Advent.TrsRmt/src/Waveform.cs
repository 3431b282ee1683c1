/*
 * WaveformInfo holds a stored waveform's metadata from GET WAVEINFO. Waveform pairs it with the
 * scaled samples that GetWaveform fills.
 */
namespace Advent.TrsRmt
{
    public struct WaveformInfo
    {
        public int DeviceID;
        public int WaveformRefNum;
        public int NumSamples;
        public double StartTime;
        public double SampleRate;
        public double ScaleFact;
        public int MaxBlockSize;
        public int BitsPerSample;
        public int NumBlocks;
    }

    public class Waveform
    {
        public double[] Samples = new double[0];
        public WaveformInfo Info = new WaveformInfo();
    }
}
