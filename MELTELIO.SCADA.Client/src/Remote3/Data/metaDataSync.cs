/*
 * Keeps versioned additional plant meta data, using a local file as a cache and downloading a
 * newer copy from a SCADA location when needed. UpdateMetaDataInfoAdditionalAsync passes the
 * current data, the remote version and the file path to AcquireMetaDataAsync. It also passes file
 * id 149 and the process class name. AcquireMetaDataAsync reads the local file if nothing is
 * loaded yet, then downloads when the remote version is newer. ReadMetaDataInfoAdditional parses
 * the dBase rows into a map from VALID to PLANTCODE to entry.
 */
using MELTELIO.SCADA.Client.Protocol;
using MELTELIO.SCADA.Commons.File;
using MELTELIO.SCADA.RemoteCom;
using MELTELIO.SCADA.RemoteCom.Dto;
using MELTELIO.SCADA.RemoteCom.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
	public class MetaDataSync
	{
		public Versionable<Dictionary<uint, Dictionary<byte, MetaDataInfoAdditional>>> MetaDataInfoAdditional { get; private set; }

		public async Task UpdateMetaDataInfoAdditionalAsync(Version version, string filePath, LocationScada locationScada)
		{
			// The property is replaced by whatever AcquireMetaDataAsync returns. If a download
			// fails, the exception propagates and the property keeps its old value.
			this.MetaDataInfoAdditional = await this.AcquireMetaDataAsync(this.MetaDataInfoAdditional, version, filePath, locationScada, 149, "PLANTEVENT", ReadMetaDataInfoAdditional);
		}

		private async Task<Versionable<T>> AcquireMetaDataAsync<T>(Versionable<T> metaDataCurrent, Version version, string filePath, LocationScada locationScada, byte idFileLoad, string nameProcessClass, Func<System.IO.FileStream, Versionable<T>> readMetaData)
		{
			if (null == metaDataCurrent)
			{
				// The local file is consulted only when nothing is in memory. Any read error is
				// written to the console and leaves metaDataCurrent null, which forces a download
				// below when a version is given.
				try
				{
					// Read stream from local file
					if (System.IO.File.Exists(filePath))
					{
						using (var fStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
						{ metaDataCurrent = readMetaData(fStream); }
					}
				}
				catch (Exception objE) { System.Console.WriteLine(objE.Message); }
			}

			// Read again from local data file
			if (null != version)
			{
				// A null version skips the download entirely. Otherwise it downloads when nothing
				// is cached or the remote version is higher, for example 1.7 against a cached 1.6;
				// equal versions keep the cache.
				if (metaDataCurrent == null || version > metaDataCurrent.Version)
				{
					// Try to receive
					var clientCom = new FileTransferProc(nameProcessClass);
					// The first request only negotiates the download with the given file id and
					// block size. The second request, with FileTransferFile, streams the content
					// into the file.
					clientCom.SetFileTransfer(new FileTransfer { IsDownload = true, File = idFileLoad, ReqByteCntPerBlock = locationScada.GetReqByteCntPerBlock() });

					await locationScada.SessionCtrl.RequestComAsync(clientCom);

					if (clientCom.ProcessErrCode == null)
					{
						// FileMode.Create overwrites the existing cache file before the new
						// content is written.
						using (var fStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
						{
							clientCom.FileTransfer.FStream = fStream;

							// Load stream
							var loadFile = new FileTransferFile();
							loadFile.SetFileTransfer(clientCom.FileTransfer);

							await locationScada.SessionCtrl.RequestComAsync(loadFile);

							// Writing leaves the stream at its end, so it is rewound before
							// parsing the freshly downloaded data.
							fStream.Position = 0;
							metaDataCurrent = readMetaData(fStream);
						}
					}
					else
					{
						throw new Exception($"Downloading of file failed. Process error code: {clientCom.ProcessErrCode}");
					}
				}
			}

			return metaDataCurrent;
		}

		/// <summary>
		/// Each dBase row yields one group of ten value slots stored under its VALID and PLANTCODE
		/// keys.
		/// </summary>
		private static Versionable<Dictionary<uint, Dictionary<byte, MetaDataInfoAdditional>>> ReadMetaDataInfoAdditional(System.IO.FileStream fileStream)
		{
			var metaDataInfoAdditional = new Versionable<Dictionary<uint, Dictionary<byte, MetaDataInfoAdditional>>>
			{
				Data = new Dictionary<uint, Dictionary<byte, MetaDataInfoAdditional>>()
			};

			var dBase = new DBase();
			dBase.ReadStream(fileStream);

			while (dBase.ReadRow())
			{
				// The version is taken from the first row's VERS field and reused for every later
				// row.
				if (null == metaDataInfoAdditional.Version)
				{
					var vers = (double)dBase.GetData("VERS", false);
					metaDataInfoAdditional.Version = CommunicationProtocol.ToVersion(vers);
				}

				var valid = dBase.GetInteger<uint>("VALID");

				byte code = dBase.GetInteger<byte>("PLANTCODE");

				if (!metaDataInfoAdditional.Data.TryGetValue(valid, out var typeLog))
				{
					typeLog = new Dictionary<byte, MetaDataInfoAdditional>();
					metaDataInfoAdditional.Data[valid] = typeLog;
				}

				// A second row with the same VALID and PLANTCODE reuses the entry, so its ten
				// slots are appended, giving twenty in the list.
				if (!typeLog.TryGetValue(code, out var metaDataInfoAdd))
				{
					metaDataInfoAdd = new MetaDataInfoAdditional();
					typeLog[code] = metaDataInfoAdd;
				}

				// DESCRIP is read only for version 1.7 or higher; older files leave Description
				// null.
				if (metaDataInfoAdditional.Version >= new Version(1, 7))
                {
					metaDataInfoAdd.Description = dBase.GetText("DESCRIP", true).Trim();
				}

				// Columns are numbered 1 to 10, for example DESCRIP3, MIN3, MAX3 and UNIT3 for the
				// third slot.
				for (int id = 1; id < 11; id++)
				{
					metaDataInfoAdd.MetaDatasInfoAddValue.Add(new MetaDataInfoAddValue
					{
						  Name    = dBase.GetText(string.Format("DESCRIP{0}", id), true).Trim()
						, Minimum = dBase.GetFloatingPointNumber<double>(string.Format("MIN{0}", id))
						, Maximum = dBase.GetFloatingPointNumber<double>(string.Format("MAX{0}", id))
						, Unit    = dBase.GetText(string.Format("UNIT{0}", id), true).Trim()
					});
				}
			}

			return metaDataInfoAdditional;
		}
	}
}
