/*
 * Adapts an OLE IStream to a .NET Stream. IStream calls take whole arrays with no offset, so Read
 * and Write copy through a temporary array. Length, Position, Seek and SetLength throw
 * NotSupportedException.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.OLE.Interop;

namespace VisualDocs
{
  /// <summary>
  /// A forward-only stream over an OLE IStream, so the solution options can be read and written
  /// with BinaryReader and BinaryWriter.
  /// </summary>
  public class StreamEater : Stream
  {
    private IStream m_stream;

    public StreamEater(IStream stream)
    {
      m_stream = stream;
    }

    public override bool CanRead { get { return true; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { throw new NotSupportedException(); } }
    public override long Position
    {
      get { throw new NotSupportedException(); }
      set { throw new NotSupportedException(); }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      // IStream fills from index 0, so bytes land in a scratch array and are copied to offset.
      // readCount can be fewer than count.
      byte[] read = new byte[count];
      uint readCount;
      m_stream.Read(read, (uint)count, out readCount);
      Array.Copy(read, 0, buffer, offset, readCount);
      return (int)readCount;
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
      // The requested slice is copied to a fresh array that starts at 0, for the same reason as in
      // Read.
      byte[] written = new byte[count];
      Array.Copy(buffer, offset, written, 0, count);
      uint writtenCount;
      m_stream.Write(written, (uint)count, out writtenCount);
    }

    /// <summary>
    /// There is nothing to flush, since each Write hands its bytes straight to the IStream.
    /// </summary>
    public override void Flush()
    {
    }

    public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }

    public override void SetLength(long value) { throw new NotSupportedException(); }
  }
}
