// The start program (stubs/Host) drives the stand-in through its internal members.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SoldeMex.Host")]
