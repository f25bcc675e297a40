using System.Drawing;
using System.Reflection;

namespace BrinoNor.Utils
{
    public class RisorseEmbedded
    {
        /// <summary>
        /// The icon embedded in the assembly under that name, e.g. "EyeRoller.App.ico".
        /// </summary>
        public static Icon GetIcona(string name)
        {
            return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
        }
    }
}
