/// <summary>
/// Holds per-frame values and a sample buffer that GetSamples creates with 1025 entries on first
/// call and then reuses; struct copies taken before that call get separate buffers.
/// </summary>
public struct FrameState
{
    public Waveform Source;
    public float Gain;
    public float Offset;
    public int Index;
    internal float[] Samples;
    public float[] GetSamples()
    {
        return this.Samples ?? (this.Samples = new float[1025]);
    }
    internal void Apply(ref Context a)
    {
        a.Reset();
    }
    internal struct Context
    {
        public Waveform Origin;
        public float Left;
        public float Right;
        public int Steps;
        public float Weight;

        internal void Reset()
        {
        }
    }
}
