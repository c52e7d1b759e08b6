using System;
using System.Collections.Concurrent;
using System.IO;

namespace GarriTor
{
	public abstract class AVideoDecoderBase : IDisposable
	{
		/// <summary>
		/// The colour-conversion kernel's PTX text.
		/// </summary>
		protected string ptx;

		/// <summary>
		/// Decoded frames waiting to be handed on; decoders fill it.
		/// </summary>
		protected ConcurrentQueue<MediaBuffer<byte>> outputs = new ConcurrentQueue<MediaBuffer<byte>>();

		/// <summary>
		/// Raised for each decoded frame, with its length and row stride.
		/// </summary>
		public event Action<MediaBuffer<byte>, int, int> FrameDecoded;

		public abstract VideoFrameType Predict(MediaBuffer<byte> inputBuffer);

		protected void LoadAndSetPtx(string fileName)
		{
			ptx = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, fileName));
		}

		protected void DrainOutputs(int outputLength, int stride)
		{
			while (outputs.TryDequeue(out MediaBuffer<byte> frame))
			{
				FrameDecoded?.Invoke(frame, outputLength, stride);
			}
		}

		public virtual void Dispose()
		{
			ptx = null;
		}
	}
}
