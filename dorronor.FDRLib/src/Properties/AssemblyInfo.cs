using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("dorronor.Tests")]
