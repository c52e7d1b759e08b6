/*
 * Wraps a native CUDA H.264 decoder behind the managed decoder base. The constructor allocates a
 * 160-byte native object, keeps the pointer and loads the PTX kernel file that matches the process
 * bitness into the base. Explicit disposal frees the native block once and then disposes the base.
 * The finalizer frees only the native block.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using GarriTor;
namespace GarriTor.Decoder
{
	public partial class H264DecoderAccCuda : AVideoDecoderBase, IDisposable
	{
		private unsafe global::Decoder.H264DecoderCuda* decoder;

		private Thread drainthread;

		private int outputLength;

		private int defaultStride;

		private bool m_isDisposed;

		private bool isInitialized;

		public unsafe H264DecoderAccCuda()
		{
			bool succeeded = false;
			// If anything below throws, such as loading the PTX file, succeeded stays false and
			// the outer finally disposes the partly built object before the exception propagates.
			try
			{
				global::Decoder.H264DecoderCuda* memory = (global::Decoder.H264DecoderCuda*)global::Module1.@new(160uL);
				bool constructed = false;
				global::Decoder.H264DecoderCuda* instance;
				// constructed is set on both branches, so only a throw from the call on memory
				// leaves it false; the finally then frees the raw block before the exception
				// escapes.
				try
				{
					if (memory != null)
					{
						instance = global::Module1.xp(memory);
						constructed = true;
					}
					else
					{
						instance = null;
						constructed = true;
					}
				}
				finally
				{
					if (!constructed)
					{
						global::Module1.delete(memory, 160uL);
					}
				}
				decoder = instance;
				// A 4-byte pointer loads the Win32 PTX and an 8-byte pointer loads the x64 PTX.
				// Any other size loads nothing but still counts as success.
				if (IntPtr.Size == 4)
				{
					base.LoadAndSetPtx("NV12ToARGB_drvapi_Win32.ptx");
					succeeded = true;
					return;
				}
				if (IntPtr.Size != 8)
				{
					succeeded = true;
					return;
				}
				base.LoadAndSetPtx("NV12ToARGB_drvapi_x64.ptx");
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					Dispose();
				}
			}
		}

		~H264DecoderAccCuda()
		{
			Dispose(false);
		}

		/// <summary>
		/// Frees with the same 160-byte size used for allocation, then nulls the field so later
		/// calls pass null instead of a freed pointer.
		/// </summary>
		private unsafe void ReleaseNativeDecoder()
		{
			global::Module1.delete(decoder, 160uL);
			decoder = null;
		}

		private void ReleaseResources()
		{
			if (!m_isDisposed)
			{
				ReleaseNativeDecoder();
				m_isDisposed = true;
			}
		}

		public override VideoFrameType Predict(MediaBuffer<byte> inputBuffer)
		{
			return VideoFrameType.BFrame;
		}

		private void DrainThreadProc()
		{
			// Never returns: every 100 ms it asks the base to drain output using the current
			// outputLength and defaultStride.
			while (true)
			{
				base.DrainOutputs(outputLength, defaultStride);
				Thread.Sleep(100);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The base is disposed in a finally, so it still runs if freeing the native decoder
			// throws.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose();
				}
			}
			else
			{
				ReleaseNativeDecoder();
			}
		}

		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
