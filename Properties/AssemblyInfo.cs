using System.Runtime.CompilerServices;

// The native host called internal members of the C++/CLI parts (001, 002, 023) from the same image;
// its stand-in and the tests do the same.
[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]
