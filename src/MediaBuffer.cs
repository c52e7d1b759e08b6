/*
 * Generic buffer type with no members; the decoder's Predict takes it as input.
 */
namespace GarriTor
{
	public class MediaBuffer<T>
	{
	}
}
