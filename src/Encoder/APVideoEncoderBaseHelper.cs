/*
 * Translates a native codec status into the managed CodecOperationStatus of the same name, with
 * one case for each of the ten known native values.
 */
using GarriTor;
using Video.Common;

namespace GarriTor.Encoder
{
	internal class APVideoEncoderBaseHelper
	{
		public static CodecOperationStatus ConvertStatusToManaged(NativeCodecOperationStatusType initStatus)
		{
			switch (initStatus)
			{
			case NativeCodecOperationStatusType.eCODEC_STATUE_SUCCESS:
				return CodecOperationStatus.CODEC_STATUE_SUCCESS;
			case NativeCodecOperationStatusType.eCODEC_STATUE_VALERROR:
				return CodecOperationStatus.CODEC_STATUE_VALERROR;
			case NativeCodecOperationStatusType.eCODEC_STATUE_OUTOFMEMORY:
				return CodecOperationStatus.CODEC_STATUE_OUTOFMEMORY;
			case NativeCodecOperationStatusType.eCODEC_STATUE_MEMALLOCFAIL:
				return CodecOperationStatus.CODEC_STATUE_MEMALLOCFAIL;
			case NativeCodecOperationStatusType.eCODEC_STATUE_MULTIPLEHANDLES:
				return CodecOperationStatus.CODEC_STATUE_MULTIPLEHANDLES;
			case NativeCodecOperationStatusType.eCODEC_STATUE_MULTIPLESTARTS:
				return CodecOperationStatus.CODEC_STATUE_MULTIPLESTARTS;
			case NativeCodecOperationStatusType.eCODEC_STATUE_NOTINITIALIZED:
				return CodecOperationStatus.CODEC_STATUE_NOTINITIALIZED;
			case NativeCodecOperationStatusType.eCODEC_STATUE_BADPARAMS:
				return CodecOperationStatus.CODEC_STATUE_BADPARAMS;
			case NativeCodecOperationStatusType.eCODEC_STATUE_INCORRECTTYPE:
				return CodecOperationStatus.CODEC_STATUE_INCORRECTTYPE;
			case NativeCodecOperationStatusType.eCODEC_STATUE_NOTFOUND:
				return CodecOperationStatus.CODEC_STATUE_NOTFOUND;
			// Any native value outside the listed cases falls back to CODEC_STATUE_INCORRECTTYPE.
			// A caller therefore cannot tell an unknown native status apart from a genuine
			// incorrect-type result.
			default:
				return CodecOperationStatus.CODEC_STATUE_INCORRECTTYPE;
			}
		}
	}
}
