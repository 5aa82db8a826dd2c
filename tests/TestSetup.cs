using System;
using System.IO;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using Xunit;

// ServiceLocator and UIStrings.Culture are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Maps the services 001 looks up, the way 002's App.xaml.cs does before a config file is read.
    /// </summary>
    internal static class TestSetup
    {
        public static readonly string DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");

        public static void MapServices()
        {
            ServiceLocator.Map<IExceptionService>(new ExceptionService());
            ServiceLocator.Map<ILogger>(new NullLogger());
        }
    }
}
