/*
 * Reports the version recorded in the name of the assembly that contains this service.
 */
using System;
using System.Reflection;

using Daltevia.Contracts.Services;

namespace Daltevia.Services
{
    public class ApplicationInfoService : IApplicationInfoService
    {
        public Version GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
