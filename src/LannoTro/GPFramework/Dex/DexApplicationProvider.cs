using System;
using Jalvanix.DexToNET;
using Jalvanix.DexToNET.Interface;

namespace LannoTro.GPFramework.Dex
{
    /// <summary>
    /// Finds the host's Dexterity runtime among the services the host hands an add-in.
    /// </summary>
    public class DexApplicationProvider
    {
        public DexApplication this[IServiceProvider serviceProvider]
        {
            get
            {
                IDexRuntime runtime = (IDexRuntime)serviceProvider.GetService(typeof(IDexRuntime));
                if (runtime == null)
                {
                    throw new InvalidOperationException("The host serves no Dexterity runtime.");
                }
                return new DexApplication(runtime);
            }
        }
    }
}
