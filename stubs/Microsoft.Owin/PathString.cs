// Stand-in for Microsoft.Owin's PathString: a request path ("/token"), compared without regard to case.
using System;

namespace Microsoft.Owin
{
    public struct PathString : IEquatable<PathString>
    {
        public PathString(string value)
        {
            if (!string.IsNullOrEmpty(value) && value[0] != '/')
            {
                throw new ArgumentException("A path must start with '/'.", nameof(value));
            }
            Value = value;
        }

        public string Value { get; }

        public bool HasValue => !string.IsNullOrEmpty(Value);

        public bool Equals(PathString other) => string.Equals(Value ?? "", other.Value ?? "", StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => obj is PathString && Equals((PathString)obj);

        public override int GetHashCode() => (Value ?? "").ToUpperInvariant().GetHashCode();

        public static bool operator ==(PathString left, PathString right) => left.Equals(right);

        public static bool operator !=(PathString left, PathString right) => !left.Equals(right);
    }
}
