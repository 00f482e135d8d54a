using System.Reflection;

// The program's version: shown under Help → Information, compared with the release of the
// update check and sent to SCADA servers as the client's version. The number is our own choice
// (the source names none).
[assembly: AssemblyVersion("3.0.0.0")]
[assembly: AssemblyFileVersion("3.0.0.0")]
