using System.Reflection;

// Built from RevisionClass, so every assembly that links it carries the same version and copyright.
[assembly: AssemblyVersion(RevisionClass.Major + "." + RevisionClass.Minor + "." + RevisionClass.Build + "." + RevisionClass.Revision)]
[assembly: AssemblyCopyright(RevisionClass.CopyRight)]
