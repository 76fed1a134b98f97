/*
 * Passes a bridge code straight to DCFactory.CreateBridge and returns its result.
 */
namespace Mileren.MELREZA.Common
{
    public static class DataBridgeFactory
    {
        public static IDataBridge CreateBridge(string bridgeCode)
        {
            return DCFactory.CreateBridge(bridgeCode);
        }
    }
}
