/*
 * Checks that each native status converts to the managed value named as the native name without
 * its first character. It also checks that the undefined value 99 converts to
 * CODEC_STATUE_INCORRECTTYPE.
 */
using System;
using GarriTor;
using GarriTor.Encoder;
using Video.Common;
using Xunit;

namespace Codecs.Tests
{
	public class StatusConversionTests
	{
		[Fact]
		public void NativeStatusBecomesItsManagedTwinAndUnknownBecomesIncorrectType()
		{
			foreach (NativeCodecOperationStatusType status in Enum.GetValues<NativeCodecOperationStatusType>())
			{
				Assert.Equal(status.ToString().Substring(1), APVideoEncoderBaseHelper.ConvertStatusToManaged(status).ToString());
			}
			Assert.Equal(CodecOperationStatus.CODEC_STATUE_INCORRECTTYPE, APVideoEncoderBaseHelper.ConvertStatusToManaged((NativeCodecOperationStatusType)99));
		}
	}
}
