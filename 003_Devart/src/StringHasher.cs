/// <summary>
/// Computes a 32-bit FNV-1a style hash over the string's UTF-16 chars; a null string hashes to
/// zero.
/// </summary>
internal static class StringHasher
{
    internal static uint Fnv1aHash(string text)
    {
      uint num = 0;
      if (text != null)
      {
        num = 2166136261U;
        for (int index = 0; index < text.Length; ++index)
        {
          num = (text[index] ^ num) * 16777619U;
        }
      }
      return num;
    }
}
