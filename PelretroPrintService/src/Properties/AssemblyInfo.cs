using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Pelretro.Tests")]
