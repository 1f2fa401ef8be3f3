/*
 * A MemoryStream with helpers to fill it from strings, byte arrays and other streams and to copy
 * it out. The Load methods truncate before writing, while the ReadFromStream methods append at the
 * current position; all of them copy through StreamHelpers.CopyFromStreamToStream.
 */
using System.IO;
using System.Text;
using BranoMex.SDK.Helpers;

namespace BranoMex.SDK.Types
{
	public class Binary : MemoryStream
	{
		public Binary()
		{
		}

		public Binary(byte[] iBuffer)
		{
			// Writing then rewinding leaves the stream ready to be read from the start.
			Write(iBuffer, 0, iBuffer.Length);
			this.Seek(0, SeekOrigin.Begin);
		}

		public Binary(string iBuffer)
		{
			LoadFromString(iBuffer);
		}

		public override string ToString()
		{
			return BinHelpers.AnsiStringFromBuffer(ToArray());
		}

		public void LoadFromString(string iValue)
		{
			byte[] lBytes = Encoding.ASCII.GetBytes(iValue);
			this.SetLength(0);
			Write(lBytes, 0, lBytes.Length);
			this.Seek(0, SeekOrigin.Begin);
		}

		public void LoadFromString(string aValue, Encoding aEncoding)
		{
			byte[] lBytes = aEncoding.GetBytes(aValue);
			this.SetLength(0);
			Write(lBytes, 0, lBytes.Length);
			this.Seek(0, SeekOrigin.Begin);
		}

		public void Write(byte[] aBuffer, int aCount)
		{
			Write(aBuffer, 0, aCount);
		}

		public int Read(byte[] aBuffer, int aCount)
		{
			return Read(aBuffer, 0, aCount);
		}

		public void ReadFromStream(Stream aStream)
		{
			StreamHelpers.CopyFromStreamToStream(aStream, this);
		}

		public void ReadFromStream(Stream aStream, int aCount)
		{
			StreamHelpers.CopyFromStreamToStream(aStream, this, aCount);
		}

		public void LoadFromStream(Stream aStream)
		{
			this.SetLength(0);
			StreamHelpers.CopyFromStreamToStream(aStream, this);
		}

		public void LoadFromStream(Stream aStream, int aCount)
		{
			this.SetLength(0);
			StreamHelpers.CopyFromStreamToStream(aStream, this, aCount);
		}

		public void SaveToStream(Stream aStream)
		{
			// Rewinds first so the whole content is copied, leaving this stream's position at its
			// end.
			this.Seek(0, SeekOrigin.Begin);
			StreamHelpers.CopyFromStreamToStream(this, aStream);
		}
	}
}
