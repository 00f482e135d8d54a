/*
 * Two version values, one for the description and one for the assignment.
 */
using System;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    public class VersionStatusInfoAdditional
    {
        public Version VersionDescription { get; set; }

        public Version VersionAssignment { get; set; }
    }
}
