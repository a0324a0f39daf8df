using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

[assembly:AssemblyVersion("1.0.2.0")]
[assembly:AssemblyCompany("Zensalix")]
[assembly:AssemblyCopyright("Copyright © Zensalix 2009")]
[assembly:AssemblyFileVersion("1.0.2.0")]
[assembly:AssemblyInformationalVersion("1.0.2.0")]
[assembly:AssemblyProduct("SourceConverter")]
[assembly:AssemblyTitle("SourceConverter")]
[assembly:AssemblyTrademark("")]
[assembly:ComVisible(false)]
[assembly:SecurityPermission(SecurityAction.RequestMinimum, SkipVerification=true)]

namespace Com.Zensalix.SourceConverter.App
{
	internal class AssemblyInfo
	{
	}
}
