using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle ("EPICAPUI_IrisIDiCAM7000Iris")]
[assembly: AssemblyProduct (SharedVersion.ProductNameEPIBuilder)]
[assembly: AssemblyCompany (SharedVersion.CompanyName)]
[assembly: AssemblyCopyright (SharedVersion.Copyright)]
[assembly: AssemblyTrademark (SharedVersion.TrademarkEPIBuilder)]
[assembly: AssemblyConfiguration (SharedVersion.BuildConfiguration)]
[assembly: AssemblyVersion (PluginVersion.Version)]
[assembly: AssemblyFileVersion (PluginVersion.Version)]

[assembly: InternalsVisibleTo ("Tests")]
