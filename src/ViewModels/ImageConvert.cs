using System.Drawing;
using System.Windows;

namespace 이미지무한생성기.ViewModels
{
    class ImageConvert
    {

        public void BinaryConvert(ref System.Drawing.Color src)
        {
            //흑백이진화
            //흑백이진화의 핵심은 255(또는 0)와 0(또는 255)의 두값밖에 없다는것. 
            //그래서 R,G,B의 합이 382보다 작으면 무조건 검은색(0,0,0) 크거나 같으면 흰색(255,255,255)를 주면 된다.
            if (src.R + src.G + src.B < 382)
            {
                src = System.Drawing.Color.FromArgb(0, 0, 0);
            }
            else
            {
                src = System.Drawing.Color.FromArgb(255, 255, 255);
            }
        }

        public void RColorConvert(ref System.Drawing.Color src)
        {
            //빨간색: RGB의 R이 G나 B보다 작으면 회색조로 만든다.
            if (src.R < src.G || src.R < src.B)
            {
                int gray = (src.R + src.G + src.B) / 3;
                src = System.Drawing.Color.FromArgb(gray, gray, gray);
            }
        }

        public void GColorConvert(ref System.Drawing.Color src)
        {
            //녹색: RGB의 G가 R이나 B보다 작으면 회색조로 만든다.
            if (src.G < src.R || src.G < src.B)
            {
                int gray = (src.R + src.G + src.B) / 3;
                src = System.Drawing.Color.FromArgb(gray, gray, gray);
            }
        }

        public void BColorConvert(ref System.Drawing.Color src)
        {
            //파란색 : RGB의 B가 R이나 G보다 작으면 회색조로 만든다.
            if (src.B < src.R || src.B < src.G)
            {
                int gray = (src.R + src.G + src.B) / 3;
                src = System.Drawing.Color.FromArgb(gray, gray, gray);
            }
        }

        public void GaryConvert(ref System.Drawing.Color src)
        {
            //회색조 RGB의 평균으로 바꾼다. --(r + g + b) / 3
            int gray = (src.R + src.G + src.B) / 3;
            src = System.Drawing.Color.FromArgb(gray, gray, gray);
        }

        public void Invert(ref System.Drawing.Color src)
        {
            //RGB 각각의 값을 255에서 뺀다.
            //^(XOR연산)을 사용, 255와 XOR하면 각 비트가 반전된다.
            int rInv = src.R ^ 255;
            int gInv = src.G ^ 255;
            int bInv = src.B ^ 255;
            src = System.Drawing.Color.FromArgb(rInv, gInv, bInv);
        }
    }
}
