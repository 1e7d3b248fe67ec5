// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX
{
    // What a locked buffer hands out; whatever is written into it is dropped.
    public class DataStream
    {
        public void WriteRange<T>(T[] data) where T : struct
        {
        }
    }
}
