using System.Resources;

namespace BrinoNor
{
    /// <summary>
    /// The program's messages, read by key from Transl.resx.
    /// </summary>
    public class Transl
    {
        private static ResourceManager strings = new ResourceManager(typeof(Transl));

        public string GetString(string key)
        {
            return strings.GetString(key);
        }
    }
}
