/*
 * Encoder base that holds a Codec; Dispose calls Dispose(true) and suppresses the finalizer, which
 * calls Dispose(false).
 */
using System;

namespace GarriTor
{
	public abstract class APVideoEncoderBase : IDisposable
	{
		public Codec Codec { get; protected set; }

		~APVideoEncoderBase()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
