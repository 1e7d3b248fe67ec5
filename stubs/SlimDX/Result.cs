// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX
{
    // The outcome of a call: a code below zero is a failure.
    public struct Result
    {
        private readonly int code;

        internal Result(int code)
        {
            this.code = code;
        }

        public bool IsFailure
        {
            get { return code < 0; }
        }

        public static bool operator ==(Result left, Result right)
        {
            return left.code == right.code;
        }

        public static bool operator !=(Result left, Result right)
        {
            return left.code != right.code;
        }

        public override bool Equals(object obj)
        {
            return obj is Result && this == (Result)obj;
        }

        public override int GetHashCode()
        {
            return code;
        }
    }
}
