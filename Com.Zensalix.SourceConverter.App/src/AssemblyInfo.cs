using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

[assembly:AssemblyVersion("1.0.2.0")]
[assembly:System.Reflection.AssemblyCompanyAttribute("Zensalix")]
[assembly:System.Reflection.AssemblyCopyrightAttribute("Copyright © Zensalix 2009")]
[assembly:System.Reflection.AssemblyFileVersionAttribute("1.0.2.0")]
[assembly:System.Reflection.AssemblyInformationalVersionAttribute("1.0.2.0")]
[assembly:System.Reflection.AssemblyProductAttribute("SourceConverter")]
[assembly:System.Reflection.AssemblyTitleAttribute("SourceConverter")]
[assembly:System.Reflection.AssemblyTrademarkAttribute("")]
[assembly:System.Runtime.InteropServices.ComVisibleAttribute(false)]
[assembly:System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.RequestMinimum, SkipVerification=true)]

namespace Com.Zensalix.SourceConverter.App
{
	internal class AssemblyInfo
	{
	}
}
