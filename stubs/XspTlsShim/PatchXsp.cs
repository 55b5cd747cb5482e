// Part of the xsp4 TLS stand-in (see XspTlsShim.cs): rewrites a copy of xsp4.exe so that its references
// to the Mono.Security.Protocol.Tls types resolve to XspTlsShim.dll instead of Mono.Security.
// Usage: mono PatchXsp.exe /usr/lib/mono/4.5/xsp4.exe out/xsp4.exe   (needs Mono.Cecil 0.11 from the GAC)
using System; using Mono.Cecil;
class PatchXsp { static void Main(string[] a) {
  var m = ModuleDefinition.ReadModule(a[0]);
  var shim = new AssemblyNameReference("XspTlsShim", new Version(1, 0, 0, 0));
  m.AssemblyReferences.Add(shim);
  foreach (var t in m.GetTypeReferences()) if (t.Namespace == "Mono.Security.Protocol.Tls") t.Scope = shim;
  m.Write(a[1]);
} }
