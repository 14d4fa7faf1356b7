/// <summary>
/// Computes the 32-bit FNV-1a hash of a string's characters, multiplying with wraparound; a null
/// string hashes to zero.
/// </summary>
internal sealed class HashHelper
{
    internal static uint ComputeFnvHash(string text)
    {
        uint hash = default;
        if (text != null)
        {
            hash = 2166136261u;
            for (int i = 0; i < text.Length; i++)
            {
                hash = (text[i] ^ hash) * 16777619u;
            }
        }
        return hash;
    }
}
