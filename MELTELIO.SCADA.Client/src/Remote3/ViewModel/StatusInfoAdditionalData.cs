/*
 * Wraps a DTO with status codes, info codes and a list of measured values, and looks up metadata
 * that names and bounds those values. Metadata is found by value id and then by plant type. If the
 * plant type has no entry, its plant group is tried instead. The indexer turns one value into a
 * name, value and unit for display.
 */
using MELTELIO.SCADA.Client.Remote3.Data;
using MELTELIO.SCADA.Commons.Enum;
using MELTELIO.SCADA.RemoteCom.Dto;

using System.Collections.Generic;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class StatusInfoAdditionalData
    {
        private byte idPlantType;
		/// <summary>
		/// Keyed by value id, then by plant type or plant group id. It may be null, and then no
		/// metadata is found.
		/// </summary>
		private readonly Dictionary<uint, Dictionary<byte, MetaDataInfoAdditional>> metaDataSync;
		private bool TryGetMetaData(uint idValue, byte idPlantType, out MetaDataInfoAdditional metaDataInfoAdditional)
		{
			bool isFound = false;
			metaDataInfoAdditional = null;
			if (metaDataSync != null && metaDataSync.TryGetValue(idValue, out Dictionary<byte, MetaDataInfoAdditional> metaDatasInfoAdditional))
			{
				if (metaDatasInfoAdditional.TryGetValue(idPlantType, out metaDataInfoAdditional))
				{
					isFound = true;
				}
				else
				{
					// The group id is looked up in the same inner dictionary as the plant types,
					// so a type entry takes precedence over its group's entry.
					byte idPlantGroup = (byte)Utils.GetPlantGroup((ControlType)idPlantType);
					if (metaDatasInfoAdditional.TryGetValue(idPlantGroup, out metaDataInfoAdditional))
					{
						isFound = true;
					}
				}
			}
			return isFound;
		}

		public StatusInfoAdditionalData(RemoteCom.Dto.StatusInfoAdditionalData statusInfoAdditionalData, byte idPlantType, Dictionary<uint, Dictionary<byte, MetaDataInfoAdditional>> metaDataSync)
		{
			StatusInfoAdditionalDataM = statusInfoAdditionalData;
			this.idPlantType = idPlantType;
			this.metaDataSync = metaDataSync;
		}

		public RemoteCom.Dto.StatusInfoAdditionalData StatusInfoAdditionalDataM { get; }

		public string TxtStatus
		{
			// Formatted as "main : additional". The info text below uses the same format.
			get { return $"{StatusInfoAdditionalDataM.StatusMain} : {StatusInfoAdditionalDataM.StatusAdditional}"; }
        }

		public string TxtInfo
		{
			get { return $"{StatusInfoAdditionalDataM.InfoMain} : {StatusInfoAdditionalDataM.InfoAdditional}"; }
        }

		public string Description
		{
			get 
			{ 
				if (TryGetMetaData(StatusInfoAdditionalDataM.IdValue, idPlantType, out MetaDataInfoAdditional metaDataInfoAdditional))
					return metaDataInfoAdditional.Description;
				else
					return null;
			}
		}

		/// <summary>
		/// Cases: an index past the end of Values, or a null value, gives all three fields null.
		/// With metadata, a value inside Minimum to Maximum gives its name, value and unit. A value
		/// outside that range gives no value and no unit, and its name gets the raw value appended,
		/// for example "Speed (120)". Without metadata, only the value is returned.
		/// </summary>
		public object this[int idx]
		{
			get
			{
				string name = null;
				string unit = null;
				double? value = null;

                if (idx < StatusInfoAdditionalDataM.Values.Length
                    && StatusInfoAdditionalDataM.Values[idx] != null)
                {
                    if (TryGetMetaData(StatusInfoAdditionalDataM.IdValue, idPlantType, out MetaDataInfoAdditional metaDataInfoAdditional) &&
                        idx < metaDataInfoAdditional.MetaDatasInfoAddValue.Count)
                    {
                        name = metaDataInfoAdditional.MetaDatasInfoAddValue[idx].Name;

                        if (StatusInfoAdditionalDataM.Values[idx] != null
                            && StatusInfoAdditionalDataM.Values[idx] >= metaDataInfoAdditional.MetaDatasInfoAddValue[idx].Minimum
                            && StatusInfoAdditionalDataM.Values[idx] <= metaDataInfoAdditional.MetaDatasInfoAddValue[idx].Maximum)
                        {
                            value = StatusInfoAdditionalDataM.Values[idx];
                            unit = metaDataInfoAdditional.MetaDatasInfoAddValue[idx].Unit;
                        }
                        else
                        {
                            name = $"{name} ({StatusInfoAdditionalDataM.Values[idx]})";
                        }
                    }
                    else
                    {
                        value = StatusInfoAdditionalDataM.Values[idx];
                    }
                }

				return new { Name = name, Value = value, Unit = unit };
			}
        }
	}
}
