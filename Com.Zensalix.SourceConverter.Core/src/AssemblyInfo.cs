namespace Com.Zensalix.SourceConverter.Core
{
    internal class AssemblyInfo
    {
    }
}
