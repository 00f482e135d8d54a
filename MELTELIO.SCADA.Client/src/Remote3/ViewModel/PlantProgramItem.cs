/*
 * Pairs a plant program description with one plant program entry for each plant id it is given.
 */
using MELTELIO.SCADA.RemoteCom.Dto;
using System.Collections.Generic;
using System.Linq;

namespace MELTELIO.SCADA.Client.Remote3.ViewModel
{
    public class PlantProgramItem
    {
        public PlantProgramItem(PlantProgramDescription plantProgramDescription, IEnumerable<byte> idsPlant)
        {
            PlantProgramDescription = plantProgramDescription;
            // Only the count of ids is used, not their values; three ids give three default
            // PlantProgram objects.
            PlantPrograms           = (from item in idsPlant select new PlantProgram()).ToList();
        }

        public PlantProgramDescription         PlantProgramDescription      { get; }
        public List<PlantProgram>              PlantPrograms                { get; }
    }
}
