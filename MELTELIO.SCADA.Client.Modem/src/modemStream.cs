/*
 * Exposes an open comm handle as a byte stream: reads, writes and flushes go straight to a
 * FileStream over that handle, while seeking, length and position throw NotSupportedException.
 */
using System;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace MELTELIO.SCADA.Client.Modem
{
	///<summary>Datenstrom über eine bestehende Modemverbindung: liest und schreibt über das Comm-Handle der Leitung.</summary>
	public class modemStream : Stream
	{
		private readonly FileStream pstrComm;

		///<param name="hComm">Comm-Handle der verbundenen Leitung</param>
		internal modemStream(SafeFileHandle hComm)
		{
			// A buffer size of 1 keeps FileStream from buffering, so written bytes go to the line
			// at once and reads return what the handle delivers.
			pstrComm = new FileStream(hComm, FileAccess.ReadWrite, 1);
		}

		public override bool CanRead { get { return true; } }

		public override bool CanWrite { get { return true; } }

		public override bool CanSeek { get { return false; } }

		public override long Length { get { throw new NotSupportedException(); } }

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return pstrComm.Read(buffer, offset, count);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			pstrComm.Write(buffer, offset, count);
		}

		public override void Flush()
		{
			pstrComm.Flush();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposing the FileStream also closes the comm handle it was given.
				pstrComm.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
