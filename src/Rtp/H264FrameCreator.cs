/*
 * Declares a frame creator class in the Rtp namespace that has no members.
 */
namespace GarriTor.Rtp
{
	public class H264FrameCreator
	{
	}
}
