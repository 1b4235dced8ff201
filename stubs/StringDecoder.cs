// Stand-in for the program's hidden strings: decodes nothing, gives back each key as text.

namespace MM.Framework.Utils.Resource {

    /// <summary>
    /// Stand-in: gives back the key as text
    /// </summary>
    public static class StringDecoder {
        public static string ce(int key) {
            return key.ToString();
        }
    }
}
