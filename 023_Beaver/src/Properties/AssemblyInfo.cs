using System.Runtime.CompilerServices;

// The tests open the main window and its views, which hold the project internally.
[assembly: InternalsVisibleTo("Beaver.Tests")]
