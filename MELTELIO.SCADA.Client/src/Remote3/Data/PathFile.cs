/*
 * Pairs a directory with a file name; both are set once by the constructor.
 */
using System.IO;

namespace MELTELIO.SCADA.Client.Remote3.Data
{
  public class PathFile
  {
    public PathFile(string directory, string name)
    {
      Directory = directory;
      Name = name;
    }

    public string Directory { get; private set; }

    public string Name { get; private set; }
  }
}
