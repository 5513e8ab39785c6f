[assembly: System.Reflection.AssemblyVersion( "1.16.0.2" )]
