/*
 * Wraps a native CUDA H.264 encoder behind the managed encoder base. The constructor allocates an
 * 80-byte native object, keeps the pointer and tags the base with Codec.H264Cuda. Disposal frees
 * that block and then disposes the base on both the explicit and the finalizer path.
 */
using GarriTor;
using GarriTor.Rtp;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GarriTor.Encoder
{
	public partial class H264EncoderAccCuda : APVideoEncoderBase
	{
		private unsafe global::Encoder.H264EncoderCuda* encoder;

		private H264FrameCreator fc;

		private bool m_isDisposed;

		private bool isInitialized;

		public unsafe H264EncoderAccCuda()
		{
			m_isDisposed = false;
			// If anything below throws, succeeded stays false and the finally runs
			// base.Dispose(true) before the exception propagates.
			bool succeeded = false;
			try
			{
				isInitialized = false;
				global::Encoder.H264EncoderCuda* memory = (global::Encoder.H264EncoderCuda*)global::Module1.@new(80uL);
				// Only a throw from the call on memory leaves constructed false; the raw 80-byte
				// block is then freed before the exception escapes.
				bool constructed = false;
				global::Encoder.H264EncoderCuda* instance;
				try
				{
					if (memory != null)
					{
						instance = global::Module1.xu(memory);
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
						global::Module1.delete(memory, 80uL);
					}
				}
				encoder = instance;
				base.Codec = Codec.H264Cuda;
				fc = null;
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Frees with the same 80-byte size used for allocation, then nulls the field so a later
		/// call receives null rather than a freed pointer.
		/// </summary>
		private unsafe void ReleaseNativeEncoder()
		{
			global::Module1.delete(encoder, 80uL);
			encoder = null;
		}

		private void ReleaseResources()
		{
			// Keeps repeated explicit disposal from freeing the native encoder twice.
			if (!m_isDisposed)
			{
				ReleaseNativeEncoder();
				m_isDisposed = true;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Each branch disposes the base in a finally, so the base still runs if freeing
			// throws. The finalizer branch skips the m_isDisposed check.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNativeEncoder();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
