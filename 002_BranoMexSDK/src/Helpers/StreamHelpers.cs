/*
 * Static helpers that move bytes between streams, byte arrays, strings and files.
 * CopyFromStreamToStream does the real work: the file, new-stream and two-argument copy helpers
 * call it. A negative count means copy until the source ends, and a positive count means copy
 * exactly that many bytes or throw. The buffer and string helpers size their arrays from Length,
 * so they need seekable streams, and text conversion goes through BinHelpers.
 */
using System;
using System.IO;

namespace BranoMex.SDK.Helpers
{
	public class StreamHelpers
	{
		/// <summary>
		/// Chunk size for copies; a bounded copy smaller than this allocates only count bytes
		/// instead.
		/// </summary>
		public static int BUFFER_SIZE = 262144; // 256KB

		#region Buffer Helpers
		public StreamHelpers(){}
		/// <summary>
		/// Rewinds before reading, so the result holds the whole stream whatever the current
		/// position; the position is left after the bytes read.
		/// </summary>
		public static byte[] StreamToBuffer(Stream iStream)
		{
			iStream.Seek(0, SeekOrigin.Begin);
			byte[] lBuffer = new byte[iStream.Length]; 
			iStream.Read(lBuffer, 0, lBuffer.Length);
			return lBuffer;
		}
		public static byte[] StreamToBuffer(Stream iStream, bool iResetStream)
		{
			byte[] lBytes = StreamToBuffer(iStream);
			if (iResetStream) iStream.Seek(0, SeekOrigin.Begin);
			return lBytes;
		}

		public static string StreamToString(Stream iStream) //As c8BitChars
		{
			byte[] lBuffer = StreamToBuffer(iStream);
			return BinHelpers.AnsiStringFromBuffer(lBuffer);
		}
		public static string RestOfStreamToString(Stream aStream)
		{
			// Reads from the current position to the end; with the position at 40 in a 100-byte
			// stream the buffer holds 60 bytes.
			byte[] lBuffer = new byte[aStream.Length - aStream.Position];
			aStream.Read(lBuffer, 0, lBuffer.Length);
			return BinHelpers.AnsiStringFromBuffer(lBuffer);
		}

        public static void WriteAnsiStringToStream(string aString, Stream aStream)
        {
            byte[] buffer = BinHelpers.StringToAnsiStringBuffer(aString);
            aStream.Write(buffer, 0, buffer.Length);
        }
		#endregion

		#region Copy from Stream to [New] Stream
		public static long CopyFromStreamToStream(Stream source, Stream destination, long count)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            // A zero count copies nothing and returns after the null checks; any negative count,
            // as passed by the two-argument overload, means copy until Read returns 0.
            if (count == 0L) return 0L;

            bool hasSize = count > 0;
            // Example: count 1000 gives a 1000-byte buffer; count 600000 gives 262144 and reads of
            // 262144, 262144 and 75712.
            int bufferSize = hasSize && count < BUFFER_SIZE ? (int)count : BUFFER_SIZE;
            byte[] buffer = new byte[bufferSize];

            long totalBytes = 0L;
            long writtenBytes = 0L;
            int bytes;
            while ((bytes = source.Read(buffer, 0, hasSize ? (int)Math.Min(bufferSize, count - writtenBytes) : bufferSize)) > 0 && (!hasSize || writtenBytes < count))
            {
                totalBytes += bytes;
                int toWrite;
                // Each read asks only for the bytes still owed, so the source is never read past
                // count.
                if (hasSize && totalBytes > count)
                {
                    toWrite = bytes - (int)(totalBytes - count);
                }
                else
                {
                    toWrite = bytes;
                }
                destination.Write(buffer, 0, toWrite);
                writtenBytes += toWrite;
                if (hasSize && count == writtenBytes)
                {
                    break;
                }
            }
            
            // A bounded copy whose source ended early throws rather than return a short count.
            if (hasSize && count != writtenBytes)
            {
                throw new Exception(
                    string.Format(
                        "Too few bytes read from stream ({0} expected but {1} read)",
                        count,
                        writtenBytes));
            }
            return writtenBytes;
        }

		public static Stream ReadFromStreamToNewStream(Stream aSourceStream, long aSize)
		{
			MemoryStream lOutStream = new MemoryStream();
			CopyFromStreamToStream(aSourceStream, lOutStream, aSize);
			lOutStream.Seek(0, SeekOrigin.Begin);
			return lOutStream;
		}

		public static long CopyFromStreamToStream(Stream iSourceStream, Stream iDestinationStream)
		{
			// Copies all data from one stream to another
			return CopyFromStreamToStream(iSourceStream, iDestinationStream, -1);
		}
		#endregion

		#region Stream to File
		/// <summary>
		/// The whole stream is written from offset 0, FileMode.Create replaces any existing file,
		/// and the caller's position is restored afterwards.
		/// </summary>
		public static void SaveStreamToFile(Stream iStream, String iFilename)
		{
			long lPosition = iStream.Position;
			iStream.Seek(0, SeekOrigin.Begin); // Just to be sure.
			using (var ofileStream = new FileStream(iFilename, FileMode.Create))
			{
				CopyFromStreamToStream(iStream, ofileStream);
			}
			iStream.Seek(lPosition, SeekOrigin.Begin);
		}
		#endregion
	}
}
