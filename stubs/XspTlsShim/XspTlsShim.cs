// Stands in for the Mono.Security.Protocol.Tls types (Mono's old TLS stack, removed from Mono 6.8)
// that Debian 12's xsp4 4.2 still links against; without them xsp4 dies at start with a TypeLoadException.
// scripts/start compiles this into XspTlsShim.dll and points a patched copy of xsp4.exe at it (PatchXsp.cs).
// Only plain HTTP works: creating an SslServerStream throws, so HTTPS is not supported.
using System; using System.IO; using System.Security.Cryptography; using System.Security.Cryptography.X509Certificates;
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
namespace Mono.Security.Protocol.Tls {
  [Flags] public enum SecurityProtocolType { Default = unchecked((int)0xC0000000), Ssl2 = 12, Ssl3 = 48, Tls = 192 }
  public delegate AsymmetricAlgorithm PrivateKeySelectionCallback(X509Certificate certificate, string targetHost);
  public delegate bool CertificateValidationCallback(X509Certificate certificate, int[] certificateErrors);
  public abstract class SslStreamBase : Stream { public int CipherStrength { get { return 0; } } public int KeyExchangeStrength { get { return 0; } } }
  public class SslServerStream : SslStreamBase {
    public SslServerStream(Stream s, X509Certificate c, bool requireClientCert, bool ownsStream) { throw new NotSupportedException("no HTTPS"); }
    public PrivateKeySelectionCallback PrivateKeyCertSelectionDelegate { get; set; }
    public CertificateValidationCallback ClientCertValidationDelegate { get; set; }
    public override bool CanRead { get { return false; } } public override bool CanSeek { get { return false; } } public override bool CanWrite { get { return false; } }
    public override long Length { get { throw new NotSupportedException(); } }
    public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    public override void Flush() { } public override int Read(byte[] b, int o, int c) { throw new NotSupportedException(); }
    public override long Seek(long o, SeekOrigin s) { throw new NotSupportedException(); } public override void SetLength(long v) { throw new NotSupportedException(); }
    public override void Write(byte[] b, int o, int c) { throw new NotSupportedException(); }
  }
}
