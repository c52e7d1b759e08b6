/*
 * Checks that the H.264 and HEVC encoders report Codec.H264Cuda and Codec.HEVCCuda, and that
 * calling Dispose twice on each does not throw.
 */
using GarriTor;
using GarriTor.Encoder;
using Xunit;

namespace Codecs.Tests
{
	public class EncoderTests
	{
		[Fact]
		public void EncodersNameTheirCodecAndDisposeTwice()
		{
			H264EncoderAccCuda h264 = new H264EncoderAccCuda();
			HEVCEncoderAccCuda hevc = new HEVCEncoderAccCuda();
			Assert.Equal(Codec.H264Cuda, h264.Codec);
			Assert.Equal(Codec.HEVCCuda, hevc.Codec);
			h264.Dispose();
			h264.Dispose();
			hevc.Dispose();
			hevc.Dispose();
		}
	}
}
