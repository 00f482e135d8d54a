/*
 * Holds two lookups the service reads at run time: a fixed table of signal ids built in the
 * constructor, and file type descriptions loaded from a JSON file. The signal table is ready as
 * soon as the object exists. The file type dictionary stays null until Init or InitAsync runs, so
 * one of them must be called before GetFileTypeDescription or GetFileTypeDescriptions. Both
 * lookups return null for a missing key only where a method checks for that key; elsewhere an
 * indexer throws.
 */
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace MELTELIO.SCADA.RemoteCom.Service
{
	public class Configuration : IConfiguration
	{
		/// <summary>
		/// Four-level lookup from control type to signal category to specifier text to aggregate,
		/// ending in the numeric signal id. Every control type has exactly one path here:
		/// Temperature, "Nacelle outside", Average. Adding a signal means adding entries at each
		/// level that is new.
		/// </summary>
		private readonly Dictionary<ControlType, Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>>> idsSignal;
		/// <summary>
		/// Maps FileTypeDescription.Id to its entry. It is null until Init or InitAsync assigns it,
		/// and each call replaces the whole dictionary rather than merging into it.
		/// </summary>
		private Dictionary<string, FileTypeDescription> fileTypeDescriptions;

		public Configuration()
		{
			// Entries use index initializers, which assign through the indexer, so writing the
			// same key twice at any level keeps only the last value and raises no error.
			idsSignal = new Dictionary<ControlType, Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>>>
			{
				[ControlType.Buhler2500] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010011df
						}
					}
				},
				[ControlType.Buhler3500] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010221dc
						}
					}
				},
				[ControlType.Gamesa] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010231dc
						}
					}
				},
				[ControlType.Gamesa2] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010251dc
						}
					}
				},
				[ControlType.Gamesa3] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010261dc
						}
					}
				},
				[ControlType.GEAerogeneradors] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010271dc
						}
					}
				},
				[ControlType.HSP2500] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010281dc
						}
					}
				},
				[ControlType.HSP3000] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010291dc
						}
					}
				},
				[ControlType.HSP3500] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x0100a1df
						}
					}
				},
				[ControlType.Made] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x0102b1dc
						}
					}
				},
				[ControlType.Mesa] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x0102c1dc
						}
					}
				},
				[ControlType.Nordex] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x0102d1dc
						}
					}
				},
				[ControlType.Nordex2] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x0100e1df
						}
					}
				},
				[ControlType.OWL] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x0100f1df
						}
					}
				},
				[ControlType.OWL2] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010012df
						}
					}
				},
				[ControlType.OWL3] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010222df
						}
					}
				},
				[ControlType.OWL4] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x0101f2df
						}
					}
				},
				[ControlType.Repower] = new Dictionary<CategorySignal, Dictionary<string, Dictionary<Aggregate, uint>>> {
					[CategorySignal.Temperature] = new Dictionary<string, Dictionary<Aggregate, uint>> {
						["Nacelle outside"] = new Dictionary<Aggregate, uint> {
							[Aggregate.Average] = 0x010032de
						}
					}
				}
			};
		}

		public async Task InitAsync(string fileNameFileTypeDescription)
		{
			// FileMode.Open requires the file to exist and throws FileNotFoundException otherwise.
			// The using block closes the stream once the dictionary is built, and also when
			// deserialization throws.
			using (FileStream fs = new FileStream(fileNameFileTypeDescription, FileMode.Open)) {
				// Expects a JSON array of objects whose property names match FileTypeDescription
				// exactly, since the default serializer options compare names case-sensitively.
				// ToDictionary throws on a duplicate or null Id. A JSON null document also makes
				// ToDictionary throw. In each case the field is never assigned, so the previous
				// dictionary stays in place.
				fileTypeDescriptions = (await JsonSerializer.DeserializeAsync<IEnumerable<FileTypeDescription>>(fs))
					.ToDictionary(fileTypeDesc => fileTypeDesc.Id, fileType => fileType);
			}
		}

		public void Init(string fileNameFileTypeDescription)
		{
			using (FileStream fs = new FileStream(fileNameFileTypeDescription, FileMode.Open)) {
				// Same loading as InitAsync, but the read blocks. The rules for the file, the JSON
				// shape and duplicate or null ids are the same.
				fileTypeDescriptions = JsonSerializer.Deserialize<IEnumerable<FileTypeDescription>>(fs)
					.ToDictionary(fileTypeDesc => fileTypeDesc.Id, fileType => fileType);
			}
		}

		/// <summary>
		/// Id of the signal of the control type; null for a control type that the table does not name.
		/// </summary>
		public uint? GetIdSignal(ControlType controlType, CategorySignal categorySignal, Aggregate aggregate, string specifier = "")
		{
			// Only the control type lookup is guarded; the next three levels use the indexer, so a
			// category, specifier or aggregate not in the table throws KeyNotFoundException. The
			// default specifier "" is not a key at any level, so callers must pass one such as
			// "Nacelle outside". Example: Gamesa, Temperature, Average, "Nacelle outside" returns
			// 0x010231dc.
			return idsSignal.TryGetValue(controlType, out var idsCategory) ? idsCategory[categorySignal][specifier][aggregate] : null;
		}

		public FileTypeDescription GetFileTypeDescription(string idFile)
		{
			// A key that was not loaded gives null instead of an exception. A null idFile throws
			// ArgumentNullException from TryGetValue, and calling this before Init throws
			// NullReferenceException.
			return fileTypeDescriptions.TryGetValue(idFile, out FileTypeDescription fileTypeDesc) ? fileTypeDesc : null;
		}

		public IEnumerable<FileTypeDescription> GetFileTypeDescriptions()
		{
			// Returns the dictionary's live value view, not a copy. A later Init assigns a new
			// dictionary, so a view taken earlier keeps showing the old entries.
			return fileTypeDescriptions.Values;
		}
	}
}
