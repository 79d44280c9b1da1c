/*
 * Holds the module's remote service name and module name as constants.
 */
namespace QuaviNia.XTime.MCN;

public class MCNRemoteServiceConsts
{
    public const string RemoteServiceName = "MCN";

    public const string ModuleName = "mCN";
}
