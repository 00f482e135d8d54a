using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("MELTELIO.SCADA.Tests")]
