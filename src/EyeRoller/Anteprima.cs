/*
 * Anteprima pairs an image file's path with its image, and PopupOcchio is the handler that
 * receives such a pair.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EyeRoller
{
    public struct Anteprima
    {
        public string path;
        public Image image;

        public Anteprima(string path, Image anteprima)
        {
            this.path = path;
            this.image = anteprima;
        }
    }

    public delegate void PopupOcchio(object sender, Anteprima imgOcchio);
}
