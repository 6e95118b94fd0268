using System.Runtime.CompilerServices;

// The test project (tests/GalviTec.Tests) runs the internal readers, writers and stores directly.
[assembly: InternalsVisibleTo("GalviTec.Tests")]
