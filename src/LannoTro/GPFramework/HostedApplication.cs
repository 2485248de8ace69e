using System;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// Base of an add-in that the host loads. The host calls Startup with its services, then
    /// AfterStartup once every add-in has started, and Shutdown when it closes.
    /// </summary>
    public abstract class HostedApplication
    {
        public abstract void Startup(IServiceProvider serviceProvider);

        public abstract void AfterStartup();

        public abstract void Shutdown();
    }
}
