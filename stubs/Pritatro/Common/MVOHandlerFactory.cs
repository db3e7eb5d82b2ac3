// Stand-in of the missing host framework: the model/version/option handler; its model groups come
// from the stand-in settings (host-settings.xml).
using BL.Compile.Host;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.Common
{
    public class MVOHandlerFactory
    {
        private static MVOHandler instance;

        public static MVOHandler Instance()
        {
            if (instance == null)
            {
                instance = new MVOHandler(HostSettings.Load());
            }
            return instance;
        }
    }

    public class MVOHandler
    {
        private readonly HostSettings settings;

        public MVOHandler(HostSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>Whether the model number belongs to the named model group.</summary>
        public bool CheckModelNumberInModelGroup(ProductFamily family, string modelNumber, string modelGroupName)
        {
            return settings.IsModelInGroup(modelNumber, modelGroupName);
        }
    }
}
