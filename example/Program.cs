/*
 * Drives the H.264 decoder and the two encoders in turn. It builds the decoder, prints what
 * Predict returns for two empty buffers, and disposes the decoder. It then builds the H.264 and
 * HEVC encoders, prints each one's Codec, and disposes both.
 */
using System;
using GarriTor;
using GarriTor.Decoder;
using GarriTor.Encoder;

namespace Example
{
	internal static class Program
	{
		private static void Main()
		{
			H264DecoderAccCuda decoder = new H264DecoderAccCuda();
			Console.WriteLine("Decoder created");
			Console.WriteLine("Predict(first buffer): " + decoder.Predict(new MediaBuffer<byte>()));
			Console.WriteLine("Predict(second buffer): " + decoder.Predict(new MediaBuffer<byte>()));
			decoder.Dispose();
			Console.WriteLine("Decoder disposed");
			H264EncoderAccCuda h264 = new H264EncoderAccCuda();
			Console.WriteLine("H.264 encoder created, Codec: " + h264.Codec);
			HEVCEncoderAccCuda hevc = new HEVCEncoderAccCuda();
			Console.WriteLine("HEVC encoder created, Codec: " + hevc.Codec);
			h264.Dispose();
			Console.WriteLine("H.264 encoder disposed");
			hevc.Dispose();
			Console.WriteLine("HEVC encoder disposed");
		}
	}
}
