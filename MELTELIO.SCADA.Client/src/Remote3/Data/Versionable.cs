/*
 * Serializable wrapper that tags data of any type T with a Version.
 */
using System;

namespace MELTELIO.SCADA.Client.Remote3.Data;

[Serializable]
public class Versionable<T>
{
    public Version Version { get; set; }
    public T Data { get; set; }
}
