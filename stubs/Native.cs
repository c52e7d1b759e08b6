// Stand-in for the native half of the codec build: its allocator and the in-place constructors of
// the native decoder and encoders, which here only zero the memory given. No GPU is used.
using System.Runtime.InteropServices;

namespace Video.Common
{
	public enum NativeCodecOperationStatusType
	{
		eCODEC_STATUE_SUCCESS,
		eCODEC_STATUE_VALERROR,
		eCODEC_STATUE_OUTOFMEMORY,
		eCODEC_STATUE_MEMALLOCFAIL,
		eCODEC_STATUE_MULTIPLEHANDLES,
		eCODEC_STATUE_MULTIPLESTARTS,
		eCODEC_STATUE_NOTINITIALIZED,
		eCODEC_STATUE_BADPARAMS,
		eCODEC_STATUE_INCORRECTTYPE,
		eCODEC_STATUE_NOTFOUND
	}
}

namespace Decoder
{
	[StructLayout(LayoutKind.Sequential, Size = 160)]
	public struct H264DecoderCuda
	{
	}
}

namespace Encoder
{
	[StructLayout(LayoutKind.Sequential, Size = 80)]
	public struct H264EncoderCuda
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 80)]
	public struct HEVCEncoderCuda
	{
	}
}

internal static unsafe class Module1
{
	public static void* @new(ulong size)
	{
		return NativeMemory.Alloc((nuint)size);
	}

	public static void delete(void* memory, ulong size)
	{
		NativeMemory.Free(memory);
	}

	public static global::Decoder.H264DecoderCuda* xp(global::Decoder.H264DecoderCuda* memory)
	{
		*memory = default;
		return memory;
	}

	public static global::Encoder.H264EncoderCuda* xu(global::Encoder.H264EncoderCuda* memory)
	{
		*memory = default;
		return memory;
	}

	public static global::Encoder.HEVCEncoderCuda* xt(global::Encoder.HEVCEncoderCuda* memory)
	{
		*memory = default;
		return memory;
	}
}
