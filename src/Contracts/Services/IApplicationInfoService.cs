/*
 * Contract for reading the application's version, implemented by ApplicationInfoService.
 */
using System;

namespace Daltevia.Contracts.Services
{
    public interface IApplicationInfoService
    {
        Version GetVersion();
    }
}
