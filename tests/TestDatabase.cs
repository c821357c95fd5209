using System;
using System.IO;
using System.Runtime.CompilerServices;
using DalteviaHub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Daltevia.Tests
{
    static class TestDatabase
    {
        /// <summary>
        /// The tests start on a database of their own, made and seeded as on a first start.
        /// </summary>
        [ModuleInitializer]
        internal static void UseOwnDatabase()
        {
            AppDbContext.DbPath = Path.Combine(Path.GetTempPath(), $"daltevia-tests-{Environment.ProcessId}.db");
            File.Delete(AppDbContext.DbPath);
        }
    }
}
