// Replacement for the SDK's manager base: one lazily made instance per manager type.
namespace hginternal
{
    public abstract class AbstractManager<TManager, TConnector, TDelegate> where TManager : new()
    {
        private static TManager mInstance;

        public static TManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new TManager();
                }
                return mInstance;
            }
        }
    }
}
