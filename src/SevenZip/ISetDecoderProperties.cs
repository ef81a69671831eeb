/*
 * Accepts properties as a raw byte array.
 */
namespace SevenZip
{
	public interface ISetDecoderProperties
	{
		void SetDecoderProperties(byte[] properties);
	}
}
