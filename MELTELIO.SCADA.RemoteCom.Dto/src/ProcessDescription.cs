/*
 * Serializable pair of a byte Id and a Name that describes a process.
 */
using System;
using System.Reflection;

namespace MELTELIO.SCADA.RemoteCom.Dto
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class ProcessDescription
    {
        public byte Id { get; set; }

        public string Name { get; set; }
    }
}
