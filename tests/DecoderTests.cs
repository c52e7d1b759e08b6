/*
 * Tests the H.264 decoder. One test checks that Predict on an empty buffer returns BFrame and that
 * a second Dispose does not throw. The other renames the PTX file chosen by pointer size, expects
 * construction to throw FileNotFoundException naming it, and restores the file in finally.
 */
using System;
using System.IO;
using GarriTor;
using GarriTor.Decoder;
using Xunit;

namespace Codecs.Tests
{
	public class DecoderTests
	{
		[Fact]
		public void DecoderPredictsBFrameAndDisposesTwice()
		{
			H264DecoderAccCuda decoder = new H264DecoderAccCuda();
			Assert.Equal(VideoFrameType.BFrame, decoder.Predict(new MediaBuffer<byte>()));
			decoder.Dispose();
			decoder.Dispose();
		}

		[Fact]
		public void MissingKernelFileFailsConstruction()
		{
			string name = IntPtr.Size == 4 ? "NV12ToARGB_drvapi_Win32.ptx" : "NV12ToARGB_drvapi_x64.ptx";
			string path = Path.Combine(AppContext.BaseDirectory, name);
			File.Move(path, path + ".away");
			try
			{
				FileNotFoundException error = Assert.Throws<FileNotFoundException>(() => new H264DecoderAccCuda());
				Assert.Contains(name, error.Message);
			}
			finally
			{
				File.Move(path + ".away", path);
			}
		}
	}
}
