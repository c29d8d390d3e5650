// Replacement for the SDK's ad connector type: empty, as no ad network is connected here.
namespace hginternal
{
    public class AdConnector
    {
    }
}
