using System.Linq;

namespace 이미지무한생성기
{
    /// <summary>
    /// Settings of the image page: the picture types it takes, the output folder and the colour
    /// choice of the number and text stamps (type 0 random, 1 the picked colour).
    /// </summary>
    public class Options
    {
        public string[] photoeExtensions = { ".jpg", ".jpeg", ".png", ".bmp" };

        /// <summary>Open-file dialog pattern built from photoeExtensions, e.g. *.jpg;*.png.</summary>
        public string Filter => string.Join(";", photoeExtensions.Select(x => "*" + x));

        public string SavePath = string.Empty;
        public int ColType_RandNum = 0;
        public int ColType_RandText = 0;
        public System.Drawing.Color Col_RandNum = System.Drawing.Color.Black;
        public System.Drawing.Color Col_RandText = System.Drawing.Color.Black;
    }
}
