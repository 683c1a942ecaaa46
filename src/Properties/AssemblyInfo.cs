using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Netlicious 1.0")]
[assembly: AssemblyDescription("A desktop client for a social-bookmarking web service.")]
[assembly: AssemblyCompany("Velnovik")]
[assembly: AssemblyProduct("Netlicious")]
[assembly: AssemblyCopyright("Copyright © Velnovik")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Netlicious.Tests")]
