[assembly: System.Reflection.AssemblyVersionAttribute("1.0.1.70")]
