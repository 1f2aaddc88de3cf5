/*
 * Checks ImageConvert's pixel filters by passing one colour through each filter by reference and
 * comparing exact channel values at the thresholds the filters use.
 */
using System.Drawing;
using Xunit;
using 이미지무한생성기.ViewModels;

namespace 이미지무한생성기.Tests
{
    /// <summary>The per-pixel colour filters that the preview and a generation run apply.</summary>
    public class ImageConvertTests
    {
        /// <summary>
        /// Matches the shape of the filters: each one rewrites the colour it is given in place.
        /// </summary>
        private delegate void ConvertPixel(ref Color src);

        private static Color Apply(ConvertPixel convert, int r, int g, int b)
        {
            Color color = Color.FromArgb(r, g, b);
            convert(ref color);
            return color;
        }

        private static readonly ImageConvert IP = new ImageConvert();

        [Fact]
        public void Binary_splits_at_a_channel_sum_of_382()
        {
            // 127+127+127 is 381 and turns black; raising one channel to 128 gives 382 and turns
            // white.
            Assert.Equal(Color.FromArgb(0, 0, 0), Apply(IP.BinaryConvert, 127, 127, 127));
            Assert.Equal(Color.FromArgb(255, 255, 255), Apply(IP.BinaryConvert, 127, 127, 128));
        }

        [Fact]
        public void Colour_emphasis_keeps_pixels_led_by_its_channel_and_greys_the_rest()
        {
            Assert.Equal(Color.FromArgb(200, 100, 50), Apply(IP.RColorConvert, 200, 100, 50));
            // A tie between red and green still keeps the pixel. When green leads, all channels
            // become the truncated mean, 350 / 3 = 116.
            Assert.Equal(Color.FromArgb(100, 100, 50), Apply(IP.RColorConvert, 100, 100, 50));
            Assert.Equal(Color.FromArgb(116, 116, 116), Apply(IP.RColorConvert, 100, 200, 50));

            Assert.Equal(Color.FromArgb(100, 200, 50), Apply(IP.GColorConvert, 100, 200, 50));
            Assert.Equal(Color.FromArgb(116, 116, 116), Apply(IP.GColorConvert, 100, 50, 200));

            Assert.Equal(Color.FromArgb(100, 50, 200), Apply(IP.BColorConvert, 100, 50, 200));
            Assert.Equal(Color.FromArgb(116, 116, 116), Apply(IP.BColorConvert, 200, 100, 50));
        }

        [Fact]
        public void Gray_takes_the_truncated_mean_of_the_channels()
        {
            // 10+20+31 is 61, and 61 / 3 truncates to 20.
            Assert.Equal(Color.FromArgb(20, 20, 20), Apply(IP.GaryConvert, 10, 20, 31));
        }

        [Fact]
        public void Invert_subtracts_each_channel_from_255()
        {
            // Channels 10, 255 and 127 map to 245, 0 and 128.
            Assert.Equal(Color.FromArgb(245, 0, 128), Apply(IP.Invert, 10, 255, 127));
        }
    }
}
