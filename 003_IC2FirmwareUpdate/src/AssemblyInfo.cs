using System.Runtime.CompilerServices;

// The tests (tests/Tests.csproj) drive the internal updaters (UpdateMSU, UpdateBBR).
[assembly: InternalsVisibleTo("Tests")]
