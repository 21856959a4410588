using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Importer wielu dokumentów do Subiekta GT")]
[assembly: AssemblyDescription("Import dokumentów z plików XML, EDI, EPP, CSV/TXT i XLS/XLSX (z folderu lub FTP) do Subiekta GT")]
[assembly: AssemblyProduct("zensatia")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
