/*
 * Holds one file type entry read from the JSON description file; Configuration indexes these by
 * Id, so each Id must be unique and non-null.
 */
using MELTELIO.SCADA.RemoteCom.Dto;

namespace MELTELIO.SCADA.RemoteCom.Service
{
	public class FileTypeDescription
	{
		public FileTypeDescription()
		{
		}

		public string Id { get; set; }

		public string NameClass { get; set; }

		public string NameInstance { get; set; }

		public byte IdActionHistoric { get; set; }

		public byte? IdActionTemp { get; set; }

		public byte? IdActionZero { get; set; }

		public Intervals Interval { get; set; }
	}
}
