/*
 * Motor-parameter service layered on a DeviceOperationService. It takes that service in its
 * constructor and disposes it along with itself, and holds an "S:" prefix and a static 150-entry
 * ushort array.
 */
using LogView.Logger;
using System;

namespace Motion18E.Services.MotorParams
{
    /// <summary>
    /// Device paramters service
    /// </summary>
    internal class MotorParamsService : IDisposable
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create(nameof(DeviceOperationService));
        private readonly DeviceOperationService _deviceOperationService;
        private const string PREFIX = "S:";
        /// <summary>
        /// Static, so every instance shares the same 150-entry array, all zeros unless something
        /// writes to it.
        /// </summary>
        private static readonly ushort[] _initialDataUShortArray = new ushort[150];
        private bool disposedValue;

        public MotorParamsService(DeviceOperationService deviceOperationService)
        {
            _deviceOperationService = deviceOperationService;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _deviceOperationService.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
